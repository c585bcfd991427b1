using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;

namespace 费用编辑.Forms
{
    /// <summary>
    /// A fee view's tree list together with the fee items it shows (the fee table's top-level list).
    /// </summary>
    public class FeeTreeListRoot
    {
        public FeeTreeListRoot(cxTreeList treeList, FyTable fyTable)
        {
            TreeList = treeList;
            FyTable = fyTable;
        }

        public cxTreeList TreeList { get; private set; }

        public FyTable FyTable { get; private set; }

        /// <summary>
        /// The fee table's top-level items; null when the view has no fee table.
        /// </summary>
        public FyList DataCollection
        {
            get { return FyTable == null ? null : FyTable.FyItems; }
        }
    }
}
