using System.Windows.Forms;
using RaldaZa.Dl.WorkSpace.Forms;
using RaldaZa.QD2013.Common.Utility;
using RaldaZa.QD2013.Common.Common;
using RaldaZa.QD2013.Common;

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
