using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using System.Web;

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
