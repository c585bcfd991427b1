using System.Windows.Forms;


namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// 清单说明
    /// </summary>
    [CmdAttribute("清单说明")]
    public class 清单说明 : AppWorkspaceAction
    {
      
    }
}
