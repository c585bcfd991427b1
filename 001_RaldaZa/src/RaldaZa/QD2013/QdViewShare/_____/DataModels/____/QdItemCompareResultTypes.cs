using System.Runtime.CompilerServices;

namespace RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审
{
    /// <summary>
    /// LocationInfo treats 相同 specially. Other values fall back to the base location.
    /// </summary>
    public enum QdItemCompareResultTypes
    {
        相同 = 0,
        增加 = 1,
        删除 = 2,
        调整 = 3
    }
}
