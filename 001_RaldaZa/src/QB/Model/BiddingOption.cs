using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace QB.Model
{
    /// <summary>
    /// 低价选项 of a bidding: how a low price is judged (LowPriceType), the percentage of the
    /// 评标基准价 below which a price is low (LowPricePoint) and which lowest price counts (LowPriceMode).
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public class BiddingOption
    {
        public enum LowerPriceType
        {
            None,
            Equal,
            Unequal
        }

        public LowerPriceType LowPriceType { get; set; }

        public decimal LowPricePoint { get; set; }

        public LowMark LowPriceMode { get; set; }
    }

    /// <summary>
    /// Which lowest price a low-price limit names: the first (Aggregate) or the second.
    /// </summary>
    public enum LowMark
    {
        Aggregate,
        Second
    }

    /// <summary>
    /// Values of a document by name; an absent name reads as "".
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public class InformationTable : Dictionary<string, string>
    {
        public InformationTable()
        {
        }

        protected InformationTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        public new string this[string key]
        {
            get
            {
                string value;
                return key != null && TryGetValue(key, out value) ? value : "";
            }
            set { base[key] = value; }
        }
    }
}
