using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using QB.Model;

namespace QB.Core.DataModels
{
    /// <summary>
    /// 报价清标时工程类别
    /// <para>绑定负偏差列表，属性必须给get有方法</para>
    /// </summary>
    [ComVisible(false)]
    [Serializable]
    public class BJGcDataModel : BjNegativeBase
    {
        public string Name { get; set; }
        /// <summary>
        /// Each entry is a unit-project level, whose own Items hold the line items.
        /// </summary>
        public List<BJCatalogDataModel> Items { get; set; }

        public string BidderName { get; set; }
        /// <summary>The sheet's rows grouped by section (each section's rows as its Catalogs).</summary>
        public List<Catalog> TOriginalXmItems { get; set; }
        public List<Catalog> TCalculateXmItems { get; set; }
        /// <summary>The sheet's rows, one catalog per item with its column values.</summary>
        public List<Catalog> TInputXmItems { get; set; }
        public List<Catalog> TReportInputXmItems { get; set; }
        public List<Catalog> TQzwxTotalPrices { get; set; }
        public List<Catalog> TAqwmTotalPrices { get; set; }
        public List<Catalog> TReportXmItems { get; set; }

        /// <summary>
        /// The parsed rows that give the comparison's row order.
        /// </summary>
        public List<Catalog> ParseResult
        {
            get { return TInputXmItems ?? new List<Catalog>(); }
        }
    }
}
