using RaldaZa.QD2013.Model;
using System.Runtime.CompilerServices;

namespace RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审
{
    /// <summary>
    /// Result of comparing fee items. TargetGc records each target's catalog, which may lie in a
    /// different document.
    /// </summary>
    public class FyItemCompareResult : CompareResult<FyItem>
    {
        /// <summary>
        /// 每个目标的定位，可能是不同文档，可能是相同文档
        /// </summary>
        public GcCatalog TargetGc { get; set; }

    }
}
