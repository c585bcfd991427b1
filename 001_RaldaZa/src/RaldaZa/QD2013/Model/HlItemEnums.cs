using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 标准材料分类 of a resource line (HLItem.Bzclfl).
    /// </summary>
    public enum EnumMatType
    {
        None = 0,
        /// <summary>
        /// 可消耗材料 (old version)
        /// </summary>
        OLD_KXHCL = 1,
        /// <summary>
        /// 主材
        /// </summary>
        ZC = 2,
        /// <summary>
        /// 商品 (lines with lines below them)
        /// </summary>
        SP = 3,
    }

    /// <summary>
    /// Kinds of the price corrections a line logs (HLItem.AddHsModify).
    /// </summary>
    public enum OpDDx
    {
        Hs = 0,
        /// <summary>
        /// 修正含量
        /// </summary>
        XzHs = 1,
    }

    /// <summary>
    /// Bits of a line's Fykz text.
    /// </summary>
    [Flags]
    public enum ElementExFykz : long
    {
        None = 0,
        NoBackShWf = 1,
        NoSubpartitioning = 2,
        OutpartyVeto = 4,
    }

    /// <summary>
    /// Format of a sheet segment of the project.
    /// </summary>
    public enum ControlSheetType
    {
        默认格式 = 0,
        标准清单格式 = 1,
    }

    /// <summary>
    /// 类别映射 of a resource line (HLItem.LbMapType).
    /// </summary>
    public enum LbMapType
    {
        None = 0,
        锚杆 = 1,
    }
}
