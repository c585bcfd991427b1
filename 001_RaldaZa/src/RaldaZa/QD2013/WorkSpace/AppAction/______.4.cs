using System.Windows.Forms;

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
