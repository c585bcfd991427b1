using System.Windows.Forms;
using RaldaZa.QD2013.QDBusiness;


namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// 软件操作说明
    /// </summary>
    [CmdAttribute("软件操作说明")]
    public class 软件操作说明 : AppWorkspaceAction
    {
       

    }
}
