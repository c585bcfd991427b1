using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;

namespace 费用编辑.Forms
{
    public class BaseFeeFormExpansion : BaseExpansionView, IBaseFeeFormExpansion, IElementSelector
    {

        private FyTable myFyTable;


        private bool myChangeOtherFxgc;
        private RaldaZa.UIControl.cxTreeList myOperatingTreeList;

        public BaseFeeFormExpansion()
        {

        }

        /// <summary>
        /// 分部分项费用表对象，为分部分项费用表服务。
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public virtual FyTable FyTable
        {
            get { return myFyTable; }
            set { myFyTable = value; }
        }

        public virtual XmItem GetActiveXmItem()
        {
            return null;
        }

        public virtual string GetFyTableType()
        {
            // The base GetActiveXmItem returns null, so this gives an empty string unless a
            // subclass overrides it.
            XmItem activeXmItem = this.GetActiveXmItem();
            if (activeXmItem != null)
            {
                return activeXmItem.XieYiType;
            }
            return string.Empty;
        }

        /// <summary>
        /// 修改工程造价计算设置时是否同时修改同专业的所有单位（项）工程的工程造价计算设置
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public virtual bool ChangeOtherFxgc
        {
            get { return myChangeOtherFxgc; }
            set { myChangeOtherFxgc = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public virtual cxTreeList OperatingTreeList
        {
            get { return myOperatingTreeList; }
            set { myOperatingTreeList = value; }
        }



        public IEnumerable<TElement> SelectElementsAs<TElement>(ElementSelectorType type)
            where TElement : Element
        {
            if (OperatingTreeList != null)
            {
                // A node is kept only if it has a tag and its root node equals GetTop(). A tag of
                // another type yields a null element.
                return from TreeListNode focusedNode in OperatingTreeList.TreeView.SelectedNodes
                       let node = focusedNode
                       let tag = node.Tag
                       where tag != null
                       let element = tag as TElement
                       where node != null && GetTop() == node.RootNode
                       select element;
            }
            // Null, not an empty sequence, when no tree list is set.
            return null;
        }

        public object GetTop()
        {
            return null;
        }

        public override void RefreshData()
        {
        }

        /// <summary>
        /// 刷新所有数据。
        /// </summary>
        public override void RefreshView(bool isOnlyRepaint = false)
        {
            // isOnlyRepaint is not used. Every call shows the data again (RefreshData), then runs
            // AfterRefreshData.
            this.RefreshData();
            this.AfterRefreshData();
        }
 
        public virtual void AfterRefreshData()
        {
        }

        public virtual List<FyTable> GetFyTablesInCurDWGC()
        {
            return null;
        }

        public virtual void ReFrRefreshTreeList()
        {
        }

       
        public virtual DevExpress.XtraTreeList.Nodes.TreeListNode FindNodeByBl(string bl)
        {
            // bl must start with '#'. Null, empty or unprefixed values, or a missing tree list,
            // return null.
            if (string.IsNullOrEmpty(bl) || '#' != bl[0] || OperatingTreeList==null)
            {
                return null;
            }
            TreeListNodes nodes = this.OperatingTreeList.TreeView.Nodes;
            // The text after '#' is compared with the Bl column, so "#12" finds the node whose Bl
            // is "12".
            return OperatingTreeList.AllNodes().FirstOrDefault((TreeListNode node) => (node.GetValue(OperatingTreeList.Columns.ColumnByName("Bl")) != null && (node.GetValue(OperatingTreeList.Columns.ColumnByName("Bl")).ToString() == bl.Substring(1))));
        }

        /// <summary>
        /// The tree list with the fee table's items; a new pair on each read.
        /// </summary>
        public FeeTreeListRoot cxTreeListRoot
        {
            get { return new FeeTreeListRoot(OperatingTreeList, FyTable); }
        }

        /// <summary>
        /// The focused node; null when there is no tree list or no focused node.
        /// </summary>
        public TreeListNode CurrentNode
        {
            get { return OperatingTreeList == null ? null : OperatingTreeList.FocusedNode; }
        }

        /// <summary>
        /// The fee item the focused node carries; null when the node carries none.
        /// </summary>
        public FyItem GetCurFyItem()
        {
            return CurrentNode == null ? null : CurrentNode.Tag as FyItem;
        }

        /// <summary>
        /// The band helper of the view's fee list, on this view; null when it has no tree list.
        /// </summary>
        public ElementListBandHelper FyInfolistBandHelper
        {
            get { return OperatingTreeList == null ? null : new ElementListBandHelper<BaseFeeFormExpansion>(this); }
        }
      
    }
}
