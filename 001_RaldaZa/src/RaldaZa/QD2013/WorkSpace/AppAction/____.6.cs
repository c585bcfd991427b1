using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.WorkSpace.Forms;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// 检查更新
    /// </summary>
    [CmdAttribute("检查更新")]
    public class 检查更新 : AppWorkspaceAction
    {
      
    }
}
