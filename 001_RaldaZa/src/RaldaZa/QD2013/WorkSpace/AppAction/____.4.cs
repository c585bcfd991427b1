using RaldaZa.QD2013.WorkSpace.Forms;
using RaldaZa.QD2013.QDBusiness;


namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// 审核报告
    /// </summary>
    [CmdAttribute("审核报告")]
    public class 审核报告 : AppWorkspaceAction
    {
       
    }
}
