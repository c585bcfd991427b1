using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Common.Enum;
using System.Web;
using RaldaZa.QD2013.Common.Utility;
using RaldaZa.QD2013.Common.Common;
using RaldaZa.QD2013.Common;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// 软件升级
    /// </summary>
    [CmdAttribute("软件升级")]
    public class 软件升级 : AppWorkspaceAction
    {
       
    }
}
