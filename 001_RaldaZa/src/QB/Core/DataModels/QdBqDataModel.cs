using System.Collections.Generic;

namespace QB.Core.DataModels
{
    /// <summary>
    /// 标价比较's row: a tender bill item (or its section heading) with each bidder's value.
    /// </summary>
    public class QdBqDataModel
    {
        public string Name { get; set; }

        /// <summary>The item's place (section path and code).</summary>
        public string TableIndexInfo { get; set; }

        /// <summary>The tender item the row stands for (its section path and code).</summary>
        public string DatumIndex { get; set; }

        /// <summary>A section heading row, not an item.</summary>
        public bool TopVisibility { get; set; }

        /// <summary>The tender's total of the item.</summary>
        public decimal Price { get; set; }

        /// <summary>控制价: the tender's total of the item.</summary>
        public decimal ControlPrice { get; set; }

        /// <summary>Warnings of the row: the bidders lacking the item.</summary>
        public List<string> Filed { get; } = new List<string>();

        /// <summary>Each bidder's value of the item.</summary>
        public List<BidderResult> Results { get; } = new List<BidderResult>();
    }

    /// <summary>
    /// An alternate (备选) value cell: the bidder's amount (BqJe) and that amount in 千元 (BqJe_JD).
    /// </summary>
    public class AlternateQdBqDataModel : ValueColumnDataModel
    {
        public AlternateQdBqDataModel()
        {
        }

        public AlternateQdBqDataModel(BidderResult result)
            : base(result)
        {
            BqJe = result.Data.ToDecimal();
            BqJe_JD = BqJe / 1000;
        }

        public decimal BqJe { get; set; }

        public decimal BqJe_JD { get; set; }
    }
}
