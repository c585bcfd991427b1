using System.Windows.Forms;
using vcBusiness;
using Microsoft.Win32;
using RaldaZa.QD2013.QDBusiness.Data;
using RaldaZa.QD2013.Common.Utility;
using RaldaZa.QD2013.Common.Common;
using RaldaZa.QD2013.Common;
using DevExpress.XtraEditors;
using RaldaZa.QD2013.WorkSpace.Forms;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// 系统基础数据维护
    /// </summary>
    [CmdAttribute("系统基础数据维护")]
    public class 系统基础数据维护 : AppWorkspaceAction
    {
      
    }
}
