using System.Windows.Forms;
namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// 省工料机信息网
    /// </summary>
    [CmdAttribute("省工料机信息网")]
    public class 省工料机信息网 : AppWorkspaceAction
    {
      
    }
}
