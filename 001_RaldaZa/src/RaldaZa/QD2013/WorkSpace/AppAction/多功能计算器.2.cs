using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// 多功能计算器
    /// </summary>
    [CmdAttribute("多功能计算器")]
    public class 多功能计算器 : AppWorkspaceAction
    {
    }
}
