using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// The command is found by this attribute key, not by the class name.
    /// </summary>
    [CmdAttribute("工程.改变工程编辑状态")]
    public class 改变工程编辑状态 : AppWorkspaceAction
    {
       
    }
}
