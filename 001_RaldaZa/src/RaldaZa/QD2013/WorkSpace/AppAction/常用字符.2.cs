using System.Windows.Forms;
using RaldaZa.QD2013.WorkSpace.Forms;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// 常用字符
    /// </summary>
    [CmdAttribute("常用字符")]
    public class 常用字符 : AppWorkspaceAction
    {
      
    }
}
