/*
 * Backing data for the fee-setting page. On construction BaseFeeConfigStore walks up from the
 * page's catalog to find the catalog holding the fee tables and the one holding the rate table,
 * builds a FeeTemplate from those tables, adds an extra 表一 array of the catalog's 分项工程, registers
 * itself with ZhongsuoStore and takes the first undo snapshot. The page then edits the template,
 * gets keys for the elements it shows, records undo steps with CreateMemento, and redraws on the
 * Changed and DetailsChanged events. The other types handle template files, rate resets, copying
 * fees from a source template and cloud export.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.取费设置
{
    /// <summary>
    /// 取费设置页的数据：当前目录（没有综合单价表时往上第一个有的目录，新工程为工程）的各费用表作取费模板（config），
    /// 其综合单价表、费率表，页上各节点所示的元素（ElementMap）与取费参数。
    /// </summary>
    public class BaseFeeConfigStore
    {
        private int _nextId;
        private object _source;

        public BaseFeeConfigStore(IDocumentWorkspace workspace, GcCatalog catalog)
        {
            Workspace = workspace;
            Catalog = catalog;
            GcCatalog owner = catalog;
            // The walk stops at the first catalog whose FyTables contain a 综合单价 table. A parent
            // that is not a GcCatalog ends the walk as if at the root, and the page's own catalog
            // is then used, which may itself be null.
            while (owner != null && (owner.FyTables == null || !owner.FyTables.Any(p => p.IsZhdjTable())))
                owner = owner.Parent as GcCatalog;
            TablesOwner = owner ?? catalog;
            // With no owner or no tables, the template starts from an empty list rather than null.
            var tables = TablesOwner == null || TablesOwner.FyTables == null ? new List<FyTable>() : TablesOwner.FyTables.ToList();
            config = new FeeTemplate(tables);
            // 表一：页所在目录下的分项工程（FxgcList），使用系统费率、应用于本单位工程按它重设各分项工程的综合单价表
            var 表一 = new FlArray(config) { Name = "表一" };
            (catalog == null ? new List<Fxgc>() : catalog.Fxgcs).ForEach(p => 表一.StaticInfo.Add("FxgcList", p));
            config.OtherArrays.Add(表一);
            // Falls back to the first table when none is a 综合单价 table; with no tables at all,
            // Zhdj_Table is null.
            Zhdj_Table = tables.FirstOrDefault(p => p.IsZhdjTable()) ?? tables.FirstOrDefault();
            GcCatalog flOwner = catalog;
            // The rate table is searched separately from the fee tables, so the two owners can be
            // different catalogs. When none is found an empty FlTable is used, so FlTable is not
            // null after construction.
            while (flOwner != null && flOwner.FlTable == null)
                flOwner = flOwner.Parent as GcCatalog;
            FlTable = flOwner == null ? new FlTable() : flOwner.FlTable;
            feeFactory = new FeeFactory();
            cloneBackup = new FeeConfigBackup(this);
            ResetFl = new FeeStep(w => FlTable.Calc());
            // Recalculates the active catalog only when the workspace also implements ICalcer and
            // has an active catalog; otherwise the step does nothing.
            ResetTzgz = new FeeStep(w =>
            {
                var calcer = w as ICalcer;
                if (calcer != null && w.ActiveCatalog != null)
                    calcer.CalcActiveCatalog(true);
            });
            // Building a store makes it the current one, replacing any store created earlier.
            ZhongsuoStore.CreateInstance = this;
            // This snapshot is the state that the first recorded step's undo returns to.
            _before = config.CreateMemento();
        }

        public IDocumentWorkspace Workspace { get; private set; }

        /// <summary>
        /// 页所在的目录（当前目录）
        /// </summary>
        public GcCatalog Catalog { get; private set; }

        /// <summary>
        /// 费用表所在的目录（当前目录或其上第一个有综合单价表的目录）
        /// </summary>
        public GcCatalog TablesOwner { get; private set; }

        /// <summary>
        /// 取费模板：各费用表的费用列表
        /// </summary>
        public FeeTemplate config;

        public FeeTemplate Config { get { return config; } }

        /// <summary>
        /// 综合单价表
        /// </summary>
        public FyTable Zhdj_Table;

        /// <summary>
        /// 费率表（企管费等费率）
        /// </summary>
        public FlTable FlTable;

        /// <summary>
        /// 模板的费率表（导入的模板带来时）
        /// </summary>
        public FlTable mbTable;

        /// <summary>
        /// 模板费率表的来源：工程的费率表
        /// </summary>
        public FlTable mbTableSource()
        {
            var document = Catalog == null ? null : Catalog.Document;
            return document == null ? null : document.FlTable;
        }

        /// <summary>
        /// 页上各节点所示的元素，按节点的键（column_6）
        /// </summary>
        public Dictionary<string, Element> ElementMap { get; } = new Dictionary<string, Element>();

        /// <summary>
        /// id 是 ElementMap 的键时即 id；否则为以 code 起头、不与键和模板中费用代码重复的新编码（如 FY1）
        /// </summary>
        public string GetID(string id, string code)
        {
            // A key that is already in the map is returned unchanged, so callers can pass back a
            // key they hold.
            if (id != null && ElementMap.ContainsKey(id))
                return id;
            var used = new HashSet<string>(config.SelectMany(p => p.ToList()).Select(p => p.费用代码));
            string key;
            do
            {
                // The counter only grows for this store, and candidates that are already keys or
                // 费用代码 values in the template are skipped. Example: code FY, counter 0, FY1 in
                // use: FY1 is skipped and FY2 is returned. The returned key is not added to
                // ElementMap.
                key = code + (++_nextId);
            } while (ElementMap.ContainsKey(key) || used.Contains(key));
            return key;
        }

        /// <summary>
        /// 为元素取页上的键（已有时为原键）
        /// </summary>
        public string KeyOf(Element element)
        {
            // Matching is by reference; the default KeyValuePair has a null key, which means not
            // found.
            var found = ElementMap.FirstOrDefault(p => p.Value == element);
            if (found.Key != null)
                return found.Key;
            // New keys are E plus the current count, with underscores appended while taken.
            // Example: with E0 and E2 present the count is 2, E2 is taken, so E2_ is used.
            string key = "E" + ElementMap.Count;
            while (ElementMap.ContainsKey(key))
                key += "_";
            ElementMap[key] = element;
            return key;
        }

        /// <summary>
        /// Snapshot of the template at the last recorded step or the last undo or redo; the next
        /// step's undo returns to it.
        /// </summary>
        private Memento _before;

        /// <summary>
        /// 一步的记录：撤销时模板（各列表的费用及其值）放回上一次记录（或页建起）时的样子，重做时放回记录时的样子，并重示页面
        /// </summary>
        public Memento CreateMemento()
        {
            // Each call pairs the previous snapshot with a fresh one and moves _before forward, so
            // it must be called once after each edit. Two calls with no edit between them give a
            // step whose undo and redo are the same.
            var before = _before ?? config.CreateMemento();
            var after = config.CreateMemento();
            _before = after;
            return new Memento(Workspace, () => PutBack(before), () => PutBack(after), true);
        }

        private void PutBack(Memento state)
        {
            state.UndoIt();
            // The snapshot is retaken after an undo or redo, so the next recorded step starts from
            // the restored template, not from the state before the undo.
            _before = config.CreateMemento();
            RefreshMBShow();
        }

        /// <summary>
        /// 模板改过后重示：页面重填（Changed）
        /// </summary>
        public void RefreshMBShow()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }

        /// <summary>
        /// 页面重填时发生
        /// </summary>
        public event EventHandler Changed;

        /// <summary>
        /// 规费等费率明细重示
        /// </summary>
        public void RefreshGZ(List<FlItem> details)
        {
            // A null list is shown as empty, so ShownDetails is never null.
            ShownDetails = details ?? new List<FlItem>();
            if (DetailsChanged != null)
                DetailsChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// 页面所示的费率明细
        /// </summary>
        public List<FlItem> ShownDetails { get; private set; } = new List<FlItem>();

        public event EventHandler DetailsChanged;

        /// <summary>
        /// 按当前费率表重示费率明细
        /// </summary>
        public void RefreshGZInstance()
        {
            RefreshGZ(FlTable.GetDetailsWf());
        }

        /// <summary>
        /// 显示状态：各费用列表中费用标为不显示的不再示出（页面重填）
        /// </summary>
        public void SetShow()
        {
            RefreshMBShow();
        }

        /// <summary>
        /// 重取费率、重算调整规则（单位工程重算）
        /// </summary>
        public FeeStep ResetFl;
        public FeeStep ResetTzgz;

        public int refreshfy;
        public bool isEdit;
        public bool offLineMode;

        /// <summary>
        /// 模板的来源：工程模板（SystemData/DataCommon/默认模式）的各费用表，第一次取用时读出；没有模板文件时为空
        /// </summary>
        public object datas1
        {
            get
            {
                // The source is loaded lazily, once. When the file is missing, _source stays null
                // and the check runs again on every read; the setter replaces whatever was loaded.
                if (_source == null)
                {
                    // The path is built from the program's base directory, not the working
                    // directory.
                    string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SystemData", "DataCommon", "默认模式" + FileExtension.Document_Ex);
                    if (File.Exists(path))
                    {
                        var template = new creator_ZybgGcmb(path).Do();
                        // A template that yields no tables is kept as an empty list, so the file
                        // is not read again.
                        _source = template == null || template.FyTables == null ? new List<FyTable>() : template.FyTables.ToList();
                    }
                }
                return _source;
            }
            set { _source = value; }
        }

        public FeeFactory feeFactory;
        public FeeConfigBackup cloneBackup;

        /// <summary>
        /// 模板的费用列表所在（FyTable 的名称）
        /// </summary>
        public string mbFd;

        public enumFeeTemplateInfoType enumFeeTemplateType = enumFeeTemplateInfoType.TemplateFile;

        /// <summary>
        /// 取费类别编号（页上造价模板所选）
        /// </summary>
        public string LbId = "";

        /// <summary>
        /// 编制单位的资质
        /// </summary>
        public string SzInfo = "";

        /// <summary>
        /// 模板详细信息：各费用列表的费用表名与费用数，如“综合单价：4项”
        /// </summary>
        public string TempleteInfo
        {
            // Each list is named by its table's name when TableOf finds one, else by its own 费用代码;
            // the entries are joined with "；".
            get { return string.Join("；", config.Select(p => (config.TableOf(p) == null ? p.费用代码 : config.TableOf(p).Name) + "：" + p.Count + "项")); }
        }

        /// <summary>
        /// 模板的详细设置；没有时为空
        /// </summary>
        public object MbInfo_Detail;

        /// <summary>
        /// 取费参数：费率表各行按其名称（Mc、Zwmc）记“费率”
        /// </summary>
        public Args Args
        {
            get
            {
                // A new Args is built from the rate table on every read, so changes made to a
                // returned Args are not kept.
                var args = new Args();
                foreach (var row in FlTable.GetDetailsWf())
                {
                    // A row with both names non-empty sets 费率 under each of them.
                    if (!string.IsNullOrEmpty(row.Mc)) args.Set(row.Mc, "费率", (decimal)row.Fl);
                    if (!string.IsNullOrEmpty(row.Zwmc)) args.Set(row.Zwmc, "费率", (decimal)row.Fl);
                }
                return args;
            }
        }

        /// <summary>
        /// 参数标准：系统费率所在的费率表
        /// </summary>
        public FlTable csbz { get { return FlTable; } }

        /// <summary>
        /// 发布用的资源：本页的费率表
        /// </summary>
        public FlTable Res4Release { get { return FlTable; } }

        /// <summary>
        /// 计税方式（费率行条件所比的）
        /// </summary>
        public List<string> JsList { get; } = new List<string> { "一般计税法" };

        /// <summary>
        /// 模板中可用的费用（各列表的各费用，不含假删除的）
        /// </summary>
        public IEnumerable<FyItem> UseableQd
        {
            // Items marked NeedDelete stay in the lists and are only filtered out here.
            get { return config.SelectMany(p => p.ToList()).Where(p => !p.NeedDelete); }
        }

        /// <summary>
        /// 重设费率后的综合费用列表
        /// </summary>
        public FyList NzhfyFyLst;

        /// <summary>
        /// 模板作云平台的模板：名称为费用表所在目录的名称，带各费用列表
        /// </summary>
        public CloudTemplateModel ConfigToCloudTemplateModel()
        {
            // The name is empty when there is no tables owner.
            return new CloudTemplateModel
            {
                Name = TablesOwner == null ? "" : TablesOwner.Name,
                FyLists = config.ToList(),
            };
        }
    }

    /// <summary>
    /// 取费设置页的一步（以工作区执行）
    /// </summary>
    public class FeeStep
    {
        private readonly Action<IDocumentWorkspace> _action;

        public FeeStep(Action<IDocumentWorkspace> action)
        {
            _action = action;
        }

        public void Execute(IDocumentWorkspace workspace)
        {
            _action(workspace);
        }
    }

    /// <summary>
    /// 模板的来源工厂：由来源数据取得填模板的容器
    /// </summary>
    public class FeeFactory
    {
        public factoryContainer GetSourceFeeFactory(object source)
        {
            // A source that is not a sequence of FyTable, including null, gives a container with
            // no tables, whose CreateFee then adds nothing.
            return new factoryContainer(source as IEnumerable<FyTable>);
        }
    }

    /// <summary>
    /// 由来源的费用表填模板的费用列表
    /// </summary>
    public class factoryContainer
    {
        private readonly List<FyTable> _tables;

        public factoryContainer(IEnumerable<FyTable> tables)
        {
            _tables = tables == null ? new List<FyTable>() : tables.ToList();
        }

        /// <summary>
        /// 把来源中同名（name，空时为综合单价表）费用表的费用复制进 target；返回 target
        /// </summary>
        public object CreateFee(object source, FyList target, string name, int mode)
        {
            // An empty or null name picks the 综合单价 table; any other name picks the first table
            // with exactly that name.
            FyTable table = string.IsNullOrEmpty(name)
                ? _tables.FirstOrDefault(p => p.IsZhdjTable())
                : _tables.FirstOrDefault(p => p.Name == name);
            if (table == null || table.FyItems == null)
                return target;
            // Copies are appended after whatever target already holds; nothing in target is
            // removed.
            foreach (var item in table.FyItems.ToList())
                target.Add(CopyItem(item));
            return target;
        }

        private static FyItem CopyItem(FyItem item)
        {
            var copy = new FyItem();
            copy.AssignValue(item);
            // AssignValue is followed by explicit copies of code, name, base, formula and rate, so
            // these match the source whatever AssignValue itself copies.
            copy.BL = item.BL;
            copy.MC = item.MC;
            copy.Jsjc = item.Jsjc;
            copy.Jsjg = item.Jsjg;
            copy.FL = item.FL;
            // Child fees are copied recursively, so the copy gets its own tree of new FyItem
            // objects.
            if (item.HasFyItems())
                foreach (var child in item.FyItems.ToList())
                    copy.FyItems.Add(CopyItem(child));
            return copy;
        }
    }

    /// <summary>
    /// 模板的备份：建一个空的费用列表，属于综合单价表（其费用代码即该表的名称）
    /// </summary>
    public class FeeConfigBackup
    {
        private readonly BaseFeeConfigStore _store;

        public FeeConfigBackup(BaseFeeConfigStore store)
        {
            _store = store;
        }

        public object CreateElement()
        {
            return new FyList(_store.Zhdj_Table);
        }
    }

    /// <summary>
    /// 模板的种类
    /// </summary>
    public enum enumFeeTemplateInfoType
    {
        TemplateFile,
        TemplateListFile,
    }

    /// <summary>
    /// 取费设置的静态数据：计税方式的各项
    /// </summary>
    public static class FeeConfigStore
    {
        public static JsListStore JsListStore { get; } = new JsListStore();
    }

    /// <summary>
    /// 计税方式一项：其专业
    /// </summary>
    public class JsListEntry
    {
        public string 名称 { get; set; }
        public string 专业 { get; set; }
    }

    /// <summary>
    /// 计税方式的各项；记下的各项专业可撤销
    /// </summary>
    public class JsListStore : List<JsListEntry>
    {
        public Memento CreateMemento()
        {
            var saved = this.Select(p => new KeyValuePair<JsListEntry, string>(p, p.专业)).ToList();
            // Only each entry's 专业 is restored, on the same entry objects; entries added or
            // removed after the snapshot stay as they are.
            return new Memento(null, () => saved.ForEach(p => p.Key.专业 = p.Value));
        }
    }

    /// <summary>
    /// 当前（最后建起的）取费设置页的数据
    /// </summary>
    public static class ZhongsuoStore
    {
        public static BaseFeeConfigStore CreateInstance { get; set; }
    }

    /// <summary>
    /// 云平台上的取费模板：名称与其费用列表
    /// </summary>
    public class CloudTemplateModel
    {
        public string Name { get; set; }
        public List<FyList> FyLists { get; set; } = new List<FyList>();
    }

    /// <summary>
    /// 模板导入的方式：覆盖或追加
    /// </summary>
    public enum enumImportCloudTempleType
    {
        Covering,
        Adding,
    }

    /// <summary>
    /// 导入的范围：整个模板或当前列表
    /// </summary>
    public enum enumImportCloudTempleInfoType
    {
        AllTempleList,
        CurrentList,
    }

    /// <summary>
    /// 取费模板的状态（径）：导入了模板（径取费）、改过（径修改）。upgrade 记下，downgrade 去掉
    /// </summary>
    public class 师徒关系
    {
        public const string 径取费 = "取费";
        public const string 径修改 = "修改";

        public static 师徒关系 current { get; } = new 师徒关系();

        public HashSet<string> Levels { get; } = new HashSet<string>();

        public void upgrade(string path)
        {
            // Levels is a set, so adding the same path twice records it once, and a single
            // downgrade removes it.
            Levels.Add(path);
        }

        public void downgrade(string path)
        {
            Levels.Remove(path);
        }
    }

    /// <summary>
    /// 取费模板文件（*.cxjfmb）：各费用列表以 XML 存取；新费用
    /// </summary>
    public static class FeeConfigFileIO
    {
        public static FyItem CreateNewItem()
        {
            return new FyItem { BL = "", MC = "" };
        }

        /// <summary>
        /// 列表的代码：所属费用表的名称（模板详细所示的），不是费用表的列表时为其费用代码
        /// </summary>
        private static string CodeOf(FeeTemplate config, FyList list)
        {
            // A table with a null name, or a list with no table and a null code, gives an empty
            // code, which is the code Load matches against.
            return config.TableOf(list) == null ? list.费用代码 ?? "" : config.TableOf(list).Name ?? "";
        }

        /// <summary>
        /// 写出模板：每一费用列表一个“费用列表”元素（代码），其下各费用（序号、编码、名称、计算基础、计算式、费率）
        /// </summary>
        public static void Save(FeeTemplate config, string path)
        {
            // Nested fees become nested 费用 elements through ItemElement, so the file keeps the
            // whole tree of each list.
            var root = new System.Xml.Linq.XElement("取费模板",
                config.Select(list => new System.Xml.Linq.XElement("费用列表",
                    new System.Xml.Linq.XAttribute("代码", CodeOf(config, list)),
                    list.ToList().Select(ItemElement))));
            root.Save(path);
        }

        private static System.Xml.Linq.XElement ItemElement(FyItem item)
        {
            return new System.Xml.Linq.XElement("费用",
                new System.Xml.Linq.XAttribute("序号", item.Xh ?? ""),
                new System.Xml.Linq.XAttribute("编码", item.BL ?? ""),
                new System.Xml.Linq.XAttribute("名称", item.MC ?? ""),
                new System.Xml.Linq.XAttribute("计算基础", item.Jsjc ?? ""),
                new System.Xml.Linq.XAttribute("计算式", item.Jsjg ?? ""),
                new System.Xml.Linq.XAttribute("费率", item.FL),
                item.HasFyItems() ? item.FyItems.ToList().Select(ItemElement) : Enumerable.Empty<System.Xml.Linq.XElement>());
        }

        /// <summary>
        /// 读入模板：文件中与模板某列表同代码的列表（没有同代码的时取第一个列表放入综合单价表）的费用替换该列表的费用；
        /// 文件不是取费模板（不是 XML，或根不是“取费模板”）时不读，返回 false
        /// </summary>
        public static bool Load(FeeTemplate config, string path, FyList zhdj)
        {
            System.Xml.Linq.XElement root;
            try
            {
                // Only an XmlException is turned into a false result.
                root = System.Xml.Linq.XElement.Load(path);
            }
            catch (System.Xml.XmlException)
            {
                return false;
            }
            if (root.Name != "取费模板")
                return false;
            foreach (var element in root.Elements("费用列表"))
            {
                string code = (string)element.Attribute("代码") ?? "";
                // A list is matched by the same code Save writes. An unmatched 费用列表 goes into zhdj
                // only when it is the file's first one, and is skipped otherwise. Example: file
                // lists A then B, template has only B: A fills zhdj and B fills B.
                FyList list = config.FirstOrDefault(p => CodeOf(config, p) == code) ?? (root.Elements("费用列表").First() == element ? zhdj : null);
                if (list == null)
                    continue;
                // The matched list is cleared first, so the file's fees replace its fees rather
                // than merging with them.
                list.Clear();
                foreach (var child in element.Elements("费用"))
                    list.Add(ReadItem(child));
            }
            return true;
        }

        private static FyItem ReadItem(System.Xml.Linq.XElement element)
        {
            var item = new FyItem
            {
                Xh = (string)element.Attribute("序号"),
                BL = (string)element.Attribute("编码") ?? "",
                MC = (string)element.Attribute("名称") ?? "",
                Jsjc = (string)element.Attribute("计算基础"),
                Jsjg = (string)element.Attribute("计算式"),
            };
            double fl;
            // A missing or unparsable 费率 leaves FL at the value a new FyItem has.
            if (double.TryParse((string)element.Attribute("费率"), out fl))
                item.FL = fl;
            foreach (var child in element.Elements("费用"))
                item.FyItems.Add(ReadItem(child));
            return item;
        }
    }

    /// <summary>
    /// 文件对话框的过滤串
    /// </summary>
    public static class LayoutSerializer
    {
        public static string FileFilter(string extension)
        {
            // Example: extension cxjfmb gives 取费模板文件(*.cxjfmb)|*.cxjfmb.
            return "取费模板文件(*." + extension + ")|*." + extension;
        }
    }

    /// <summary>
    /// 取费设置的对话框：居中于主窗口
    /// </summary>
    public static class IDocumentFormActivator
    {
        public static void CreateForm(System.Windows.Forms.Form form)
        {
            form.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            form.ShowInTaskbar = false;
        }
    }

    /// <summary>
    /// 费率的重设（费率表、系统费率）
    /// </summary>
    public static class FyLib
    {
        private static FlItem RateRow(FlTable table, string name)
        {
            // A row matches on either Mc or Zwmc; a null table gives null.
            return table == null ? null : table.GetDetailsWf().FirstOrDefault(p => p.Mc == name || p.Zwmc == name);
        }

        /// <summary>
        /// 分项工程的综合单价表按取费设置的综合单价表重设费率（同编码的费用取其费率）
        /// </summary>
        public static void ReSetFxgc(FeeTemplate config, FlTable csbz, Fxgc fxgc, Args args, FyTable zhdj, bool useSystem)
        {
            if (fxgc == null || fxgc.FyTables == null || zhdj == null || zhdj.FyItems == null)
                return;
            var own = fxgc.FyTables.FirstOrDefault(p => p.IsZhdjTable());
            if (own == null || own.FyItems == null)
                return;
            foreach (var item in own.FyItems.ToList())
            {
                // Only fees with a non-empty code take a rate, from the first page fee with the
                // same code; fees without a match keep their own rate.
                var same = zhdj.FyItems.ToList().FirstOrDefault(p => p.BL == item.BL && !string.IsNullOrEmpty(p.BL));
                if (same != null)
                    item.FL = same.FL;
            }
        }

        /// <summary>
        /// 分项工程的综合单价表按参数重设费率；out 为其费用列表
        /// </summary>
        public static void ReSetFxgc(FlTable res, Args args, Fxgc fxgc, bool useSystem, out FyList result)
        {
            result = null;
            if (fxgc == null || fxgc.FyTables == null)
                return;
            var own = fxgc.FyTables.FirstOrDefault(p => p.IsZhdjTable());
            if (own == null || own.FyItems == null)
                return;
            // Every rate array of every fee reads its rates from args; result is the same list
            // object, not a copy.
            foreach (var item in own.FyItems.ToList())
                foreach (var array in item.FlList.AllArrays)
                    array.SetFl(args);
            result = own.FyItems;
        }

        /// <summary>
        /// 按系统费率重设一个费率数组：费率表中与数组同名的行有系统费率时，所属费用与各费率行取之
        /// </summary>
        public static FlArray ReSetFLItem_slfy(FlTable csbz, FlArray arr, Args args)
        {
            var row = RateRow(csbz, arr.Name);
            // A system rate of 0 counts as none, and nothing is changed.
            if (row != null && row.XtFl != 0)
            {
                foreach (var item in arr.DataList)
                    item.Fl = row.XtFl;
                if (arr.OwnerItem != null)
                    arr.OwnerItem.FL = row.XtFl;
            }
            return arr;
        }

        /// <summary>
        /// 按本页的参数重设一个费率数组（同名参数的费率）；out 为所属费用所在的列表
        /// </summary>
        public static FlArray ReSetFLItem(FlTable res, FlArray arr, Args args, out FyList result)
        {
            arr.SetFl(args);
            // result is null when the array has no owner fee or that fee's owner is not an FyList.
            result = arr.OwnerItem == null ? null : arr.OwnerItem.OwnerAsList() as FyList;
            return arr;
        }

        /// <summary>
        /// 重取专业的费率：费率表各行的费率为其系统费率（有系统费率时）
        /// </summary>
        public static void GetZYNorms(FeeTemplate config, FlTable csbz, Args args)
        {
            if (csbz == null)
                return;
            foreach (var row in csbz.GetDetailsWf())
                if (row.XtFl != 0)
                    row.Fl = row.XtFl;
        }
    }
}

namespace CSLib.Utility
{
    /// <summary>
    /// 模板列表文件的费用
    /// </summary>
    public static class FyLib
    {
        public static RaldaZa.QD2013.Model.FyItem get_new_item()
        {
            return new RaldaZa.QD2013.Model.FyItem { BL = "", MC = "" };
        }
    }
}

namespace CSLib
{
    /// <summary>
    /// 表格单元格的位置文字：列标题与行号，如“单价1”
    /// </summary>
    public static class utility
    {
        public static string GetCellLocation(RaldaZa.UIControl.cxTreeList treeList, int column, int row, string text)
        {
            // With no tree, or a column index past the end, the caption is empty; row is
            // zero-based. Example: caption 单价 and row 0 give 单价1.
            string caption = treeList == null || column >= treeList.Columns.Count ? "" : treeList.Columns[column].Caption;
            return caption + (row + 1);
        }
    }
}

namespace RaldaZa.Cloud
{
    /// <summary>
    /// 云平台的用户设置：没有用户登入（登录被拒），故为脱机（offLineMode 为 true）；其他设置为空
    /// </summary>
    public static class UserInfoManage
    {
        public static object GetConfig(string name)
        {
            // Only the name offLineMode has a value, and it is always true; every other name
            // returns null.
            if (name == "offLineMode")
                return true;
            return null;
        }
    }
}
