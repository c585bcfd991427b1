using System;

namespace QB.Core.DataModels
{
    /// <summary>
    /// 标价偏差检查项
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class Bjpc
    {
        /// <summary>
        /// Serialized with the object, so LocationInfo and BidderResult types must also be
        /// serializable.
        /// </summary>
        private LocationInfo _locationInfo;

        /// <summary>
        /// 报价偏差 of a bidder: number, name, its total (A) and the others' (X), its item count (B)
        /// and the others' (Y), the shares A/X and B/Y, and F = (1 − B/A) × (100 − low-risk margin).
        /// </summary>
        public int Num { get; set; }
        public string Name { get; set; }
        public decimal A { get; set; }
        public decimal X { get; set; }
        public int B { get; set; }
        public int Y { get; set; }
        public decimal AX { get; set; }
        public decimal BY { get; set; }
        public decimal? F { get; set; }

        public String MC { get; set; }

        public Decimal Tbj { get; set; }

        /// <summary>
        /// 结果
        /// </summary>
        public Decimal Pc { get; set; }

        public Decimal Ptage { get; set; }

        /// <summary>
        /// Nothing here keeps this text in step with Ptage; whoever sets one sets the other.
        /// </summary>
        public String PtageStr { get; set; }

        /// <summary>
        /// Second and third sets repeat Pc, Ptage and PtageStr, each independent.
        /// </summary>
        public Decimal Pc2 { get; set; }

        public Decimal Ptage2 { get; set; }

        public String PtageStr2 { get; set; }


        public Decimal Pc3 { get; set; }

        public Decimal Ptage3 { get; set; }

        public String PtageStr3 { get; set; }


        /// <summary>
        /// 偏差补正额
        /// </summary>
        public Decimal AmountPcMoney { get; set; }

        /// <summary>
        /// 邻近值系数
        /// </summary>
        public Decimal YsProportion { get; set; }

        /// <summary>
        /// 低风险系数
        /// </summary>

        public Decimal LowRiskMargin { get; set; }

        public BidderResult BidderResult { get; set; }


        public bool IsValid { get; set; }


        public LocationInfo LocationInfo
        {
            get { return _locationInfo; }
        }

        public String ResultTypeName
        {
            get; set;
        }

        /// <summary>
        /// 投标人
        /// </summary>
        public QB.Model.Bidder Bidder { get; set; }

        /// <summary>
        /// 投标中位价
        /// </summary>
        public String MiddlePrice { get; set; }

        /// <summary>
        /// 投标平均价
        /// </summary>
        public String Mean { get; set; }

        /// <summary>
        /// 投标方差
        /// </summary>
        public String StandardDeviation { get; set; }

        /// <summary>
        /// 投标标准差
        /// </summary>
        public String Noe { get; set; }

        /// <summary>
        /// 招标中位价
        /// </summary>
        public String Mid { get; set; }

        /// <summary>
        /// 招标限价
        /// </summary>
        public String Max { get; set; }

        /// <summary>
        /// 招标限价减投标报价
        /// </summary>
        public String ControlRisk { get; set; }

        /// <summary>
        /// 招标中位价减投标报价
        /// </summary>
        public String MidRisk { get; set; }

        /// <summary>
        /// 对招标限价的偏差率 (%)
        /// </summary>
        public String ERR2 { get; set; }

        /// <summary>
        /// 对招标中位价的偏差率 (%)
        /// </summary>
        public String ERR3 { get; set; }

        /// <summary>
        /// 风险得分
        /// </summary>
        public String RiskToPD { get; set; }
    }
}
