/*
 * Lists the result kinds a bill or ration comparison row can carry. The Blade entries start at 10
 * and each following entry takes the next integer, so BladeQDInvalid is 11 and
 * BladeQDItemPriceAndTotal is 27. Changing the explicit 10 shifts every value after it.
 */
using System.Runtime.CompilerServices;

namespace RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审
{
    public enum QdItemCompareResultTypes
    {
        相同 = 0,
        增加 = 1,
        删除 = 2,
        调整 = 3,
        // The ration page's kinds (定额核对) and the bill page's (清单核对) kinds of difference.
        新增 = 4,
        数量不同 = 5,
        人材机有修改 = 6,
        国标修改 = 7,
        BladeQDNotCompared = 10,
        BladeQDInvalid,
        BladeQDEqual,
        BladeQDEqualInvalid,
        BladeQDNotEqual,
        BladeQDEqualRemoved,
        BladeQDMissing,
        BladeQDItemName,
        BladeQDItemFeatureText,
        BladeQDItemUnit,
        BladeQDItemQuantities,
        BladeQDItemPrice,
        BladeQDItemTotal,
        BladeQDItemNameAndTotal,
        BladeQDItemFeatureTextAndTotal,
        BladeQDItemUnitAndTotal,
        BladeQDItemQuantitiesAndTotal,
        BladeQDItemPriceAndTotal
    }
}
