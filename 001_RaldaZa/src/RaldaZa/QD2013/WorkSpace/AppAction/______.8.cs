using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// 信息价库维护
    /// </summary>
    [CmdAttribute("信息价库维护")]
    public class 信息价库维护 : AppWorkspaceAction
    {
       
    }
}
