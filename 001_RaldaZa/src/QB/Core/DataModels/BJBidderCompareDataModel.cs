/*
 * Holds one bidder's quoted-price comparison data: the bidder and total price, four section
 * sheets, composite and baseline figures, and price statistics kept as text rather than decimals.
 * GetAllNotValidModel reads IsValid, Name and ResultTypeName to build a one-line message for an
 * invalid entry.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using QB.Model;

namespace QB.Core.DataModels
{
    /// <summary>
    /// 报价清标-投标人既定价格时赋值
    /// <para>绑定负偏差列表，属性必须给get有方法</para>
    /// </summary>
    [ComVisible(false)]
    [Serializable]
    public class BJBidderCompareDataModel : BjNegativeBase
    {
        public string Name { get; set; }
        public List<BJGcDataModel> Items { get; set;}
        public BidderResult BidderResult { get; set; }
        public Document ZBDocument { get; set; }
        public bool IsValid { get; set; }
        public string ResultTypeName { get; set; }

        public Bidder Bidder { get; set; }
        public decimal TotalPrice { get; set; }
        /// <summary>单位工程劳务费分摊总表, 安全文明费明细表, 材料表, 大额机械设备总表</summary>
        public BJGcDataModel BJGC { get; set; }
        public BJGcDataModel BJAQWM { get; set; }
        public BJGcDataModel BjCl { get; set; }
        public BJGcDataModel BjDe { get; set; }
        /// <summary>计算式金额</summary>
        public decimal CLJE { get; set; }
        public decimal CompositePrice { get; set; }
        public decimal BaseLineComposite { get; set; }
        public decimal SBBasePrice { get; set; }
        /// <summary>变更额度 × 计算式金额</summary>
        public decimal Baocun { get; set; }
        public string Price { get; set; }
        public string PriceMiddlePrice { get; set; }
        public string PriceMean { get; set; }
        public string PriceVariance { get; set; }
        public string PriceStandardDeviation { get; set; }
        public string ControlMiddlePrice { get; set; }
        public string ControlMax { get; set; }

        public string GetAllNotValidModel()
        {
            // A valid entry yields an empty string, never null.
            if (IsValid)
            {
                return string.Empty;
            }
            // When ResultTypeName matches the GCLQDQKTBR type name, the message reports the
            // missing bill of quantities. Otherwise ResultTypeName is placed after "说明:", and any
            // literal "{0}为空" it carried is removed. For example, Name "A" and ResultTypeName "X"
            // give "投标单位:A,说明:X".
            return ResultTypeName == AmountCompareType.GCLQDQKTBR.ToString() ? string.Format("投标单位:{0},{1}", Name, "工程量清单缺失") : string.Format("投标单位:{0},{1}", Name, "说明:{0}".Replace("{0}", ResultTypeName)).Replace("{0}为空", "");
        }
    }
}
