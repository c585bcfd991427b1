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
    }
}
