namespace 费用编辑.Forms
{
    /// <summary>
    /// An open fee view (BaseFeeFormExpansion) as the fee actions (FeeViewAction&lt;T&gt;) type it.
    /// </summary>
    public interface IBaseFeeFormExpansion : RaldaZa.QD2013.IBaseExpansionView
    {
        /// <summary>
        /// The fee table the view shows.
        /// </summary>
        RaldaZa.QD2013.Model.FyTable FyTable { get; }

        /// <summary>
        /// The view's tree list with the fee items it shows.
        /// </summary>
        FeeTreeListRoot cxTreeListRoot { get; }

        /// <summary>
        /// The focused node of the view's tree list; null when none.
        /// </summary>
        DevExpress.XtraTreeList.Nodes.TreeListNode CurrentNode { get; }

        /// <summary>
        /// The fee item of the focused node; null when none.
        /// </summary>
        RaldaZa.QD2013.Model.FyItem GetCurFyItem();

        /// <summary>
        /// The band helper of the view's fee list; null when the view has no tree list.
        /// </summary>
        RaldaZa.QD2013.ElementListBandHelper FyInfolistBandHelper { get; }
    }
}
