/*
 * A static class with no members; its imported namespaces span DevExpress grids, tree lists, bars
 * and rich edit, NPOI Excel workbooks, Json.NET, ASP.NET web types and GDI+ drawing.
 */
using System.Drawing.Drawing2D;
using System.Web;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraRichEdit;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.ViewInfo;
using NPOI.HPSF;
using NPOI.HSSF.Model;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using Newtonsoft.Json;

namespace Utilities
{
    internal static class ResourceCache
    {
    }
}
