/*
 * Flags enum of origins with one bit each, from 1 up to 32, and 无 as 0; IInfoItem.Origin holds it.
 */
using System;

namespace RaldaZa.QD2013.Model
{
    [Flags]
    public enum InfoItemOriginType
    {
        无 = 0,
        汇总项 = 1,
        综合单价 = 2,
        措施费 = 4,
        其它费 = 8,
        造价汇总 = 16,
        概算汇总 = 32,
    }
}
