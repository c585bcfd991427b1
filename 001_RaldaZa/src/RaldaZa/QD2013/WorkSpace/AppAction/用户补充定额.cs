using System.Windows.Forms;
using vcBusiness;
using Microsoft.Win32;
using RaldaZa.QD2013.Common.Utility;
using RaldaZa.QD2013.Common.Common;
using RaldaZa.QD2013.Common;


namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// 系统用户补充定额
    /// </summary>
    [CmdAttribute("系统用户补充定额")]
    public class 用户补充定额 : AppWorkspaceAction
    {
       
    }
}
