using System.Windows.Forms;
using RaldaZa.QD2013.Common.Utility;
using RaldaZa.QD2013.Common.Common;
using RaldaZa.QD2013.Common;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// 晨曦科技首页
    /// </summary>
    [CmdAttribute("晨曦科技首页")]
    public class 晨曦科技首页 : AppWorkspaceAction
    {
       
    }
}
