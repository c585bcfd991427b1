using System.Windows.Forms;
using vcBusiness;
using Microsoft.Win32;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors;
using RaldaZa.QD2013.Math;
using RaldaZa.QD2013.QDBusiness.Document;
using RaldaZa.QD2013.Common;
using RaldaZa.QD2013.Common.Utility;
using RaldaZa.QD2013.Common.Common;
using DevExpress.XtraGrid.Columns;
using RaldaZa.QD2013.WorkSpace.Forms;


namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// 设置工程只读密码
    /// </summary>
    [CmdAttribute("工程.设置工程只读密码")]
    public class 设置工程只读密码 : DocumentWorkspaceAction
    {

        /// <summary>
        /// 是否打开只读密码窗口
        /// </summary>
        bool showOpenWindow;
    }
}
