namespace RaldaZa.UIControl
{
    /// <summary>
    /// Field names of the columns the setting trees (cxTreeList) are read and set by.
    /// </summary>
    public static class CxTreeListColumnConst
    {
        /// <summary>
        /// The column whose value is the row's setting (PropertySettingsModel.UnifiedFeeType).
        /// </summary>
        public const string CostItemType = "CostItemType";
    }
}
