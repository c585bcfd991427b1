/*
 * Holds one row of bill-item data as plain auto-properties with no logic, linking the item to its
 * source file, bidder result and tender document.
 */
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System;

namespace QB.Core.DataModels
{
    /// <summary>
    /// Under binary serialization every property's backing field is written, so the referenced
    /// BidderResult and Document objects must be serializable as well.
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class BjUnable : Model.XmItem
    {
        /// <summary>
        /// 异常不平衡 row: number, code, name, unit, quantity (price-format items only), judgement
        /// and whether the item has no amount.
        /// </summary>
        public int Num { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string Unit { get; set; }
        /// <summary>
        /// Nullable so rows where a quantity does not apply can leave it empty.
        /// </summary>
        public decimal? Quantity { get; set; }
        public string Value { get; set; }
        public bool IsZero { get; set; }

        public decimal Tbdj { get; set; }

        public decimal Tbhj { get; set; }

        public String FileName { get; set; }

        public String Path { get; set; }

        public String Tbr { get; set; }

        public Model.ElementType Calb { get; set; }

        public BidderResult BidderResult { get; set; }

        public Model.Document ZBDocument { get; set; }

        public string GCMC
        {
            get; set;
        }
    }
}
