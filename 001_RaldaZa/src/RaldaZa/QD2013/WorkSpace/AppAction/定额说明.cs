using System.Windows.Forms;


namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// 定额说明
    /// </summary>
    [CmdAttribute("定额说明")]
    public class 定额说明 : AppWorkspaceAction
    {
       
    }
}
