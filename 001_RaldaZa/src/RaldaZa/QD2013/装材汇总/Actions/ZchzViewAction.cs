using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.装材汇总.Actions
{
    /// <summary>
    /// 装材汇总窗体中的操作
    /// Commands without a body of their own are carried out by the 装材汇总Form that offers them
    /// (see DocumentViewExpansionAction.PerformAction).
    /// </summary>
    public abstract class ZchzViewAction : DocumentViewExpansionAction<装材汇总Form>
    {
        /// <summary>
        /// The page the command runs on: its view, else the active project's active page when it is
        /// the 装材汇总 page, else the 装材汇总 page shown last.
        /// </summary>
        protected 装材汇总Form Page
        {
            get
            {
                if (this.View == null && Global.AppWorkspace != null && Global.AppWorkspace.GetActiveDocumentWorkspace() != null)
                    this.View = Global.AppWorkspace.GetActiveDocumentWorkspace().ActiveExpansionView as 装材汇总Form;
                if (this.View == null && 装材汇总Form.Shown != null && !装材汇总Form.Shown.IsDisposed)
                    this.View = 装材汇总Form.Shown;
                TakeSnapshot(this.View);
                return this.View;
            }
        }

        /// <summary>
        /// 装材汇总的树
        /// </summary>
        protected cxTreeList Tree
        {
            get { return Page.Tree; }
        }

        /// <summary>
        /// 装材汇总的树（取新行用）
        /// </summary>
        protected cxTreeList Treet
        {
            get { return Page.Tree; }
        }

        /// <summary>
        /// The installation materials copied last (装材汇总.粘贴 copies, then pastes).
        /// </summary>
        private static readonly List<ZpsClItem> _copied = new List<ZpsClItem>();

        /// <summary>
        /// 复制选中的装材行
        /// </summary>
        protected void Copy()
        {
            _copied.Clear();
            foreach (TreeListNode node in Tree.Selection)
            {
                ZpsClItem item = ZpsClItem.FromNode(node);
                if (item != null && item.CurClItem != null)
                    _copied.Add(item);
            }
        }

        /// <summary>
        /// 粘贴复制的装材行：each copy goes into target's item, or (target null) just after the line it
        /// was copied from; undoing takes the copies out again.
        /// </summary>
        protected IHistoryMemento Paste(IDocumentWorkspace workspace, ZpsClItem target)
        {
            if (_copied.Count == 0)
                return null;
            List<System.Tuple<XmItem, HLItem>> added = new List<System.Tuple<XmItem, HLItem>>();
            Memento memento = new Memento(workspace, () =>
            {
                foreach (var pair in added)
                    pair.Item1.HLItems.Remove(pair.Item2);
                Page.RefreshData();
            }, () =>
            {
                foreach (ZpsClItem item in _copied)
                {
                    XmItem xm = target == null ? item.Xm : target.Xm;
                    HLItem line = ZcHelper.CopyLine(item.CurClItem);
                    int index = xm.HLItems.IndexOf(target == null ? item.CurClItem : target.CurClItem);
                    if (index < 0)
                        xm.HLItems.Add(line);
                    else
                        xm.HLItems.Insert(index + 1, line);
                    added.Add(System.Tuple.Create(xm, line));
                }
            });
            Page.RefreshData();
            return memento;
        }

        /// <summary>
        /// The page's materials as they were when the command first reached the page (line, spec,
        /// quantity, price), for the step 计价依据得到刷新memento records.
        /// </summary>
        private List<System.Tuple<HLItem, string, double, double>> _before;

        private void TakeSnapshot(装材汇总Form page)
        {
            if (_before != null || page == null)
                return;
            _before = page.Tree.AllNodes(true).Select(ZpsClItem.FromNode).Where(p => p != null && p.CurClItem != null)
                .Select(p => System.Tuple.Create(p.CurClItem, p.CurClItem.GG, p.CurClItem.SL, p.CurClItem.DJ)).ToList();
        }

        /// <summary>
        /// Shows the page again after its materials changed and gives the step that puts the changed
        /// materials' spec, quantity and price back (none when nothing changed).
        /// </summary>
        protected IHistoryMemento 计价依据得到刷新memento()
        {
            装材汇总Form page = Page;
            List<System.Tuple<HLItem, string, double, double>> changed = (_before ?? new List<System.Tuple<HLItem, string, double, double>>())
                .Where(p => p.Item1.GG != p.Item2 || p.Item1.SL != p.Item3 || p.Item1.DJ != p.Item4).ToList();
            _before = null;
            page.RefreshData();
            if (changed.Count == 0)
                return null;
            IDocumentWorkspace workspace = page.Workspace;
            return new Memento(workspace, () =>
            {
                foreach (var line in changed)
                {
                    line.Item1.GG = line.Item2;
                    line.Item1.SL = line.Item3;
                    line.Item1.DJ = line.Item4;
                }
                page.RefreshData();
            });
        }

        /// <summary>
        /// The rows adjusted earlier, by the price table they belong to; the row of the table asked
        /// for (调整所需CurZcsBkId) is looked for here before the focused one.
        /// </summary>
        protected ZcItemDic 之后Newdic
        {
            get { return _adjusted; }
        }

        private static readonly ZcItemDic _adjusted = new ZcItemDic();

        /// <summary>
        /// The rows adjusted earlier (Values).
        /// </summary>
        protected class ZcItemDic
        {
            private readonly List<ZpsClItem> _values = new List<ZpsClItem>();

            public List<ZpsClItem> Values
            {
                get { return _values; }
            }
        }

        /// <summary>
        /// The price table (BkID) of the focused row; 0 when no row is focused.
        /// </summary>
        protected long 调整所需CurZcsBkId
        {
            get
            {
                ZpsClItem item = GetCurZcsBkItem();
                return item == null ? 0 : item.BkID;
            }
        }

        /// <summary>
        /// The row the installation-material library is asked for: the focused row; a summary row
        /// with a single material stands for that material. Null when no row is focused.
        /// </summary>
        protected ZpsClItem GetCurZcsBkItem()
        {
            ZpsClItem item = ZpsClItem.FromNode(Tree.focusedNode);
            if (item != null && item.CurClItem == null && item.ZpsClItems.Count == 1)
                return item.GetChild(0);
            return item;
        }

        /// <summary>
        /// The kind of library table the installation materials are looked for in.
        /// </summary>
        protected string ch
        {
            get { return "装材"; }
        }

        /// <summary>
        /// 专业类 without the spaces around it.
        /// </summary>
        protected string 清除专业类(string zyl)
        {
            return (zyl ?? string.Empty).Trim();
        }

        /// <summary>
        /// The page's values by key (the dialogs read the queries they run from here).
        /// </summary>
        protected System.Collections.Hashtable ParentWorkspace
        {
            get { return Page.Values; }
        }

        /// <summary>
        /// The window the command's dialogs belong to: the page.
        /// </summary>
        protected System.Windows.Forms.IWin32Window ParentTabPage
        {
            get { return Page; }
        }

        /// <summary>
        /// The lines and rations of the page's items as they were when the command first saved them.
        /// </summary>
        private List<System.Tuple<XmItem, List<HLItem>, List<XmItem>>> _savedLines;

        /// <summary>
        /// 保存当前台账: the first call keeps the lines and rations of the page's items (and the lines of
        /// their rations); each call gives the step that puts those back (redone, as they are at the call).
        /// </summary>
        protected IHistoryMemento SaveCurTz()
        {
            装材汇总Form page = Page;
            if (_savedLines == null)
                _savedLines = SaveLines(page);
            var saved = _savedLines.ToList();
            var now = SaveLines(page);
            return new Memento(page.Workspace, () => PutLines(page, saved), () => PutLines(page, now), true);
        }

        private static void PutLines(装材汇总Form page, List<System.Tuple<XmItem, List<HLItem>, List<XmItem>>> kept)
        {
            foreach (var lines in kept)
            {
                lines.Item1.HLItems.Clear();
                lines.Item2.ForEach(p => lines.Item1.HLItems.Add(p));
                if (lines.Item1.XmItems.Cast<XmItem>().SequenceEqual(lines.Item3))
                    continue;
                lines.Item1.XmItems.Clear();
                lines.Item3.ForEach(p => lines.Item1.XmItems.Add(p));
            }
            page.RefreshData();
        }

        private static List<System.Tuple<XmItem, List<HLItem>, List<XmItem>>> SaveLines(装材汇总Form page)
        {
            var kept = new List<System.Tuple<XmItem, List<HLItem>, List<XmItem>>>();
            foreach (ZpsClItem row in page.Tree.Nodes.Cast<TreeListNode>().Select(ZpsClItem.FromNode).Where(p => p != null && p.Xm != null))
                SaveLines(kept, row.Xm);
            return kept;
        }

        private static void SaveLines(List<System.Tuple<XmItem, List<HLItem>, List<XmItem>>> kept, XmItem xm)
        {
            kept.Add(System.Tuple.Create(xm, xm.HLItems.Cast<HLItem>().ToList(), xm.XmItems.Cast<XmItem>().ToList()));
            foreach (XmItem child in xm.XmItems)
                SaveLines(kept, child);
        }

        /// <summary>
        /// The unit works (analysis projects) the page shows.
        /// </summary>
        protected ZcFxgcs fxgcs
        {
            get { return new ZcFxgcs(Page); }
        }

        /// <summary>
        /// The page's unit: its item list, its sub-item works, the selected rows.
        /// </summary>
        protected class ZcFxgcs : List<Fxgc>
        {
            private readonly 装材汇总Form _page;

            public ZcFxgcs(装材汇总Form page)
            {
                _page = page;
                GcCatalog unit = page.ActiveCatalog;
                if (unit != null)
                    unit.ForEachCatalogs<Fxgc>(p => Add(p), true);
            }

            /// <summary>
            /// The unit's item lists (CurXmList: the items the page shows).
            /// </summary>
            public ZcXmLists XmLists
            {
                get { return new ZcXmLists(_page.ActiveCatalog == null ? new XmList() : _page.ActiveCatalog.XmItems); }
            }

            /// <summary>
            /// The selected rows of the page.
            /// </summary>
            public ZpsClItem[] AllSelZcItems
            {
                get { return _page.Tree.Selection.Cast<TreeListNode>().Select(ZpsClItem.FromNode).Where(p => p != null).ToArray(); }
            }

            public int Length
            {
                get { return Count; }
            }

            /// <summary>
            /// The sub-item works in the project's order.
            /// </summary>
            public ZcFxgcs SortedFxgcs
            {
                get { return this; }
            }

            /// <summary>
            /// Whether the budget tables are cleared in the installation materials (pairing by row
            /// index): no.
            /// </summary>
            public bool ClearZlsInZc
            {
                get { return false; }
            }

            /// <summary>
            /// All the sub-item works.
            /// </summary>
            public ZcFxgcs AllFxgcs
            {
                get { return this; }
            }

            /// <summary>
            /// The unit the page shows (the current project).
            /// </summary>
            public GcCatalog 当前工程
            {
                get { return _page.ActiveCatalog; }
            }

            /// <summary>
            /// The analysis projects linked to the project: none links to another here.
            /// </summary>
            public List<GcCatalog> 关联当前分析工程(GcCatalog project)
            {
                return new List<GcCatalog>();
            }

            /// <summary>
            /// The works as analysis projects (their sheets).
            /// </summary>
            public GcCatalog[] As分析工程
            {
                get { return this.Cast<GcCatalog>().ToArray(); }
            }
        }

        /// <summary>
        /// A unit's item lists: CurXmList the one shown.
        /// </summary>
        protected class ZcXmLists
        {
            public ZcXmLists(XmList current)
            {
                CurXmList = current;
            }

            public XmList CurXmList { get; private set; }
        }

        /// <summary>
        /// The page's own hook on the price tables' binding.
        /// </summary>
        protected object BookBind
        {
            get { return Page; }
        }

        /// <summary>
        /// The sheet the page shows its rows in: its tree.
        /// </summary>
        protected cxTreeList Sheet
        {
            get { return Page.Tree; }
        }

        /// <summary>
        /// The page's rows new materials go under.
        /// </summary>
        protected ZcChildRows CurChildClItems
        {
            get { return new ZcChildRows(Page.Tree); }
        }

        /// <summary>
        /// The analysis project: the page's unit.
        /// </summary>
        protected GcCatalog 当前分析工程
        {
            get { return Page.ActiveCatalog; }
        }

        /// <summary>
        /// Whether the sub-item work holds a price table of those ids.
        /// </summary>
        protected bool IsIncludeBk(Fxgc fxgc, long[] bkids)
        {
            return fxgc.GetXmItems(true).Any(p => bkids.Contains(p.BkID));
        }

        /// <summary>
        /// What the wall set of a row is chosen by: the row.
        /// </summary>
        protected WzbFunctionSelectPrarams CreateWzbFunctionSelectPrarams(ZpsClItem row)
        {
            return new WzbFunctionSelectPrarams(row);
        }

        /// <summary>
        /// The sub-item works made while a wall set is made: none.
        /// </summary>
        protected object GenFx
        {
            get { return null; }
        }

        /// <summary>
        /// Quick pricing (清单计价快速生成): off.
        /// </summary>
        protected bool isqdjj
        {
            get { return false; }
        }

        /// <summary>
        /// Whether the third materials (earthwork sleepers) are added with the wall sets: no.
        /// </summary>
        protected bool isAdd3zc
        {
            get { return false; }
        }

        /// <summary>
        /// 套土石方枕木: the earthwork sleeper items of the rows; no such rules ship, so none are added.
        /// </summary>
        protected void 套土石方枕木(ZpsClItem[] rows, ZcFxgcs fxgcs)
        {
        }

        /// <summary>
        /// The rows' items worked out again.
        /// </summary>
        protected void CalcSumSetIxm(ZpsClItem[] rows)
        {
            foreach (ZpsClItem row in rows.Where(p => p != null && p.Xm != null))
                row.Xm.UpdateJe();
        }

        /// <summary>
        /// 套子墙 of the rows: no wall-set rules ship (HLItem.CanTzc), so none is made.
        /// </summary>
        protected void 套子墙(ZpsClItem[] rows)
        {
        }

        /// <summary>
        /// The sub-item works the workbook's rows are paired with (the page's).
        /// </summary>
        protected ZcFxgcs _fxgcs
        {
            get { return fxgcs; }
        }

        /// <summary>
        /// The workbook of the batch settings, chosen in a file dialog ("" when cancelled); names: the
        /// names of the items of the selected rows (the items the settings are kept for).
        /// </summary>
        protected string GetFilename(out System.Collections.Specialized.StringCollection names)
        {
            names = new System.Collections.Specialized.StringCollection();
            foreach (ZpsClItem row in Tree.Selection.Cast<TreeListNode>().Select(ZpsClItem.FromNode).Where(p => p != null && p.Xm != null))
                if (!names.Contains(row.Xm.MC))
                    names.Add(row.Xm.MC);
            using (System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog())
            {
                dialog.Filter = "Excel文件|*.xls;*.xlsx";
                return dialog.ShowDialog(Page) == System.Windows.Forms.DialogResult.OK ? dialog.FileName : "";
            }
        }

        /// <summary>
        /// The name of the top level of rows.
        /// </summary>
        protected string 大类Lv0Name
        {
            get { return "大类"; }
        }

        /// <summary>
        /// Every row of the page.
        /// </summary>
        protected IEnumerable<TreeListNode> AllNodes
        {
            get { return Page.Tree.AllNodes(true).ToArray(); }
        }

        /// <summary>
        /// Whether the settings are written straight from the workbook's first sheet (its rows in
        /// order): yes.
        /// </summary>
        protected bool 布价钱
        {
            get { return true; }
        }

        /// <summary>
        /// A yes/no cell: "是" is yes.
        /// </summary>
        protected bool 是否_(string value)
        {
            return (value ?? string.Empty).Trim() == "是";
        }

        /// <summary>
        /// Whether market data is switched in (the second sheet's rows are used): no.
        /// </summary>
        protected bool 切换布尔市场数据获取
        {
            get { return false; }
        }

        /// <summary>
        /// The sub-item works the market data is switched in for: the page's.
        /// </summary>
        protected ZcFxgcs 切换布尔市场数据获取_fxgcs
        {
            get { return fxgcs; }
        }

        /// <summary>
        /// The step after (none) and the save of the third sheet (none).
        /// </summary>
        protected object next
        {
            get { return null; }
        }

        protected object wgSaveFx3
        {
            get { return null; }
        }

        /// <summary>
        /// Whether the row is a section's (分部) bottom summary row (dwlb 分部汇总).
        /// </summary>
        protected bool Is分布工程底部汇总项(System.Data.DataRow row)
        {
            return row.Table.Columns.Contains("dwlb") && System.Convert.ToString(row["dwlb"]) == "分部汇总";
        }

        /// <summary>
        /// Keeps the names (joined by &amp;) of the items whose settings were written in the project.
        /// </summary>
        protected void 银行保存(GcCatalog project, string names, bool quick)
        {
            project.SetExPropValue("银行保存", names);
        }

        /// <summary>
        /// The items of those names (joined by &amp;) are priced by their adjustment ratio (1 + ratio).
        /// </summary>
        protected void 采用调整比例计价(ZcFxgcs works, string names, bool quick)
        {
            string[] list = names.Split('&');
            foreach (Fxgc fxgc in works)
                foreach (XmItem xm in fxgc.GetXmItems(true).Where(p => list.Contains(p.MC)))
                    xm.SetExPropValue("采用调整比例计价", true);
        }

        /// <summary>
        /// 套定额: the page's unit, the rows selected, where the rows' names come from, the page's totals and
        /// the surplus of the last run.
        /// </summary>
        protected GcCatalog 当前工程
        {
            get { return Page.ActiveCatalog; }
        }

        protected ZpsClItem[] 当前子目s
        {
            get { return fxgcs.AllSelZcItems; }
        }

        protected static string 当前子目花名来源 { get; set; }

        private static readonly ZcZls _zls = new ZcZls();

        protected ZcZls 当前zls
        {
            get { return _zls; }
        }

        protected static double lastSumzczt;

        protected static bool hasChange;

        /// <summary>
        /// The page's choices: skip the pricing-analysis pass once, and work with bound tables.
        /// </summary>
        protected System.Windows.Forms.ToolStripButton chkSkipCirculate
        {
            get { return Page.chkSkipCirculate; }
        }

        protected System.Windows.Forms.ToolStripButton chkbind
        {
            get { return Page.chkbind; }
        }

        /// <summary>
        /// The page's bookmark of the works and of the wall set's choices (none kept), and its workbook.
        /// </summary>
        protected object bookmarkFx
        {
            get { return null; }
        }

        protected object bookmarkParams
        {
            get { return null; }
        }

        protected object Book
        {
            get { return Page; }
        }

        protected object GenFxTzcSt
        {
            get { return null; }
        }

        protected static bool EQ(double a, double b)
        {
            return System.Math.Abs(a - b) < 1e-9;
        }

        protected static bool EQ(string a, string b)
        {
            return string.Equals(a, b);
        }

        /// <summary>
        /// Whether a row's code is the ration's code (blanks and case aside).
        /// </summary>
        protected bool CompareDMbh(string bh, string deBh)
        {
            return XmItem.NormalizeXh(bh) == XmItem.NormalizeXh(deBh);
        }

        /// <summary>
        /// Notes the row's ration key in the cache (its bound line).
        /// </summary>
        protected void DependencyCheck(XmItem item, Dictionary<string, CacheItem> dict)
        {
            if (item.YsdeKey == null || dict.ContainsKey(item.YsdeKey))
                return;
            HLItem line = item.CurClItem ?? item.GetJcSamp() ?? new HLItem();
            dict[item.YsdeKey] = new CacheItem(item, line);
        }

        /// <summary>
        /// Sets the row's budget rations: notes them as set (untouched: the row keeps its lines).
        /// </summary>
        protected void DoWithYsde(XmItem item, List<ZcYsDe> ysdes, bool untouched)
        {
            foreach (ZcYsDe de in ysdes)
                if (item.YsdeKey != null)
                    ZcYsDeCache.Setted.Add(item.YsdeKey);
            item.YdhItemSetted = true;
        }

        /// <summary>
        /// The ration's full quantity formula: its conversion factors' names multiplied.
        /// </summary>
        protected string 固有含量计算完整公式_(ZcYsDe de)
        {
            return de.HsDic.Count == 0 ? "1" : string.Join("*", de.HsDic.Keys);
        }

        protected double 计算材料含量公式(string formula, string full, bool quick, XmItem item, Dictionary<string, double> hs)
        {
            return ((Fxgc.CalcResult)new RaldaZa.QD2013.Model.计算材料含量公式(formula, full, quick, item, hs).getResult()).Value;
        }

        /// <summary>
        /// The summary row's main-material line (dragged from the analysis project): null when the item
        /// has none.
        /// </summary>
        protected ZcDraggedLine 从分析工程拖动到装材汇总(TreeListNode node, XmItem zchzxm, ZpsClItem parent)
        {
            HLItem line = zchzxm.CurClItem;
            return line == null ? null : new ZcDraggedLine(line);
        }

        /// <summary>
        /// Writes the name, supply way, kind and amount into the line.
        /// </summary>
        protected void SetQdjjByClItemInfoMonitor(ZcDraggedLine zc, string mc, string gyfs, string lb, double hj)
        {
            zc.Line.MC = mc;
            zc.Line.LB = lb;
        }

        /// <summary>
        /// The page takes its hook on the price tables' binding again.
        /// </summary>
        protected void SetBook2BindAfterCycle()
        {
            Bind绑定处理.Instance.AddHook(BookBind);
        }

        /// <summary>
        /// The page's totals shown again.
        /// </summary>
        protected void zczt_Click()
        {
            Page.RefreshData();
        }

        /// <summary>
        /// The 装材汇总 commands' shared checks and values.
        /// </summary>
        protected static class Common
        {
            public static class Error
            {
                /// <summary>
                /// Stops the command (throws) when the condition does not hold.
                /// </summary>
                public static void AssertTrue(bool condition)
                {
                    if (!condition)
                        throw new KeyNotFoundException("请选择要操作的项目才进行要进行的工作！");
                }

                /// <summary>
                /// Tells the user of a fault (the run goes on).
                /// </summary>
                public static void ErrMsg(string format, params object[] args)
                {
                    System.Windows.Forms.MessageBox.Show(string.Format(format, args));
                }

                /// <summary>
                /// Stops the command (throws, with the message) when the value is missing.
                /// </summary>
                public static void AssertNotNull(object value, string message)
                {
                    if (value == null)
                        throw new KeyNotFoundException(message);
                }
            }

            public static class ZxSetting
            {
                /// <summary>
                /// 彩钢板变百叶窗: off (the material name stays as the library gives it).
                /// </summary>
                public static bool 彩钢板变百叶窗
                {
                    get { return false; }
                }

                /// <summary>
                /// 计算地材生成的分析消耗: off (local materials' lines make no analysis consumption).
                /// </summary>
                public static bool 计算地材生成的分析消耗
                {
                    get { return false; }
                }
            }

            public static class Utils
            {
                /// <summary>
                /// Makes sure the temporary folder the workbooks are read through exists.
                /// </summary>
                public static void EnsureTempLogo()
                {
                    System.IO.Directory.CreateDirectory(System.IO.Path.GetTempPath());
                }

                /// <summary>
                /// The second-level element of a key ("a.b.c" gives "b"; a key of one part gives it).
                /// </summary>
                public static string Extract二级要素(string key)
                {
                    string[] parts = (key ?? string.Empty).Split('.');
                    return parts.Length > 1 ? parts[1] : parts[0];
                }

                /// <summary>
                /// How many of the items the predicate holds for.
                /// </summary>
                public static int CountOf<T>(IEnumerable<T> items, System.Func<T, bool> predicate)
                {
                    return items.Count(predicate);
                }

                /// <summary>
                /// The rows whose material name is the name given.
                /// </summary>
                public static ZpsClItem[] ExplainXh(ZpsClItem[] items, string name)
                {
                    return string.IsNullOrEmpty(name) ? new ZpsClItem[0] : items.Where(p => p.Mc == name || p.CurClItem != null && p.CurClItem.MC == name).ToArray();
                }

                public static bool StartWith(string text, string start)
                {
                    return text != null && text.StartsWith(start);
                }

                /// <summary>
                /// The value rounded up at that many decimals, times the step.
                /// </summary>
                public static double CeilSome(double value, int digits, int step)
                {
                    double scale = System.Math.Pow(10, digits);
                    return System.Math.Ceiling(System.Math.Round(value * scale, 6)) / scale * step;
                }
            }

            /// <summary>
            /// Holds the sheet's drawing from its making until Do, then refreshes the rows noted.
            /// </summary>
            public class DoWithRefresh
            {
                private readonly cxTreeList _sheet;
                private readonly List<KzdrItem> _items = new List<KzdrItem>();

                public DoWithRefresh(cxTreeList sheet)
                {
                    _sheet = sheet;
                }

                public void Add(KzdrItem item)
                {
                    _items.Add(item);
                }

                public void Do()
                {
                    _sheet.EndUpdate();
                    _sheet.Refresh();
                }
            }

            public static class Math
            {
                /// <summary>
                /// A result of -1 (could not be worked out) is no quantity (NaN).
                /// </summary>
                public static double MinusOne(Fxgc.CalcResult result)
                {
                    return result == null || result.Value == -1 ? double.NaN : result.Value;
                }
            }

            public static class Global
            {
                /// <summary>
                /// A command that changed nothing records no step.
                /// </summary>
                public static IHistoryMemento DefaultMemento
                {
                    get { return null; }
                }
            }
        }
    }
}

namespace RaldaZa.QD2013.装材汇总.Actions.Derived_Actions
{
    /// <summary>
    /// 套定额's sequence helpers: the price tables of many works as one list, a walk with the position,
    /// and the first work of a list.
    /// </summary>
    internal static class ZcSequenceExtensions
    {
        public static long[] Map<T>(this IEnumerable<T> items, System.Func<T, long[]> selector)
        {
            return items.SelectMany(selector).Distinct().ToArray();
        }

        public static void ForEach<T>(this IEnumerable<T> items, System.Action<T, int> action)
        {
            int i = 0;
            foreach (T item in items)
                action(item, i++);
        }

        public static string Join<T>(this IEnumerable<T> items, string separator)
        {
            return string.Join(separator, items);
        }

        public static Fxgc[] ScreenOutOne(this Fxgc[] fxgcs)
        {
            return fxgcs.Take(1).ToArray();
        }
    }
}
