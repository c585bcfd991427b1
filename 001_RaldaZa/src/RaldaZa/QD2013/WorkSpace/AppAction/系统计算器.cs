using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// 系统计算器
    /// </summary>
    [CmdAttribute("系统计算器")]
    public class 系统计算器 : AppWorkspaceAction
    {
    }
 }
