using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;

namespace RaldaZa.UIControl
{
    /// <summary>
    /// The element-list side of the tree: the selected elements, the workspace whose document it
    /// shows (ActionDocument) and the band hook that runs after a value is set.
    /// </summary>
    public partial class cxTreeList
    {
        private cxTreeListGridView _bandedGridView;

        /// <summary> The business object of the focused row. </summary>
        public object SelectElement
        {
            get { return GetFocusedRow(); }
        }

        /// <summary> The elements of the selected rows, in selection order. </summary>
        public IEnumerable<Element> GetSelection()
        {
            var result = new List<Element>();
            foreach (TreeListNode node in Selection)
            {
                var element = GetDataItem(node) as Element;
                if (element != null)
                    result.Add(element);
            }
            return result;
        }

        /// <summary>
        /// Checks that rows are selected; throws when none is, so a calling command stops here.
        /// </summary>
        public void CheckTreeList()
        {
            if (Selection.Count <= 0)
                throw new KeyNotFoundException("请选择要操作的项目才进行要进行的工作！");
        }

        /// <summary> Moves the focus to node. </summary>
        public void SetFocusedRow(TreeListNode node)
        {
            FocusedNode = node;
        }

        /// <summary> The workspace whose document the tree shows (set by its view). </summary>
        public DocumentWorkspace ActionDocument { get; set; }

        /// <summary> The band helper's after-set hook (element, field name), set by the view. </summary>
        public Action<object, string> AfterSetValue { get; set; }

        /// <summary> The band of a row: the focused column's field and the after-set hook. </summary>
        public EditorListBand GetElementBand(object busObj)
        {
            return new EditorListBand(FocusedColumn == null ? null : FocusedColumn.FieldName, AfterSetValue);
        }

        /// <summary>
        /// A change of values made through the tree: the changed rows are redrawn and the document of
        /// ActionDocument is marked modified; ValueChanged is raised with the items, the changed
        /// elements, the code and the description of the change.
        /// </summary>
        public void DoValueChanged(IEnumerable<Element> items, IEnumerable<Element> changed, string code, string text)
        {
            foreach (var element in changed)
                refreshNode(element);
            if (ActionDocument != null && ActionDocument.Document != null)
                ActionDocument.Document.IsModified = true;
            if (ValueChanged != null)
                ValueChanged(items, changed, code, text);
        }

        /// <summary> Raised by DoValueChanged. </summary>
        public event Action<IEnumerable<Element>, IEnumerable<Element>, string, string> ValueChanged;

        /// <summary> The tree seen as a grid view (focused column, focused row, filter). </summary>
        public cxTreeListGridView BandedGridView
        {
            get { return _bandedGridView ?? (_bandedGridView = new cxTreeListGridView(this)); }
        }
    }

    /// <summary>
    /// The band of a row: WorkFieldName is the field being worked on; DoAfterSeValue runs the tree's
    /// after-set hook.
    /// </summary>
    public class EditorListBand
    {
        private readonly Action<object, string> _afterSetValue;

        public EditorListBand(string workFieldName, Action<object, string> afterSetValue)
        {
            WorkFieldName = workFieldName;
            _afterSetValue = afterSetValue;
        }

        public string WorkFieldName { get; private set; }

        public void DoAfterSeValue(object element, string fieldName)
        {
            if (_afterSetValue != null)
                _afterSetValue(element, fieldName);
        }
    }

    /// <summary>
    /// A tree seen as a grid view: FocusedRowHandle is the focused node's place among the visible
    /// nodes (-1 for none); ActiveFilterString is kept and its text filters nothing by itself.
    /// </summary>
    public class cxTreeListGridView
    {
        private readonly cxTreeList _treeList;

        public cxTreeListGridView(cxTreeList treeList)
        {
            _treeList = treeList;
        }

        public TreeListColumn FocusedColumn
        {
            get { return _treeList.FocusedColumn; }
            set { _treeList.FocusedColumn = value; }
        }

        public int FocusedRowHandle
        {
            get { return _treeList.FocusedNode == null ? -1 : _treeList.AllNodes(true).IndexOf(_treeList.FocusedNode); }
            set
            {
                var nodes = _treeList.AllNodes(true);
                _treeList.FocusedNode = value >= 0 && value < nodes.Count ? nodes[value] : null;
            }
        }

        public string ActiveFilterString { get; set; }
    }
}
