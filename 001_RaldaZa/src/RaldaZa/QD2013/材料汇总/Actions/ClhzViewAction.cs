/*
 * Gives every material summary command shared access to the view's tree list, its selection and
 * its document, plus helpers that filter rows, move focus and change the auxiliary content
 * (HLItem) under summary rows. The menu title table is static, so every command instance and type
 * shares it, keyed by command name under a lock. UpdateHlValue saves each child's memento before
 * changing it and pushes an undo command onto the document history; the other Update helpers
 * change values without recording history. clearSelectionAfterUpdateDataSource fills an undo
 * record from the current data model, then rebinds the model and clears the selection.
 */
using RaldaZa.UIControl;
using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;
using System.Collections;

namespace RaldaZa.QD2013.材料汇总.Actions
{
    /// <summary>
    /// 材料汇总窗体中的与 "视图" 相关的功能
    /// 与数据操作无关
    /// </summary>
    public abstract class ClhzViewAction : DocumentViewExpansionAction<MaterialSummaryForm>
    {
        /// <summary>
        /// 当前操作的cxtree
        /// </summary>
        public cxTreeList OperatingTreeList
        {
            get
            {
                // The material tree of the view this command works on, read on every access.
                return this.View.OperatingTreeList;
            }
        }


        /// <summary>
        /// Always an empty string; these commands supply no tooltip text.
        /// </summary>
        public string MenuToolTipText
        {
            get { return ""; }
        }

        /// <summary>
        /// 命令的名称（其 Cmd 名），用作历史记录的名称
        /// </summary>
        public string Text
        {
            get { return this.CmdName; }
        }

        /// <summary>
        /// One table for the whole process, not per command. A null CmdName is stored under the
        /// empty string, so all such commands share a single entry.
        /// </summary>
        private static readonly Dictionary<string, string> _menuTitles = new Dictionary<string, string>();

        /// <summary>
        /// 记下本命令菜单项的文字（如“过滤”“取消过滤”），GetMenuTitle 按命令名读取
        /// </summary>
        public void SetFilterMenuTitle(string title)
        {
            // Commands may run on different threads, so both the writer and GetMenuTitle lock on
            // the dictionary itself.
            lock (_menuTitles)
                _menuTitles[this.CmdName ?? string.Empty] = title;
        }

        /// <summary>
        /// 命令菜单项记下的文字；没有记下时为 null
        /// </summary>
        public static string GetMenuTitle(string cmdName)
        {
            string title;
            // A name that was never set gives null rather than an exception.
            lock (_menuTitles)
                return _menuTitles.TryGetValue(cmdName ?? string.Empty, out title) ? title : null;
        }

        /// <summary>
        /// 材料树中选中的节点
        /// </summary>
        public List<DevExpress.XtraTreeList.Nodes.TreeListNode> CurrentNodes
        {
            // ToList copies the selection, so later selection changes don't alter a list already
            // returned.
            get { return OperatingTreeList.Selection.ToList(); }
        }

        /// <summary>
        /// 汇总项的信息价（Xxj）
        /// </summary>
        protected double GetInfoPirceByZp(ClHzItem item)
        {
            return item.Xxj;
        }

        /// <summary>
        /// 汇总项的市场价（Jg），没有另给来源价格（Source）时用作来源价格
        /// </summary>
        protected double GetSourcePirceByZp(ClHzItem item)
        {
            return item.Jg;
        }

        /// <summary>
        /// 视图所在的工作区
        /// </summary>
        protected IDocumentWorkspace ws
        {
            // Returns null instead of failing when the command has no view yet.
            get { return this.View == null ? null : this.View.Workspace; }
        }

        /// <summary>
        /// 获取选择的 明细
        /// </summary>
        public ClHzItem SelectItem
        {
            get
            {
                // Null when nothing is selected or when the selected element is not a ClHzItem.
                return OperatingTreeList.SelectElement as ClHzItem;
            }
        }

        /// <summary>
        /// Builds a new list on each access, keeping only selected elements whose ElementType is
        /// EleType.ClHz; the list is empty when none match.
        /// </summary>
        public ClHzItemList SelectItems
        {
            get
            {
                ClHzItemList result = new ClHzItemList();
                foreach (var item in OperatingTreeList.GetSelection())
                {
                    if (item.ElementType == EleType.ClHz)
                        result.Add(item as ClHzItem);
                }
                return result;
            }
        }

        /// <summary>
        /// 获取选择列表
        /// </summary>
        public IEnumerable<ClHzItem> ClHzList
        {
            get
            {
                var selects = OperatingTreeList.GetNodes();
                // Every node must be a ClHzItem. Cast is deferred, so a node of another type
                // throws only when the caller enumerates.
                return selects.Cast<ClHzItem>();
            }
        }

        public Model.Document document
        {
            get
            {
                // The document of the workspace of the view this command works on.
                return this.View.GetWorkspace().Document;
            }
        }

        /// <summary>
        /// 获取选择列表
        /// </summary>
        public List<ClHzItem> SelectedList
        {
            get
            {
                List<ClHzItem> result = new List<ClHzItem>();

                var selects = OperatingTreeList.GetSelection();

                // Unlike ClHzList, AddRange enumerates at once, so a selected element that is not
                // a ClHzItem throws inside this getter.
                result.AddRange(selects.Cast<ClHzItem>());

                return result;
            }
        }

        /// <summary>
        /// 材料汇总主窗体 函数过滤数据
        /// </summary>
        /// <param name="func">要过滤的条件</param>
        public void BandFilterData(Func<Element, bool> func)
        {
            // Wraps the predicate in a DelegateElementListFilterFunc and lets the document's
            // current form apply it to this tree.
            document.CurrentFuatileBaseForm.BandFilterData(OperatingTreeList, new DelegateElementListFilterFunc(func));
        }

        /// <summary>
        /// 检查 treelist 选择项中偶数行是否被选中
        /// </summary>
        public void CheckTreeList()
        {
            OperatingTreeList.CheckTreeList();
        }

        /// <summary>
        /// 移动焦点到指定的结点上，并选择该结点，用于定位
        /// </summary>
        /// <param name="node"></param>
        public void FocuseThisNode(DevExpress.XtraTreeList.Nodes.TreeListNode node)
        {
            // Sets the focused node and row first, then replaces the whole selection, so
            // afterwards only this node is selected.
            OperatingTreeList.FocusedNode = node;
            OperatingTreeList.SetFocusedRow(node);
            OperatingTreeList.Selection.Clear();
            OperatingTreeList.Selection.Add(node);
        }

        /// <summary>
        /// 修改汇总明细项的辅料含量
        /// </summary>
        /// <param name="item"></param>
        /// <param name="doFunc"></param>
        public bool UpdateHlValue(ClHzItem item, Func<HLItem, bool> doFunc)
        {
            // A null item returns false without recording any history.
            if (item == null)
                return false;

            // childs and mementos are parallel lists: mementos[i] holds childs[i]'s state from
            // before doFunc ran. The undo delegate pairs them again through IndexOf.
            List<HLItem> childs = new List<HLItem>();
            List<IMemento> mementos = new List<IMemento>();
            bool result = false;

            for (int i = 0; i < item.ChildAssemblyItems.Count; i++)
            {
                // Every child must be an HLItem; any other type gives null here and CreateMemento
                // then throws.
                HLItem hlItem = item.ChildAssemblyItems[i] as HLItem;
                childs.Add(hlItem);
                // The memento is taken before doFunc, so undo restores the value from before the
                // change.
                mementos.Add(hlItem.CreateMemento());
                // result is true if doFunc reports a change for any child. With three children
                // where only the second returns true, only that node is refreshed and true is
                // returned, but all three get mementos.
                if (doFunc(hlItem))
                {
                    OperatingTreeList.refreshNode(hlItem);
                    result = true;
                }
            }
            NodeValueChangeEventArgs changArgs = new NodeValueChangeEventArgs();
            changArgs.ChangeNodes.AddRange(childs);
            EditorListBand band = OperatingTreeList.GetElementBand(item);
            changArgs.ChangeValue = mementos;

            // Added even when no child changed. Undo rolls every child back to its saved memento
            // and then refreshes the bands of the document's current form.
            OperatingTreeList.ActionDocument.History.AddCommand(new RaldaZa.QD2013.Actions.HistoryCommands.CommandHistory(OperatingTreeList.ActionDocument, "修改辅材含量", delegate(IDocumentWorkspace work, IHistoryMemento memento)
            {
                Document atdoc = work.Document;
                foreach (HLItem hlItem in childs)
                {
                    hlItem.roolback(changArgs.ChangeValue[childs.IndexOf(hlItem)] as IMemento);
                }
                atdoc.CurrentFuatileBaseForm.RefreshBands();
            }));
            // Runs only after the history command is registered. The band's after-set hook is
            // called for the summary item on its working field.
            band.DoAfterSeValue(item, band.WorkFieldName);

            return result;
        }

        /// <summary>
        /// 修改汇总明细项下明细项的辅料含量
        /// 当明细没有展开时先展开所有明细这样明细的记忆
        /// 才不会被清除，主要用于撤销
        /// </summary>
        /// <param name="item"></param>
        /// <param name="doFunc"></param>
        public bool UpdateClHlValue(ClHzItem item, Func<HLItem, bool> doFunc)
        {
            OperatingTreeList.ExpandAll();
            List<ClItem> clItems = new List<ClItem>();
            bool result = false;

            foreach (var assembly in item.ChildAssemblyItems)
            {
                // Every child is cast to XmItem for the Visible check, so each must be an XmItem;
                // hidden children are skipped before the ClItem test.
                if (!(assembly as XmItem).Visible) continue;
                var clItem = assembly as ClItem;
                if (clItem == null) continue;
                clItems.Add(clItem);

                // The foreach casts explicitly, so every child of a ClItem must be an HLItem.
                foreach (HLItem hlItem in clItem.ChildAssemblyItems)
                {
                    // No mementos or history command are created here, unlike UpdateHlValue;
                    // result is true if any doFunc call returned true.
                    if (doFunc(hlItem))
                    {
                        OperatingTreeList.refreshNode(hlItem);
                        result = true;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 修改汇总选择项下明细项的辅料含量
        /// 当明细没有展开时先展开所有明细这样明细的记忆
        /// 才不会被清除，主要用于撤销
        /// </summary>
        /// <param name="items"></param>
        /// <param name="doFunc"></param>
        public bool UpdateHlsValue(IEnumerable<ClItem> items, Func<HLItem, ClItem, bool> doFunc)
        {
            OperatingTreeList.ExpandAll();
            List<ClItem> clItems = new List<ClItem>();
            bool result = false;

            foreach (var clItem in items)
            {
                // Only visible items are processed. doFunc also receives the owning ClItem, so the
                // caller can base its decision on the parent.
                if (!clItem.Visible) continue;

                foreach (HLItem hlItem in clItem.ChildAssemblyItems)
                {
                    if (doFunc(hlItem, clItem))
                    {
                        OperatingTreeList.refreshNode(hlItem);
                        result = true;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 对指定的汇总项下的明细进行过滤
        /// </summary>
        /// <param name="item"></param>
        public void BcBm(ClHzItem item)
        {

            List<ClItem> childs = new List<ClItem>();
            foreach (var detail in item.ChildAssemblyItems)
            {
                // Only visible ClItem children count; hidden rows and other types are skipped.
                if (!detail.Visible) continue;
                ClItem clItem = detail as ClItem;
                if (clItem == null) continue;
                childs.Add(clItem);
            }
            // With no visible detail rows the document call is skipped entirely.
            if (childs.Count == 0)
            {
                return;
            }

            

            this.document.CxBiaoBeiging(childs, Model.工序工料明细类型.类型4);
        }

        /// <summary>
        /// 更新汇总项材料的市场单价 到辅材含量
        /// </summary>
        public void UpdateHlShdj()
        {
            List<ClItem> childs = new List<ClItem>();
            // Gathers the visible ClItem details of every selected summary row into one list, so
            // the document loads prices in a single call.
            foreach (var item in SelectItems)
            {
                foreach (var detail in item.ChildAssemblyItems)
                {
                    if (!detail.Visible) continue;
                    ClItem clItem = detail as ClItem;
                    if (clItem == null) continue;
                    childs.Add(clItem);
                }
            }
            if (childs.Count == 0)
                return;

            this.document.CxLoadClhzHlShdj(childs);
        }

        /// <summary>
        /// 设置行过滤
        /// </summary>
        /// <param name="rightFilter"></param>
        public void SetRightFilter(string rightFilter)
        {
            // BeginUpdate/EndUpdate wrap the steps so the grid redraws once. The ClhzName column
            // and row 0 are focused before the filter string is applied.
            OperatingTreeList.BeginUpdate();
            OperatingTreeList.BandedGridView.FocusedColumn = OperatingTreeList.Columns["ClhzName"];
            OperatingTreeList.BandedGridView.FocusedRowHandle = 0;
            OperatingTreeList.BandedGridView.ActiveFilterString = rightFilter;
            OperatingTreeList.EndUpdate();
        }

        /// <summary>
        /// 数据改动之后：撤销记录取得页面的数据、工作区、命令名与改动前的消耗量备忘，材料树按现在的值重新绑定，
        /// 选择清空
        /// </summary>
        protected void clearSelectionAfterUpdateDataSource(IHistoryMemento history, IDocumentWorkspace workspace)
        {
            // Null when the workspace data is not a ClhzDataModel; the record then gets a null
            // model, no line mementos are taken and no rebinding happens.
            ClhzDataModel model = workspace.CurrentData as ClhzDataModel;
            var record = history as memento.AfterMovePackageColumnMemento;
            // History of another type skips filling the record, but the data source is still
            // rebound below.
            if (record != null)
            {
                record.Model = model;
                record.Workspace = workspace;
                record.Text = this.CmdName;
                if (model != null)
                    record.LineMementos.AddRange(model.TakeLineMementos());
            }
            if (model != null)
                model.UpdateDataSource();
            // OperatingTreeList reads View, so the selection is cleared only when a view exists.
            if (this.View != null)
                OperatingTreeList.Selection.Clear();
        }

        /// <summary>
        /// 材料树中焦点所在的节点；没有时为 null
        /// </summary>
        public DevExpress.XtraTreeList.Nodes.TreeListNode CurrentNode
        {
            get { return OperatingTreeList.FocusedNode; }
        }

        /// <summary> 工程量清单目录（各单位工程的材料表）；本程序的工程不另存这样的目录，为 null </summary>
        protected ClhzUnitCatalog currentGCC
        {
            // Always null.
            get { return null; }
        }

        /// <summary> 各单位工程的材料表，按单位编号；本程序的工程不另存，为空 </summary>
        protected Dictionary<string, ClhzUnitBill> curDwgcMap { get; } = new Dictionary<string, ClhzUnitBill>();
    }
}
