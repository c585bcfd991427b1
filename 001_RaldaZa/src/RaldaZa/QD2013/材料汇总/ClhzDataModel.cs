/*
 * Stands between the material summary form and the commands that act on it. ListItem is the form's
 * own list, and HLItems is the distinct consumption lines gathered from those items. Edits made
 * through MapHLInfo, MapClInfo or FilterItems first record a memento per line, which a command
 * collects with TakeLineMementos for undo. Visibility filters such as SetFilter and
 * IsOpenReplaceCL set each item's Visible flag and then rebind through UpdateDataSource, which
 * refreshes the form's bands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;

namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// 材料汇总视图的数据（工作区的 CurrentData）：汇总项（ListItem）及其汇总的消耗量（HLItems）
    /// </summary>
    public class ClhzDataModel
    {
        private readonly MaterialSummaryForm _form;

        public ClhzDataModel(MaterialSummaryForm form)
        {
            _form = form;
            // Items is created with this model, so ClHzItems always reads the form's current list
            // through it.
            this.Items = new ClHzItems(this);
        }

        /// <summary> 汇总项与消耗量记录（ParamsTls 取的 ClHzItems） </summary>
        public ClHzItems Items { get; private set; }

        /// <summary> 计算方式参数 </summary>
        public ClhzModelParam ModelParam { get; } = new ClhzModelParam();

        /// <summary> 视图显示的汇总项 </summary>
        public List<ClHzItem> ListItem
        {
            get { return _form.ClHzList; }
            set { _form.ClHzList = value; }
        }

        /// <summary> 汇总项汇总的消耗量（每条一次） </summary>
        public List<HLItem> HLItems
        {
            // Recomputed on every read: each item's hlItems are flattened, duplicates are dropped
            // by HLItem's equality, and a new list is returned.
            get { return ListItem.SelectMany(p => p.hlItems).Distinct().ToList(); }
        }

        /// <summary> 材料过滤是否生效：有过滤所按的日期（ClDate）时；设为 false 时去掉该日期，设为 true 时取现在的日期 </summary>
        public bool isFilterCl
        {
            get { return ClDate != null; }
            // Setting true keeps an existing date and takes DateNow only when none is set; setting
            // false clears the date.
            set { ClDate = value ? ClDate ?? DateNow : (DateTime?)null; }
        }

        /// <summary> 材料过滤所按的日期；没有时为 null </summary>
        public DateTime? ClDate { get; set; }

        /// <summary> 现在的日期时间 </summary>
        public DateTime DateNow
        {
            get { return DateTime.Now; }
        }

        /// <summary>
        /// 重新汇总工程的材料并显示
        /// </summary>
        public void InitData()
        {
            _form.RefreshData();
            // The listener and the rebind run only when a listener has been set.
            if (ClItemListChangedAction != null)
            {
                ClItemListChangedAction();
                UpdateDataSource();
            }
        }

        /// <summary>
        /// 按汇总项现在的值重新显示材料树
        /// </summary>
        public void ResetAllRecordStructs()
        {
            _form.RefreshBands();
        }

        /// <summary>
        /// 导出材料汇总表：选定的 Excel 文件（.xlsx）中写入材料树
        /// </summary>
        public void ExportExcel()
        {
            using (var dialog = new SaveFileDialog { Filter = "Excel 文件(*.xlsx)|*.xlsx", FileName = "材料汇总.xlsx" })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                    ExportExcel(dialog.FileName);
            }
        }

        /// <summary>
        /// 把材料树（表头与每一行）写入 Excel 文件 filePath
        /// </summary>
        public void ExportExcel(string filePath)
        {
            _form.OperatingTreeList.ExportToXlsx(filePath);
        }

        /// <summary>
        /// 按汇总项（ListItem）现在的值重新绑定材料树
        /// </summary>
        public void UpdateDataSource()
        {
            _form.RefreshBands();
        }

        // 命令经 MapHLInfo 改动之前的消耗量备忘，每条一次（撤销时写回）
        private readonly Dictionary<HLItem, IMemento> _lineMementos = new Dictionary<HLItem, IMemento>();

        private IEnumerable<HLItem> VisitLines()
        {
            foreach (var line in HLItems)
            {
                // The memento is taken before the line is yielded, so it holds the line's value
                // from before the caller's action.
                if (!_lineMementos.ContainsKey(line))
                    _lineMementos[line] = line.CreateMemento();
                yield return line;
            }
        }

        /// <summary>
        /// 对每条汇总的消耗量执行 action（改动前记下其备忘）
        /// </summary>
        public void MapHLInfo(Action<HLItem> action)
        {
            // ToList runs the whole walk first, so every line's memento exists before any action
            // runs.
            foreach (var line in VisitLines().ToList())
                action(line);
        }

        /// <summary>
        /// 对每条汇总的消耗量执行 action；参数为一对：[0] 汇总所按的消耗量记录, [1] 工程中的消耗量（本页两者为同一条）
        /// </summary>
        public void MapHLInfo(Action<HLItem[]> action)
        {
            // Both slots hold the same line here.
            foreach (var line in VisitLines().ToList())
                action(new[] { line, line });
        }

        /// <summary>
        /// 取出（并清空）MapHLInfo 记下的消耗量备忘
        /// </summary>
        public List<IMemento> TakeLineMementos()
        {
            // Clearing lets the next command start recording afresh; mementos that are not taken
            // stay and go to whichever command takes them next.
            var result = _lineMementos.Values.ToList();
            _lineMementos.Clear();
            return result;
        }

        /// <summary>
        /// 市场价调整的对话框开着或已确定（取消时清除）
        /// </summary>
        public bool adjustScj { get; set; }

        /// <summary>
        /// 材料类别的模板：汇总项的类别（LB）与已设的材料类别（CLLB）
        /// </summary>
        public List<ConfigValue_t> GetCLLbTemplate()
        {
            return new List<ConfigValue_t>
            {
                new ConfigValue_t(ListItem.Select(p => p.LB).Where(p => !string.IsNullOrWhiteSpace(p))),
                new ConfigValue_t(ListItem.Select(p => p.CLLB).Where(p => !string.IsNullOrWhiteSpace(p)))
            };
        }

        /// <summary>
        /// 选中的结点所示的汇总项
        /// </summary>
        public List<ClHzItem> GetSelects(IEnumerable<DevExpress.XtraTreeList.Nodes.TreeListNode> nodes)
        {
            // Nodes whose Tag is not a ClHzItem are dropped.
            return nodes.Select(p => p.Tag as ClHzItem).Where(p => p != null).ToList();
        }

        /// <summary>
        /// 自定义查询的条件：汇总项的编码或名称所含的文本；空为不过滤
        /// </summary>
        public string FilterExpression { get; set; } = string.Empty;

        /// <summary>
        /// 自定义查询：用户输入条件（ClhzFilterWindow），确定后只显示编码或名称含其文本的汇总项；
        /// 输入为空时先调用 clear 再显示全部，否则显示之后调用 apply；取消时不变
        /// </summary>
        public void SetFilter(GridControlSource source, Action clear, Action apply)
        {
            using (var window = new ClhzFilterWindow(FilterExpression))
            {
                // Cancel leaves the filter text and the visibility unchanged.
                if (window.ShowDialog() != DialogResult.OK)
                    return;
                string text = window.FilterExpression;
                if (string.IsNullOrEmpty(text))
                {
                    // Empty input shows every item again; FilterExpression keeps its previous text
                    // in this case.
                    if (clear != null)
                        clear();
                    ListItem.ForEach(p => p.Visible = true);
                    UpdateDataSource();
                    return;
                }
                FilterExpression = text;
                // Matching is an ordinal, case-sensitive substring test on BH or MC, with null
                // treated as empty. For example, text "abc" shows an MC of "abcd" but not "ABC".
                ListItem.ForEach(p => p.Visible = (p.BH ?? string.Empty).Contains(text) || (p.MC ?? string.Empty).Contains(text));
                UpdateDataSource();
                if (apply != null)
                    apply();
            }
        }

        /// <summary>
        /// 批量选择所按的金额占比（%）的文本；设定时金额（数量 × 单价）占全部的比例不小于它的汇总项选中（选中），其余不选
        /// </summary>
        public string AdjustClp
        {
            get { return _adjustClp; }
            set
            {
                _adjustClp = value;
                double clp;
                // Text that does not parse is stored but leaves the selection as it was; parsing
                // uses the current culture.
                if (!double.TryParse(value, out clp))
                    return;
                double total = ListItem.Sum(p => p.SL * p.DJ);
                // Example: with a total of 1000, an item with SL 2 and DJ 50 gives 100 * 100 /
                // 1000 = 10, so it is selected when the text is 10 or less. With a total of 0 or
                // less, no item is selected.
                ListItem.ForEach(p => p.选中 = total > 0 && p.SL * p.DJ * 100 / total >= clp);
            }
        }
        private string _adjustClp;

        /// <summary> 批量选择可否导出临时编号 </summary>
        public bool EnableExportTempID { get; set; }

        /// <summary> 查找的条件：汇总项满足其一即显示；null 为不过滤 </summary>
        public Func<ClHzItem, bool>[] CLFilterCriteria { get; set; }

        /// <summary> 汇总项重新汇总之后再做的（如再按查找的条件过滤） </summary>
        public Action ClItemListChangedAction { get; set; }

        public void SetClItemListChangedAction(Action action)
        {
            ClItemListChangedAction = action;
        }

        /// <summary>
        /// 查找：用户在搜索框中输入文本（ClhzSearchWindow），确定后以搜索框调用 search，再按汇总项现在的显示重新绑定材料树
        /// </summary>
        public void RefernceSearch(IWin32Window owner, EventHandler search)
        {
            using (var window = new ClhzSearchWindow())
            {
                if (window.ShowDialog(owner) != DialogResult.OK)
                    return;
                search(window.Search, EventArgs.Empty);
                UpdateDataSource();
            }
        }

        /// <summary>
        /// 材料树中选中的汇总项，按表格视图的方式读写
        /// </summary>
        public ClhzRowsView gridView1
        {
            // Each read gives a new view, and that view reads the tree's selection again on every
            // call.
            get { return new ClhzRowsView(() => _form.OperatingTreeList.Selection.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>().Select(p => p.Tag as ClHzItem).Where(p => p != null).ToList()); }
        }

        /// <summary> 材料树的查找选项 </summary>
        public DevExpress.XtraTreeList.TreeListOptionsFind OptionsFind
        {
            get { return _form.OperatingTreeList.OptionsFind; }
        }

        /// <summary> 过滤（只显示取用的材料）是否打开 </summary>
        public bool isFirstOpenBQCL { get; set; }

        private DevExpress.XtraGrid.GridControl _grid3;

        /// <summary>
        /// 页面汇总项的表格视图，带取用列（GWLB）；其列的过滤由 IsOpenReplaceCL 用到材料树
        /// </summary>
        public DevExpress.XtraGrid.Views.Grid.GridView gridView3
        {
            get
            {
                // The grid and its single GWLB column are created once; DataSource is reset to the
                // current ListItem on every read.
                if (_grid3 == null)
                {
                    _grid3 = new DevExpress.XtraGrid.GridControl();
                    var view = new DevExpress.XtraGrid.Views.Grid.GridView();
                    _grid3.MainView = view;
                    view.Columns.Add(new DevExpress.XtraGrid.Columns.GridColumn { Name = "colGWLB", FieldName = "GWLB", Caption = "取用", Visible = true });
                }
                _grid3.DataSource = ListItem;
                return (DevExpress.XtraGrid.Views.Grid.GridView)_grid3.MainView;
            }
        }

        /// <summary>
        /// 设为 true 时材料树只显示表格视图（gridView3）按其列的过滤留下的汇总项
        /// </summary>
        public bool IsOpenReplaceCL
        {
            get { return _isOpenReplaceCL; }
            set
            {
                _isOpenReplaceCL = value;
                // Setting false only stores the flag; item visibility stays as it is.
                if (!value)
                    return;
                var view = gridView3;
                // RefreshData makes the view apply its filter before its rows are read; items not
                // among those rows are hidden.
                view.RefreshData();
                var shown = Enumerable.Range(0, view.RowCount).Select(i => view.GetRow(i)).ToList();
                ListItem.ForEach(p => p.Visible = shown.Contains(p));
                UpdateDataSource();
            }
        }
        private bool _isOpenReplaceCL;

        /// <summary>
        /// 与 item 同名（MC）、同单位、不带品牌（PPJ 为空）的另一个汇总项（替换品牌价所取的价格）；没有时为 null
        /// </summary>
        public ClHzItem GetClhzByMC(ClHzItem item, IDocumentWorkspace workspace)
        {
            // The item itself is skipped, and the first match in list order wins.
            return ListItem.FirstOrDefault(p => p != item && p.MC == item.MC && p.LikeUnit(item.DW) && string.IsNullOrEmpty(p.PPJ));
        }

        /// <summary>
        /// 汇总项 item 所汇总的第一条消耗量；没有时为 null
        /// </summary>
        public HLItem FindHLItem(ClHzItem item, IDocumentWorkspace workspace)
        {
            // A null item gives null.
            return item == null ? null : item.hlItems.FirstOrDefault();
        }

        /// <summary>
        /// 汇总了消耗量 line 的汇总项；没有时为 null
        /// </summary>
        public ClHzItem FindClItem(ClItem line, IDocumentWorkspace workspace)
        {
            // The first item in list order whose hlItems hold the line wins.
            return ListItem.FirstOrDefault(p => p.hlItems.Contains(line as HLItem));
        }

        /// <summary>
        /// 同 MapHLInfo：对每条汇总的消耗量执行 action，参数为 [0] 汇总所按的消耗量记录, [1] 工程中的消耗量
        /// </summary>
        public void MapClInfo(Action<HLItem[]> action)
        {
            MapHLInfo(action);
        }
        /// <summary>
        /// 汇总项：selectedOnly 时为材料树中选中的行（没有选中时为全部），否则为全部
        /// </summary>
        public IEnumerable<ClHzItem> GetClhzs(bool selectedOnly)
        {
            if (selectedOnly)
            {
                // An empty selection falls back to all items; both paths return a new list.
                var selects = GetSelects(_form.OperatingTreeList.Selection.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>());
                if (selects.Count > 0)
                    return selects;
            }
            return ListItem.ToList();
        }

        /// <summary>
        /// 汇总的消耗量中满足 predicate 的（改动前记下其备忘，撤销时写回）
        /// </summary>
        public IEnumerable<ClItem> FilterItems(Func<ClItem, bool> predicate)
        {
            // ToList forces the whole walk, so every line gets a memento, not only the ones that
            // match.
            return VisitLines().Cast<ClItem>().Where(predicate).ToList();
        }

        /// <summary>
        /// 汇总的消耗量中满足 predicate 的
        /// </summary>
        public IEnumerable<HLItem> FilterBqs(Func<HLItem, bool> predicate)
        {
            // No mementos are taken here, and the result is evaluated lazily over the list that
            // HLItems built at the call.
            return HLItems.Where(predicate);
        }
    }
}
