
/*
 * Static holder of one process-wide object field, state; being static it is shared by every caller
 * in the AppDomain and starts as null.
 */
using System.Windows.Forms;
using RaldaZa.Framework.Common;
using NPOI.HSSF.Util;
using System.Web.Security;
using DevExpress.XtraEditors;
using DevExpress.XtraSpreadsheet;
using NPOI.HSSF.UserModel;
using NPOI.HPSF;
using NPOI.HSSF.Model;
using RaldaZa.Framework.Core;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using CalcEngine;

namespace SharedState
{
    internal static class GlobalState
    {
        private static object state;
    }
}
