/*
 * Holds one audit result line with every figure as text: the capitalised properties give name,
 * sent and audited amounts, direction, difference, percentage and reason texts, and the lowercase
 * group gives one row of the result table. No property computes or checks anything, so callers
 * fill and format each value themselves.
 */
namespace RaldaZa.QD2013.编制说明
{   /// <summary>
    /// 送审
    /// </summary>
    public class ShItem
    {
        /// <summary>
        /// 工程名称
        /// </summary>
        public string Mc
        {
            get;
            set;
        }
        /// <summary>
        /// 送审金额
        /// </summary>
        public string Sqje
        {
            get;
            set;
        }
        /// <summary>
        /// 审核金额
        /// </summary>
        public string Shje
        {
            get;
            set;
        }
        /// <summary>
        /// 是否增加
        /// </summary>
        public bool IsJeIncrease
        {
            get;
            set;
        }

        /// <summary>
        /// Kept as text, so no rounding or sign rule is applied here; the direction is held in
        /// IsJeIncrease.
        /// </summary>
        public string IncreaseOrDecreaseJe
        {
            get;
            set;
        }

        public string IncreaseOrDecreasePercents
        {
            get;
            set;
        }

        public string Shyy
        {
            get;
            set;
        }
        public string SHBCSM
        {
            get;
            set;
        }
        /// <summary>审核结果表的一行（报告模板的列名）：序号、大写序号、名称、数量、单位、核增、核减、送审合计、审定合计</summary>
        public string sxh { get; set; }
        public string sxh0 { get; set; }
        public string mc { get; set; }
        public string sl_Qy { get; set; }
        public string dw_Qy { get; set; }
        public string hz_Qy { get; set; }
        public string hj_Qy { get; set; }
        public string shhj_Qy { get; set; }
        public string sdhj_Qy { get; set; }
    }

}
