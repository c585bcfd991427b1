/*
 * Base class for commands on the 工作特征 view. Everything goes through View, exposed as Doc and
 * GetLastView(), and through its TreeList. Commands usually call CheckTreeList first, then read
 * the selection and focused row through GetSelectObj, SelectItem or IsTzxxNode. Other helpers
 * handle text replacement, focus, copy sources and the features' show state. Changing the show
 * state returns a ShownMemento that undoes and redoes by swapping recorded values.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.WorkFeatures.Forms;
using RaldaZa.QD2013;
using RaldaZa.UIControl;


namespace RaldaZa.QD2013.工作特征.Actions
{
    public abstract class WorkFeaturesViewAction : DocumentViewExpansionAction<WorkFeaturesFrm>
    {
        /// <summary>
        /// 特征列的字段名
        /// </summary>
        private const string plFieldName = "MC";

        /// <summary>
        /// 操作的工作特征视图（同 GetLastView()）
        /// </summary>
        public WorkFeaturesFrm Doc
        {
            // Returns the same object as GetLastView(), which returns View.
            get { return GetLastView(); }
        }

        /// <summary>
        /// 最近操作的工作特征视图: the view this command works on
        /// </summary>
        public WorkFeaturesFrm GetLastView()
        {
            return this.View;
        }

        public cxTreeList OperatingTreeList
        {
            get
            {
                // Reads View.TreeList on each access, so a null View throws here.
                return GetLastView().TreeList;
            }
        }
        /// <summary>
        /// 获取选择项目特征
        /// </summary>
        public bool GetSelectObj(out TreeListNode node, out GcKeyValueList<XmTzItem> list, out XmTzItem selectItem)
        {
            node = null;
            list = null;
            selectItem = null;
            // Returns false on an empty selection, with all three outputs null. Also returns false
            // when the first selected row's XMBH cell holds no XmItem; in that case only node is
            // set.
            if (OperatingTreeList.Selection == null || OperatingTreeList.Selection.Length == 0)
            {
                return false;
            }
            node = OperatingTreeList.Selection[0];//当前选择节点
            XmItem xmItem = node.GetValue("XMBH") as XmItem;//当前选择项目
            if (xmItem == null)
            {
                return false;
            }
            // The list comes from Doc.GetTzxx on the first selected row, while selectItem is the
            // focused row's feature, which can be a different row.
            list = Doc.GetTzxx(node);//项目特征集合
            selectItem = OperatingTreeList.FocusedNode.Tag as XmTzItem;//选择项目特征
            return true;
        }
        /// <summary>
        /// 当前选择项目
        /// </summary>
        public XmTzItem SelectItem
        {
            get
            {
                // Null when the focused row is not a feature row.
                return OperatingTreeList.FocusedNode.Tag as XmTzItem;
            }
        }
        /// <summary>
        /// 是否是特征节点（Tag 为 XmTzItem）
        /// </summary>
        public bool IsTzxxNode(TreeListNode node)
        {
            return node != null && node.Tag is XmTzItem;
        }

        /// <summary>
        /// 替换特征的描述（MC）和值（Value）中的 find 为 replace（全字匹配时只替换与 find 完全相同的文字），
        /// 并把结果写回节点
        /// </summary>
        public void SetReplaceHandle(TreeListNode node, XmTzItem item, string find, string replace, ReplaceType replaceType)
        {
            // MC and Value get the same find and replace, and both results are also written to the
            // row's MC and Value cells.
            item.MC = ReplaceText(item.MC, find, replace, replaceType);
            item.Value = ReplaceText(item.Value, find, replace, replaceType);
            node.SetValue("MC", item.MC);
            node.SetValue("Value", item.Value);
        }

        private static string ReplaceText(string text, string find, string replace, ReplaceType replaceType)
        {
            // Null or empty text comes back unchanged.
            if (string.IsNullOrEmpty(text))
                return text;
            // Whole match replaces only text exactly equal to find; otherwise every occurrence is
            // replaced, and a null replace removes them. For example, with "C30墙", find "C30" and
            // replace "C35": whole match keeps the text as is, while the other mode gives "C35墙".
            if (replaceType == ReplaceType.全字匹配)
                return text == find ? replace : text;
            return text.Replace(find, replace ?? string.Empty);
        }

        /// <summary>
        /// 检测
        /// </summary>
        public  void CheckTreeList()
        {
            // Throws KeyNotFoundException when there is no tree or nothing is selected, so callers
            // can index Selection[0] afterwards.
            if (OperatingTreeList == null)
            {
                throw new KeyNotFoundException("得到操作树列表错误，命令执行失败！");
            }
            if (OperatingTreeList.Selection.Length <= 0)
            {
                throw new KeyNotFoundException("请选择要操作的项目才进行要进行的工作！");
            }
        }
   
        /// <summary>
        /// 得到一个节点，使它获得焦点
        /// </summary>
        public void FocuseThisNode(TreeListNode node)
        {
            // A null node leaves the focus where it is.
            if (node != null)
            {
                OperatingTreeList.SetFocusedNode(node);
            }
        }
        /// <summary>
        /// 设置特征列为焦点
        /// </summary>
        public void FocuseThisList()
        {
            if (OperatingTreeList != null)
            {
                // plFieldName "MC" names the feature column.
                OperatingTreeList.FocusedColumn = OperatingTreeList.GetBandedTreeListNodeColumn(plFieldName);
            }
        }

        /// <summary>
        /// 本地复制：记下复制的行（xmItem 为空时为整组），供粘贴读取
        /// </summary>
        public void Menu_CopyAction_ForLocal(TreeListNode selectedNode, XmItem xmItem, TreeListNode node)
        {
            // With xmItem null, the node argument is stored; otherwise selectedNode is stored.
            Doc.CopyNode = xmItem == null ? node : selectedNode;
        }

        /// <summary>
        /// 复制给其它清单：同本地复制，视图转到其它清单后粘贴
        /// </summary>
        public void Menu_CopyAction_ForOther(TreeListNode selectedNode, XmItem xmItem, TreeListNode node)
        {
            Menu_CopyAction_ForLocal(selectedNode, xmItem, node);
        }

        /// <summary>
        /// 复制的工程量 gcl 不超过目标项目的工程量时为目标的工程量文字，超过（或没有目标）时为空串
        /// </summary>
        public string CheckCopyCanUse(cxTreeList treeList, decimal gcl, XmItem xmItem, TreeListNode node)
        {
            // For example, gcl 5 with SL 10 gives "10", while gcl 12, or a null item, gives "".
            if (xmItem == null || gcl > (decimal)xmItem.SL)
                return string.Empty;
            return xmItem.SL.ToString();
        }

        /// <summary> 项目特征内容移入特征 tz 的文字：项目的特征内容 </summary>
        public string GetTzValue(XmItem xm, XmTzItem tz)
        {
            // A null ContentFeatrues gives an empty string.
            return xm.ContentFeatrues ?? string.Empty;
        }

        /// <summary> 工作特征页按项目现在的特征重新显示 </summary>
        public void ShowFeaturesTree()
        {
            if (this.View != null)
                this.View.RefreshData();
        }

        /// <summary> 记下命令的错误 </summary>
        public void WriteLog(string text)
        {
            System.Diagnostics.Trace.WriteLine(text);
        }

        /// <summary> 剪贴板：工作特征页复制的行 </summary>
        public object Clipboard
        {
            get { return this.View == null ? null : this.View.CopyNode; }
        }

        /// <summary> 命令所在的主窗口 </summary>
        public WorkFeaturesMainForm MainForm
        {
            // Each read creates a new WorkFeaturesMainForm around View.
            get { return new WorkFeaturesMainForm(this.View); }
        }

        /// <summary> 后台事件的发布 </summary>
        protected readonly WorkFeaturesEventAggregator eventAggregator = new WorkFeaturesEventAggregator();

        /// <summary> 项目特征显示方式改前的值（显示设置还原为它）；默认全部显示 </summary>
        public XmTzShowType? OldValueShowxmtz { get; set; } = XmTzShowType.全部显示;

        /// <summary> 不论显示与否，都显示特征的描述提示 </summary>
        protected bool alwaysShowTzWithDescribe;

        /// <summary> 一组特征的各条显示（show 为真）或不显示；返回还原各条原显示状态的记录 </summary>
        public IHistoryMemento SetXmtz(XmTz xmtz, bool show)
        {
            // A null xmtz or a null item list changes nothing and returns null.
            if (xmtz == null || xmtz.XmTzItems == null)
                return null;
            // The old Shown values are captured before any change. Each item must appear once,
            // because ToDictionary throws on a repeated key.
            var shown = xmtz.XmTzItems.ToDictionary(item => item, item => item.Shown);
            foreach (XmTzItem item in xmtz.XmTzItems)
                item.Shown = show;
            // For example, with A shown, B hidden and show false: both end up hidden, and the
            // memento holds {A: true, B: false}.
            return new ShownMemento(shown);
        }

        private class ShownMemento : HistoryMemento
        {
            private readonly Dictionary<XmTzItem, bool> _shown;

            public ShownMemento(Dictionary<XmTzItem, bool> shown)
                : base(string.Empty)
            {
                _shown = shown;
            }

            protected override IHistoryMemento OnUndo()
            {
                // The current values are taken before restoring and returned as the next memento,
                // so undo and redo keep swapping. Undoing the example above shows A again and
                // returns {A: false, B: false}.
                var redo = _shown.ToDictionary(p => p.Key, p => p.Key.Shown);
                foreach (var pair in _shown)
                    pair.Key.Shown = pair.Value;
                return new ShownMemento(redo);
            }

            /// <summary>
            /// There is no element to focus for a show-state change.
            /// </summary>
            public override void FocusToElement(System.Action<object> focusAction)
            {
            }
        }
    }
}
