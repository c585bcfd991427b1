using DevExpress.XtraRichEdit;
using RaldaZa.QD2013;
using RaldaZa.Framework.Common;
using System.Xml.XPath;
using System.Drawing.Printing;
using System.Windows.Forms;
using DevExpress.Spreadsheet;
using DevExpress.Utils;
using System.Runtime.ExceptionServices;
using ListViewSorting;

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
