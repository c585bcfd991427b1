/*
 * Declares a COM-visible helper that holds a web browser control and a document workspace. COM
 * visibility is what lets a WebBrowser expose an object to page script. Both fields are readonly,
 * so they are fixed at construction.
 */
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTreeList.Columns;

using RaldaZa.Framework.Common;
using RaldaZa.QD2013.Model;
using RaldaZa.Framework.Extension;
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.基础单价;

namespace RaldaZa.QD2013.工程概况 {
    /// <summary>
    /// 用于js调用C#的帮助器和报表页面
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class ReportPageHelper {
        readonly WebBrowser webBrowser;
        /// <summary>
        /// 工程文档对象
        /// </summary>
        readonly IDocumentWorkspace document;
    }
}
