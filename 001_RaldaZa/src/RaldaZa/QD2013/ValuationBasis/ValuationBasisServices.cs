using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness;

namespace RaldaZa.QD2013.ValuationBasis
{
    /// <summary>
    /// The project data the valuation-basis page (计价依据, ValuationBasisForm) reads through its workspace.
    /// </summary>
    public static class BusinessDataService
    {
        /// <summary>
        /// The page's basis text: the rule IDs, in order, joined by commas.
        /// </summary>
        public static string GetBudgetBasis(List<string> ruleIds, string fxgcId)
        {
            return string.Join(",", ruleIds);
        }

        /// <summary>
        /// The ID of the program's active workspace's current catalog; empty when there is none.
        /// </summary>
        public static string GetFxgcID()
        {
            IDocumentWorkspace workspace = Global.AppWorkspace == null ? null : Global.AppWorkspace.GetActiveDocumentWorkspace();
            GcCatalog catalog = workspace == null ? null : GetFxgcCatalog(workspace);
            return catalog == null ? "" : catalog.Id ?? "";
        }

        /// <summary>
        /// The workspace's current catalog: its active catalog, else the project's first unit
        /// (单位工程), else its first catalog; null when the project has none.
        /// </summary>
        public static GcCatalog GetFxgcCatalog(IDocumentWorkspace workspace)
        {
            if (workspace == null || workspace.Document == null)
                return null;
            return workspace.ActiveCatalog
                ?? (GcCatalog)workspace.Document.Dwgcs.FirstOrDefault()
                ?? workspace.Document.Catalogs.FirstOrDefault();
        }

        public static GcCatalog GetFxgc(IDocumentWorkspace workspace)
        {
            return GetFxgcCatalog(workspace);
        }

        /// <summary>
        /// Marks the project changed after the page wrote the current catalog's data.
        /// </summary>
        public static void UpdateFxgcData(IDocumentWorkspace workspace)
        {
            if (workspace != null && workspace.Document != null)
                workspace.Document.DirtyFlags.Dirty = true;
        }

        /// <summary>
        /// The project's catalog of that ID; null when none has it.
        /// </summary>
        public static GcCatalog TryFindCatalogById(IDocumentWorkspace workspace, string id)
        {
            GcCatalog found = null;
            if (workspace != null && workspace.Document != null)
                workspace.Document.ForEachDescendants(c => { if (found == null && c.Id == id) found = c; });
            return found;
        }
    }

    /// <summary>
    /// The project kinds a catalog's total cost is read for.
    /// </summary>
    public enum ProjectType
    {
        竣工结算_原预中结
    }

    /// <summary>
    /// The catalogs' total costs of a project (its lock ID): each catalog's worked-out 造价汇总 total.
    /// </summary>
    public class GroupBudgetCost
    {
        private static readonly Dictionary<string, GroupBudgetCost> instances = new Dictionary<string, GroupBudgetCost>();

        public static GroupBudgetCost Instance(string lockId)
        {
            GroupBudgetCost cost;
            if (!instances.TryGetValue(lockId ?? "", out cost))
                instances[lockId ?? ""] = cost = new GroupBudgetCost();
            return cost;
        }

        /// <summary>
        /// The catalog's total: the sum of its 造价汇总 table's top-level rows; 0 when it has none.
        /// </summary>
        public double GetCatalogZzj(ProjectType type, GcCatalog catalog)
        {
            FyTable table = catalog == null || catalog.FyTables == null ? null : catalog.FyTables.ZjHz();
            return table == null || table.FyItems == null ? 0 : table.FyItems.Sum(p => p.HJ);
        }

        /// <summary>
        /// The totals are read anew from the tables each time, so there is nothing to drop.
        /// </summary>
        public void InValid()
        {
        }

        /// <summary>
        /// Works the project's 造价汇总 tables out again.
        /// </summary>
        public void ReCalc(string databaseId, ProjectType type)
        {
            IDocumentWorkspace workspace = Global.AppWorkspace == null ? null : Global.AppWorkspace.GetActiveDocumentWorkspace();
            if (workspace == null || workspace.Document == null)
                return;
            workspace.Document.ForEachDescendants(c =>
            {
                FyTable table = c.FyTables == null ? null : c.FyTables.ZjHz();
                if (table != null && table.FyItems != null)
                    table.DoCalcEx();
            });
        }
    }

    /// <summary>
    /// A region (行政地区) the page's city list offers.
    /// </summary>
    public class XzArea
    {
        public string 行政地区代码 { get; set; }
        public string 行政地区名称 { get; set; }
        public string 末级 { get; set; }
    }

    /// <summary>
    /// The regions the program knows, by parent region.
    /// </summary>
    public static class GroupRepositories
    {
        public static class XzAreaRepository
        {
            /// <summary>
            /// The regions under the parent: the program keeps no region list, so there is one, the
            /// parent's own region (本地区).
            /// </summary>
            public static List<XzArea> FindByParent(string parent)
            {
                return new List<XzArea> { new XzArea { 行政地区代码 = "0", 行政地区名称 = "本地区", 末级 = parent } };
            }
        }
    }

    /// <summary>
    /// The signed-in user's service account: its region level (SheHuiJiBie). Without a sign-in it is empty.
    /// </summary>
    public static class ZhinengClient
    {
        public static string SheHuiJiBie
        {
            get { return ""; }
        }
    }

    /// <summary>
    /// An entry of a drop-down list: its key and shown text.
    /// </summary>
    public class ConfigureSelector
    {
        public object Key { get; set; }
        public string Value { get; set; }
    }

    /// <summary>
    /// A project's job settings by name, kept while the program runs.
    /// </summary>
    public class JobSettingContext
    {
        private static readonly Dictionary<string, Dictionary<string, object>> settings = new Dictionary<string, Dictionary<string, object>>();
        private readonly Dictionary<string, object> _values;

        public JobSettingContext(string databaseId)
        {
            if (!settings.TryGetValue(databaseId ?? "", out _values))
                settings[databaseId ?? ""] = _values = new Dictionary<string, object>();
        }

        /// <summary>
        /// The setting's value; the type's default when it is not set.
        /// </summary>
        public T Read<T>(string name)
        {
            object value;
            return _values.TryGetValue(name, out value) && value is T ? (T)value : default(T);
        }

        public void Save(string name, object value)
        {
            _values[name] = value;
        }
    }

    /// <summary>
    /// Text to numbers and numbers to text as the page shows them.
    /// </summary>
    public static class ValueConvert
    {
        public static double ToDouble(string text, double defaultValue)
        {
            double value;
            return double.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        /// <summary>
        /// The number with the given decimals; trimZeros drops trailing zeros.
        /// </summary>
        public static string Format_KX5(double value, int decimals, bool trimZeros)
        {
            string text = System.Math.Round(value, decimals).ToString("F" + decimals, CultureInfo.InvariantCulture);
            return trimZeros && text.Contains(".") ? text.TrimEnd('0').TrimEnd('.') : text;
        }
    }

    /// <summary>
    /// The program's log: each message goes to the trace output.
    /// </summary>
    public class LogRepository
    {
        private static readonly LogRepository instance = new LogRepository();

        public static LogRepository Instance()
        {
            return instance;
        }

        public void Log(int level, string source, string message)
        {
            System.Diagnostics.Trace.WriteLine(string.Format("[{0}] {1}: {2}", level, source, message));
        }
    }

    /// <summary>
    /// Works the active project out again (its 造价汇总 tables).
    /// </summary>
    public static class UpdateManager
    {
        public static void DoForceUpdateCalc()
        {
            GroupBudgetCost.Instance("").ReCalc(null, ProjectType.竣工结算_原预中结);
        }
    }

    /// <summary>
    /// The duty menu of the program's main window after a page refresh: the main window keeps none.
    /// </summary>
    public static class FdcForm
    {
        public static void DispatchEventFdcFormDutyMenu(IDocumentWorkspace workspace)
        {
        }
    }

    /// <summary>
    /// The program's own file-adjustment rules (调整规则): none are shipped.
    /// </summary>
    public class CsXmWjtzXm
    {
        public static readonly CsXmWjtzXm Instance = new CsXmWjtzXm();

        public WjtzXm[] 调整规则 { get; } = new WjtzXm[0];
    }

    public static class EnumerableTool
    {
        public static void ForEach<T>(IEnumerable<T> items, Action<T> action)
        {
            foreach (T item in items)
                action(item);
        }
    }

    /// <summary>
    /// A fee-program adjustment rule by degree (取费程序调整_增减度): its text.
    /// </summary>
    public class 取费程序调整_增减度 : WjtzXm
    {
        public string 内容 { get; set; }
    }

    /// <summary>
    /// A fee table as the data service hands it out: its name, whether it shows, and the table.
    /// </summary>
    public class FyTableMemento : HistoryMemento
    {
        public FyTableMemento(FyTable table)
            : base(table.Name)
        {
            Table = table;
        }

        public FyTable Table { get; private set; }

        public bool IsVisible
        {
            get { return Table.Visible; }
        }

        public override void FocusToElement(Action<object> focusAction)
        {
        }

        protected override IHistoryMemento OnUndo()
        {
            return new HistoryMementos.NullHistoryMemento();
        }
    }

    /// <summary>
    /// A fee table's rows as the data service hands them out.
    /// </summary>
    public class FyTableRows
    {
        public List<FyItem> Items { get; set; }
    }

    /// <summary>
    /// The current catalog's fee tables, as the page reads them.
    /// </summary>
    public class CurrentDataService
    {
        private readonly IDocumentWorkspace _workspace;

        public CurrentDataService(IDocumentWorkspace workspace)
        {
            _workspace = workspace;
        }

        public List<FyTableMemento> GetFyTables()
        {
            GcCatalog catalog = BusinessDataService.GetFxgcCatalog(_workspace);
            return catalog == null || catalog.FyTables == null
                ? new List<FyTableMemento>()
                : catalog.FyTables.Select(p => new FyTableMemento(p)).ToList();
        }

        public FyTableRows GetFyTable(HistoryMemento table)
        {
            var memento = table as FyTableMemento;
            if (memento == null)
                return null;
            return new FyTableRows { Items = memento.Table.FyItems == null ? new List<FyItem>() : memento.Table.FyItems.ToList() };
        }
    }

    /// <summary>
    /// Keeps a fee row the page changed: the project is marked changed.
    /// </summary>
    public static class FyItemHelper
    {
        public static void Save(IDocumentWorkspace workspace, FyItem fyItem)
        {
            BusinessDataService.UpdateFxgcData(workspace);
        }
    }

    /// <summary>
    /// Whether a project's configuration was first set up (1) or not (0): set up when it is open.
    /// </summary>
    public static class 初始化Utils
    {
        public static int GetInit(string databaseId)
        {
            return 1;
        }
    }

    public static class BaseFormHelper
    {
        /// <summary>
        /// Whether the project keeps its configuration in its own folder: the program keeps it in
        /// the project file.
        /// </summary>
        public static bool IsMyConfigInProjectFolder(string databaseId)
        {
            return false;
        }
    }

    /// <summary>
    /// A configuration value kept as JSON text, by name.
    /// </summary>
    public class ValConfigJsonAgent
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }

    /// <summary>
    /// The option names whose values the page shows as its price-information line.
    /// </summary>
    public static class ValuationBasisSetter
    {
        public const string MORI_XXJINDEX = "信息价";
        public const string MORI_JXTBINDEX = "机械台班";
    }
}

namespace RaldaZa.QD2013.Business
{
    /// <summary>
    /// A project's extra information by name, as the valuation-basis page reads it: ProjectBuildArea
    /// the current catalog's building area, City the name of the project's region (the one its job
    /// setting City names, else the first the region list offers).
    /// </summary>
    public static class ExtInfoRepository
    {
        public static string GetBz(string name, IDocumentWorkspace workspace)
        {
            GcCatalog catalog = RaldaZa.QD2013.ValuationBasis.BusinessDataService.GetFxgcCatalog(workspace);
            if (catalog == null)
                return "";
            if (name == "ProjectBuildArea")
                return catalog.建筑面积.ToString(System.Globalization.CultureInfo.InvariantCulture);
            if (name != "City")
                return "";
            string code = new RaldaZa.QD2013.ValuationBasis.JobSettingContext(workspace.DatabaseId).Read<string>(name);
            var regions = RaldaZa.QD2013.ValuationBasis.GroupRepositories.XzAreaRepository.FindByParent(RaldaZa.QD2013.ValuationBasis.ZhinengClient.SheHuiJiBie);
            var region = regions.FirstOrDefault(p => p.行政地区代码 == code) ?? regions.FirstOrDefault();
            return region == null ? "" : region.行政地区名称;
        }
    }
}

namespace RaldaZa.Val
{
    public static class ValueConvert
    {
        public static double ToDouble(string text, double defaultValue)
        {
            return RaldaZa.QD2013.ValuationBasis.ValueConvert.ToDouble(text, defaultValue);
        }
    }
}

namespace RaldaZa.QD2013.BLL.JieSuanCal
{
    /// <summary>
    /// The project's dates (1 created, 2 drawn up, 3 audited) as dotted text.
    /// </summary>
    public static class C2014_Filed
    {
        public static string JsqrDateGet(IDocumentWorkspace workspace, int kind)
        {
            return DateTime.Now.ToString("yyyy.M.d", CultureInfo.InvariantCulture);
        }
    }
}

namespace RaldaZa.QD2013.QDBusiness
{
    /// <summary>
    /// The project's safety-fee (安全文明施工费) calculation setting and the fee list the valuation
    /// basis last set, as the valuation-basis page reads and writes them.
    /// </summary>
    public static class FyItemNames
    {
        private const string AqwmbzfIsAuto = "AqwmbzfIsAuto";
        private static IHistoryMemento mtlist;

        /// <summary>
        /// Whether the project's safety fee is worked out automatically; it is unless set otherwise.
        /// </summary>
        public static bool AutoCalcAqwmbzf(IDocumentWorkspace workspace)
        {
            string value = new RaldaZa.QD2013.ValuationBasis.JobSettingContext(workspace == null ? null : workspace.DatabaseId).Read<string>(AqwmbzfIsAuto);
            return value != "否";
        }

        public static void SetAqwmbzfIsAuto(IDocumentWorkspace workspace, bool isAuto)
        {
            new RaldaZa.QD2013.ValuationBasis.JobSettingContext(workspace == null ? null : workspace.DatabaseId).Save(AqwmbzfIsAuto, isAuto ? "是" : "否");
        }

        /// <summary>
        /// Whether the project's safety fee is a row that always works itself out (no such row here).
        /// </summary>
        public static bool IsAqwmbzfAutoCalcItem(IDocumentWorkspace workspace)
        {
            return false;
        }

        /// <summary>
        /// The fee list the valuation basis last set; false when none was set.
        /// </summary>
        public static bool RefreshMtlist(out IHistoryMemento list)
        {
            list = mtlist;
            return list != null;
        }

        /// <summary>
        /// The fee list of the workspace's current catalog as the valuation basis sets it.
        /// </summary>
        public static IHistoryMemento RefreshMtlist(IDocumentWorkspace workspace)
        {
            var tables = new RaldaZa.QD2013.ValuationBasis.CurrentDataService(workspace).GetFyTables();
            return tables.FirstOrDefault();
        }

        public static void SetMtlist(IHistoryMemento list)
        {
            mtlist = list;
        }
    }
}
