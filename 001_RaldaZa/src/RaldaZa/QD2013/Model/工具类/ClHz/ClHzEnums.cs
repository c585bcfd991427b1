/*
 * Enums and constants for the material summary: the item lists a row comes from, sort keys,
 * summary settings and row sources. They also cover a classification source, directory kinds, the
 * key of the base filter and a default sort value.
 */
using System;

namespace RaldaZa.QD2013.Model.工具类.ClHz
{
    /// <summary>
    /// Flags: Fbfx 1, Csxm 2, Lxxm 4, Yzgj 8, so all four lists together make 15; no member is 0.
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
    /// Not flags: None 0 through Lb 10 follow declaration order, then Description 11 and Order_Desc
    /// 12, so a value holds one choice at a time.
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
        /// <summary>按 OrderString 给出的字段名排序</summary>
        Description,
        /// <summary>数值比较时倒序</summary>
        Order_Desc,
    }

    /// <summary>
    /// 材料汇总项的汇总设置（存为 ClHzItem.HzSz 的枚举名）
    /// </summary>
    public enum HzSzType
    {
        /// <summary>人工项；ClearAndSaveExtendState 把它改为 RGLJ</summary>
        RGFCJC,
        /// <summary>
        /// RGLJ is 1. The zero member is RGFCJC, so default(HzSzType) reads as RGFCJC, while
        /// JXCLBC1, the documented default, is 2.
        /// </summary>
        RGLJ,
        /// <summary>未设置时的默认值</summary>
        JXCLBC1,
        GGSBCL1,
        GYJWCZGS1,
        FZCL,
    }

    /// <summary>
    /// 汇总行的来源；汇总条件的 ApplyFor 包含一行来源的全部位时，该条件适用于这一行。
    /// </summary>
    [Flags]
    public enum ClSource
    {
        /// <summary>
        /// Feature is the only bit, 1; a source of 0 has no bit, so an ApplyFor containing all of
        /// its bits is any value.
        /// </summary>
        Feature = 1 << 0,
    }

    /// <summary>
    /// 激活汇总条件时所用的材料来源分类
    /// </summary>
    public enum FenLeiClSource
    {
        /// <summary>
        /// Features is the only member and is 0, so any unset FenLeiClSource already reads as
        /// Features.
        /// </summary>
        Features,
    }

    /// <summary>
    /// 汇总目录的类别（其名称也用作汇总条件的标记）
    /// </summary>
    public enum DirType
    {
        /// <summary>
        /// JFGC is 0, so an unset DirType reads as JFGC; the others are FBGC 1, DJGC 2 and CSGC 3.
        /// </summary>
        JFGC,
        FBGC,
        DJGC,
        CSGC,
    }

    /// <summary>
    /// 材料汇总过滤的键名
    /// </summary>
    public static class CLHZFILTER
    {
        /// <summary>基础过滤条件在 HzFilter 字典中的键</summary>
        public const string BaseFilterKey = "BaseFilter";
    }

    /// <summary>
    /// 材料汇总的常量
    /// </summary>
    public static class CLConst
    {
        /// <summary>默认排序时每一行共用的排序值</summary>
        public const int DEFAULT_ORDERBASE = 0;
    }
}
