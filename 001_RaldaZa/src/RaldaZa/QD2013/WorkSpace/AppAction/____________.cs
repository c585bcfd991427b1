using System.Windows.Forms;
using RaldaZa.QD2013.WorkSpace.Forms;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
   
    /// <summary>
    /// 更新费用定额版本
    /// </summary>
    [CmdAttribute("工程.更新费用定额版本")]
    public class 更新费用定额版本 : AppWorkspaceAction
    {
       
    }
}
