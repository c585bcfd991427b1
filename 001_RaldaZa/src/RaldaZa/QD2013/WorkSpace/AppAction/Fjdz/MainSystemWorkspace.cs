using System.Collections.Generic;
using System.Data;
using System.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// Gathers an open project's bill data for the exchange-file exports (招投标数据): one row a bill
    /// item, with the unit (dfbdwh) and section (fbdwh) it stands in; QwFjdzCommon hands the rows on.
    /// </summary>
    public static class MainSystemWorkspace
    {
        /// <summary>分部工程 (the section an item stands in)</summary>
        public const string fbdwh_Key = "fbdwh";
        /// <summary>单位工程 (the unit the section belongs to)</summary>
        public const string dfbdwh_Key = "dfbdwh";

        private static readonly Dictionary<string, DataSet> gathered = new Dictionary<string, DataSet>();

        /// <summary>
        /// Gathers the bill items of the open project whose file is fileName (a project not saved
        /// yet has none: an empty name finds it); kind (定额, 工料机) is kept with the data.
        /// </summary>
        public static void ExportZtbData(string fileName, string kind)
        {
            Document document = FindDocument(fileName);
            DataTable table = new DataTable("ZtbData");
            table.Columns.Add("gcmc");
            table.Columns.Add(dfbdwh_Key);
            table.Columns.Add(fbdwh_Key);
            table.Columns.Add("xmbm");
            table.Columns.Add("xmmc");
            table.Columns.Add("jldw");
            // The report data is text, numbers too (written invariantly), as the report shows it.
            table.Columns.Add(constStr.sl_Key);
            table.Columns.Add("zhdj");
            table.Columns.Add("hj");
            table.Columns.Add("xmtz");
            table.ExtendedProperties["kind"] = kind;
            if (document != null)
            {
                string project = document.GcInfo != null && !string.IsNullOrEmpty(document.GcInfo.PrName) ? document.GcInfo.PrName : document.Name;
                document.ForEachDescendants(catalog =>
                {
                    if (catalog.XmItems == null)
                        return;
                    GcCatalog owner = catalog.Parent as GcCatalog;
                    string unit = owner == null ? catalog.Name : owner.Name;
                    foreach (XmItem item in catalog.XmItems.OfType<XmItem>())
                    {
                        string features = item.XmTz == null ? "" : item.XmTz.GetGCTZText();
                        table.Rows.Add(project, unit, catalog.Name, item.BH, item.MC, item.DW,
                            Text(item.SL), Text(item.DJ), Text(item.SL * item.DJ), features);
                    }
                });
            }
            DataSet data = new DataSet();
            data.Tables.Add(table);
            gathered[fileName ?? ""] = data;
            IReadDatabaseCommon.LastFileName = fileName;
        }

        private static string Text(double value)
        {
            return ((decimal)value).ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The data last gathered for the file, or null.
        /// </summary>
        internal static DataSet Gathered(string fileName)
        {
            DataSet data;
            return gathered.TryGetValue(fileName ?? "", out data) ? data : null;
        }

        private static Document FindDocument(string fileName)
        {
            AppWorkspace app = Global.AppWorkspace;
            if (app == null)
                return null;
            // The active project first: several open projects not saved yet share the empty name.
            IDocumentWorkspace active = app.ActiveDocumentWorkspace;
            return new[] { active }.Concat(app.Cast<IDocumentWorkspace>()).Where(w => w != null).Select(w => w.Document)
                .FirstOrDefault(d => d != null && (d.FileName ?? "") == (fileName ?? ""));
        }
    }

    /// <summary>
    /// The budget report's data of a project file, as MainSystemWorkspace.ExportZtbData gathered it.
    /// </summary>
    public static class QwFjdzCommon
    {
        public static DataSet GetBudgetReportData(string fileName)
        {
            DataSet data = MainSystemWorkspace.Gathered(fileName);
            if (data == null)
            {
                MainSystemWorkspace.ExportZtbData(fileName, "定额");
                data = MainSystemWorkspace.Gathered(fileName);
            }
            return data;
        }
    }
}
