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

    

        public FyItemCompareResult()
        {
        }

        public FyItemCompareResult(FyItem value1, FyItem value2)
            : base(value1, value2)
        {
        }

        /// <summary>
        /// How the pair differs: as a whole, in quantity (计算基数), in rate and amount, in the item, in
        /// its class, and in its 专业项目 mark.
        /// </summary>
        public EnmDiffType DiffType { get; set; }
        public EnmDiffType QuantityDiffType { get; set; }
        public EnmDiffType FyDjDiffType { get; set; }
        public EnmDiffType FyItemDiffType { get; set; }
        public EnmDiffType FyItemClassDiffType { get; set; }
        public FlagDiffType IsFyZyxmDiffType { get; set; }
}
}
