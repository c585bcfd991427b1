using System;

namespace RaldaZa.QD2013.Model.工具类.ClHz
{
    /// <summary>
    /// Bit flags with no zero member, so 0 prints as 0. Fbfx | Csxm | Lxxm | Yzgj = 15 selects
    /// every source. The bit values are the same as XmListType's Fbfx, Cs, Lx and Yzgj.
    /// </summary>
    [Flags]
    public enum ClHzXmLy
    {
        Fbfx = 1 << 0,
        Csxm = 1 << 1,
        Lxxm = 1 << 2,
        Yzgj = 1 << 3,
    }

    /// <summary>
    /// None is 0, so a default order applies no sort key.
    /// </summary>
    public enum ClOrder
    {
        [System.ComponentModel.Description("")]
        None,
        [System.ComponentModel.Description("编号")]
        Bh,
        [System.ComponentModel.Description("合计")]
        Hj,
        [System.ComponentModel.Description("数量")]
        Sl,
        [System.ComponentModel.Description("单价")]
        Dj,
        [System.ComponentModel.Description("名称")]
        Mc,
        [System.ComponentModel.Description("信息价")]
        Xxj,
        [System.ComponentModel.Description("基价")]
        Jj,
        [System.ComponentModel.Description("品牌")]
        Pp,
        [System.ComponentModel.Description("规格")]
        Gg,
        [System.ComponentModel.Description("类别")]
        Lb,
    }
}
