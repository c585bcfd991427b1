using System.Windows.Forms;
using vcBusiness;
using Microsoft.Win32;
using RaldaZa.QD2013.QDBusiness.Data;
using RaldaZa.QD2013.Common.Utility;
using RaldaZa.QD2013.Common.Common;
using RaldaZa.QD2013.Common;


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
