using System.Windows.Forms;
using Microsoft.Win32;


namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// 用户补充材料
    /// </summary>
    [CmdAttribute("用户补充材料")]
    public class 用户补充材料 : AppWorkspaceAction
    {
      
    }
}
