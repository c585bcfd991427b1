using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.WorkSpace.Forms;


namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// 关于
    /// </summary>
    [CmdAttribute("关于")]
    public class 关于 : AppWorkspaceAction
    {
      
    }
}
