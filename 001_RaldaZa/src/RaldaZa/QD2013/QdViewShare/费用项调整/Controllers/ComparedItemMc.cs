using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QdViewShare.费用项调整.Controllers
{
    /// <summary>
    /// One row of the measure-fee comparison: the fee item of the check file (KZJMC_FYXM), the
    /// project's own (GCJ_FYXM), and how the row's item was recognised (SJ_CJGS).
    /// </summary>
    public class ComparedItemMc
    {
        public FyItem KZJMC_FYXM { get; set; }
        public FyItem GCJ_FYXM { get; set; }
        public string SJ_CJGS { get; set; }

        /// <summary>
        /// Whether the user chose the row (选).
        /// </summary>
        public bool Chose { get; set; }

        /// <summary>
        /// The check file's side (招标/控制价) and the project's (投标) as the tree shows them.
        /// </summary>
        public string ZBBH { get { return KZJMC_FYXM == null ? "" : KZJMC_FYXM.BH; } }
        public string ZBMC { get { return KZJMC_FYXM == null ? "" : KZJMC_FYXM.MC; } }
        public string ZBJSS { get { return KZJMC_FYXM == null ? "" : KZJMC_FYXM.JSS; } }
        public double? ZBFL { get { return KZJMC_FYXM == null ? (double?)null : KZJMC_FYXM.FL; } }
        public double? ZBHJ { get { return KZJMC_FYXM == null ? (double?)null : KZJMC_FYXM.HJ; } }
        public string TBBH { get { return GCJ_FYXM == null ? "" : GCJ_FYXM.BH; } }
        public string TBMC { get { return GCJ_FYXM == null ? "" : GCJ_FYXM.MC; } }
        public string TBJSS { get { return GCJ_FYXM == null ? "" : GCJ_FYXM.JSS; } }
        public double? TBFL { get { return GCJ_FYXM == null ? (double?)null : GCJ_FYXM.FL; } }
        public double? TBHJ { get { return GCJ_FYXM == null ? (double?)null : GCJ_FYXM.HJ; } }

        /// <summary>
        /// What differs: 相同, 费率不同, 计算基数不同, 缺少 (the project lacks the item) or 多出.
        /// </summary>
        public string Result { get; set; }
    }
}
