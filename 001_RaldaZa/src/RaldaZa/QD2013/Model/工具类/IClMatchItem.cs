/*
 * Declares a settable ClHzItem list for match items, and a match-range enum whose values run 0 to
 * 6 without gaps.
 */
using System.Collections.Generic;
using RaldaZa.QD2013.Model.工具类.ClHz;

namespace RaldaZa.QD2013.Model.工具类
{
    public interface IClMatchItem
    {
        List<ClHzItem> ClHzItems { get; set; }
    }

    public enum ZyclMatchRange
    {
        Gc,
        Dw,
        All = 2,
        Clf = 3,
        Jxf = 4,
        OnlyGuide = 5,
        Rgf = 6,
    }
}
