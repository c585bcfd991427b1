using System.Windows.Forms;
using RaldaZa.QD2013.Common.Utility;
using RaldaZa.QD2013.QDBusiness.Data;
using RaldaZa.QD2013.WorkSpace.Forms;
using RaldaZa.QD2013.Common;
using RaldaZa.QD2013.Common.Common;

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
