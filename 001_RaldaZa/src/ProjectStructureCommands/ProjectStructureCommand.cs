using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using RaldaZa.QD2013;
using RaldaZa.Framework.Common;
using DevExpress.XtraRichEdit.Export;
using System.Xml.XPath;
using DevExpress.XtraPrinting;
using System.Drawing.Printing;
using DevExpress.XtraRichEdit.Layout;
using System.Windows.Forms;
using RaldaZa.QD2013.Common;
using DevExpress.Spreadsheet;
using Table = DevExpress.XtraRichEdit.API.Native.Table;
using DevExpress.Utils;
using System.Runtime.ExceptionServices;
using RaldaZa.Framework.Common.Security;
using DevExpress.XtraRichEdit.Fields;
using ListViewSorting;
using ExpressionEnumerables;
using SJBIM;

namespace ProjectStructureCommands
{
    /// <summary>
    /// Command "工程.工程结构", run against the current document workspace.
    /// </summary>
    [Cmd("工程.工程结构")]
    internal class ProjectStructureCommand : DocumentWorkspaceAction
    {
    }
}
