namespace RaldaZa.QD2013.Model.组价
{
    /// <summary>
    /// A composition's row in the composition library's tree: the bill item it prices and the codes of its rations.
    /// </summary>
    public class QdxCxk
    {
        /// <summary>The composition the row shows.</summary>
        public QdxModelPlus _VM_ { get; set; }
        public string _XMBH_ { get; set; }
        public string _XMMC_ { get; set; }
        public string _DW_ { get; set; }
        /// <summary>The codes of the composition's rations, in order, joined with "-".</summary>
        public string DEEPLOOP_FORMAT_XMBH { get; set; }
    }

    /// <summary>
    /// A sub item (ration) of a bill item as the composition views see it: its id in the tree and its code.
    /// </summary>
    public class ZjSubItem
    {
        public string DEEPLOOP_FORMAT_TreeNoteID { get; set; }
        public string DEEPLOOP_FORMAT_XMBH { get; set; }
    }
}
