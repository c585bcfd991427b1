namespace QB.Core.DataModels
{
    /// <summary>
    /// One compared value of a row: where it stands (CellLoc: the item's code, or 不均匀系数 for
    /// the row's coefficient), its value and the result it came from.
    /// </summary>
    public class ValueColumnDataModel
    {
        public ValueColumnDataModel()
        {
        }

        public ValueColumnDataModel(CompareResult result)
        {
            Result = result;
        }

        /// <summary>
        /// A bidder's value cell, its flags read from the cell's location: IsJe 1 for an amount column
        /// (合价, 金额), else 0; IsJd 0 when the amount is in 千元, IsWa 0 when in 万元 (else 1).
        /// </summary>
        public ValueColumnDataModel(BidderResult result)
        {
            string location = result == null || result.Cell == null ? "" : result.Cell.Location ?? "";
            CellLoc = location;
            IsJe = location.Contains("合价") || location.Contains("金额") ? 1 : 0;
            IsJd = location.Contains("千元") ? 0 : 1;
            IsWa = location.Contains("万元") ? 0 : 1;
        }

        public int IsJe { get; set; }

        public int IsJd { get; set; }

        public int IsWa { get; set; }

        public string CellLoc { get; set; }

        public decimal Value { get; set; }

        public CompareResult Result { get; set; }
    }
}
