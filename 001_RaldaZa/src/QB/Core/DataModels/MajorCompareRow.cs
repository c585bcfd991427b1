using System;

namespace QB.Core.DataModels
{
    /// <summary>
    /// The row that 主要项目 (Mmitems) and 主要材料 (MMaterails) share in the compare window.
    /// </summary>
    [Serializable]
    public abstract class MajorCompareRow
    {
        /// <summary>
        /// Set for comparison (Setting), its parent's id, code,
        /// unit, quantity, the bidder's own-declared text; per bidder N (1 to 10): the unit price's
        /// deviation from the tender's in whole percent (rowValueN, 0 none), the basis text
        /// (招标 x，投标 y) and the bidder's unit price (bidderNRowValue).
        /// </summary>
        public bool Setting { get; set; }
        public long ParentId { get; set; }
        public string Code { get; set; }
        public string Unit { get; set; }
        public decimal? Number { get; set; }
        public string BySelfDecValue { get; set; }
        public int rowValue1 { get; set; }
        public string bidder1BasisText { get; set; }
        public decimal? bidder1RowValue { get; set; }
        public int rowValue2 { get; set; }
        public string bidder2BasisText { get; set; }
        public decimal? bidder2RowValue { get; set; }
        public int rowValue3 { get; set; }
        public string bidder3BasisText { get; set; }
        public decimal? bidder3RowValue { get; set; }
        public int rowValue4 { get; set; }
        public string bidder4BasisText { get; set; }
        public decimal? bidder4RowValue { get; set; }
        public int rowValue5 { get; set; }
        public string bidder5BasisText { get; set; }
        public decimal? bidder5RowValue { get; set; }
        public int rowValue6 { get; set; }
        public string bidder6BasisText { get; set; }
        public decimal? bidder6RowValue { get; set; }
        public int rowValue7 { get; set; }
        public string bidder7BasisText { get; set; }
        public decimal? bidder7RowValue { get; set; }
        public int rowValue8 { get; set; }
        public string bidder8BasisText { get; set; }
        public decimal? bidder8RowValue { get; set; }
        public int rowValue9 { get; set; }
        public string bidder9BasisText { get; set; }
        public decimal? bidder9RowValue { get; set; }
        public int rowValue10 { get; set; }
        public string bidder10BasisText { get; set; }
        public decimal? bidder10RowValue { get; set; }
    }
}
