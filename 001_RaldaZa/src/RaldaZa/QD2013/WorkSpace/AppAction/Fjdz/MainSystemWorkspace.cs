using System.Collections.Generic;
using System.Data;
using System.Linq;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// Gathers an open project's bill data for the exchange-file exports (招投标数据): one row a bill
    /// item, with the unit (dfbdwh, dwxh) and section (fbdwh) it stands in, (second table, ClHz) one row
    /// a material of each unit's material summary and (third table, De) one row a ration of a bill
    /// item (qdxh, the item's row); QwFjdzCommon hands the rows on.
    /// </summary>
    public static class MainSystemWorkspace
    {
        /// <summary>分部工程 (the section an item stands in)</summary>
        public const string fbdwh_Key = "fbdwh";
        /// <summary>单位工程 (the unit the section belongs to)</summary>
        public const string dfbdwh_Key = "dfbdwh";
        /// <summary>单位工程序号 (the unit's place among the units holding bill items: units are told apart by it, not by name)</summary>
        public const string dwxh_Key = "dwxh";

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
            table.Columns.Add(dwxh_Key);
            table.ExtendedProperties["kind"] = kind;
            DataTable materials = new DataTable("ClHz");
            materials.Columns.Add(dfbdwh_Key);
            materials.Columns.Add("clbh");
            materials.Columns.Add("clmc");
            materials.Columns.Add("gg");
            materials.Columns.Add("dw");
            materials.Columns.Add(constStr.sl_Key);
            materials.Columns.Add("dj");
            materials.Columns.Add(dwxh_Key);
            DataTable rations = new DataTable("De");
            rations.Columns.Add("qdxh");
            rations.Columns.Add("debm");
            rations.Columns.Add("demc");
            rations.Columns.Add("dw");
            rations.Columns.Add(constStr.sl_Key);
            rations.Columns.Add("dj");
            rations.Columns.Add("hj");
            var units = new List<KeyValuePair<string, GcCatalog>>();
            if (document != null)
            {
                string project = document.GcInfo != null && !string.IsNullOrEmpty(document.GcInfo.PrName) ? document.GcInfo.PrName : document.Name;
                document.ForEachDescendants(catalog =>
                {
                    // Only a catalog holding bill items brings its unit.
                    if (catalog.XmItems == null || !catalog.XmItems.OfType<XmItem>().Any())
                        return;
                    GcCatalog owner = catalog.Parent as GcCatalog;
                    string unit = owner == null ? catalog.Name : owner.Name;
                    GcCatalog unitCatalog = owner ?? catalog as GcCatalog;
                    if (unitCatalog != null && !units.Any(u => u.Value == unitCatalog))
                        units.Add(new KeyValuePair<string, GcCatalog>(unit, unitCatalog));
                    int unitNumber = units.FindIndex(u => u.Value == unitCatalog);
                    foreach (XmItem item in catalog.XmItems.OfType<XmItem>())
                    {
                        string features = item.XmTz == null ? "" : item.XmTz.GetGCTZText();
                        table.Rows.Add(project, unit, catalog.Name, item.BH, item.MC, item.DW,
                            Text(item.SL), Text(item.DJ), Text(item.SL * item.DJ), features, unitNumber.ToString());
                        foreach (XmItem ration in item.XmItems.OfType<XmItem>())
                            rations.Rows.Add((table.Rows.Count - 1).ToString(), ration.BH, ration.MC, ration.DW, Text(ration.SL), Text(ration.DJ), Text(ration.SL * ration.DJ));
                    }
                });
            }
            for (int i = 0; i < units.Count; i++)
            {
                foreach (ClHzItem material in UnitMaterials(document, units[i].Value))
                    materials.Rows.Add(units[i].Key, material.BH, material.MC, material.GG, material.DW, Text(material.SL), Text(material.DJ), i.ToString());
            }
            DataSet data = new DataSet();
            data.Tables.Add(table);
            data.Tables.Add(materials);
            data.Tables.Add(rations);
            gathered[fileName ?? ""] = data;
            IReadDatabaseCommon.LastFileName = fileName;
        }

        /// <summary>
        /// The unit's material summary: its consumption lines summed as the material summary page
        /// sums the project's (ClHzUtils.GetClhzList), in material-code order.
        /// </summary>
        private static List<ClHzItem> UnitMaterials(Document document, GcCatalog unit)
        {
            using (ClHzHelper helper = new ClHzHelper())
            {
                foreach (HLItem hlItem in unit.GetHlItems(false))
                    helper.FindAndAddHlItem(hlItem);
                ClOrder order = OrderDescriptor.OrderTypeToClOrder(OrderDescriptor.OrderType.材料编码);
                return helper.HzFlResult(document.getElementFilter().ClWordFilter.Condition, order, false, false);
            }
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
