using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// How a ration line's quantity came about (ZpsClItem's DEGCL and its links' flags); the
    /// flags combine.
    /// </summary>
    [Flags]
    public enum DeSlFlag
    {
        None = 0,
        /// <summary>The quantity is the line's 工程量.</summary>
        工程量 = 1,
        /// <summary>The content was typed in directly.</summary>
        定额直接输入含量 = 2,
        /// <summary>A provisional price (暂估价) link.</summary>
        暂估价 = 4,
    }

    /// <summary>
    /// The LX codes of the fee items of the project (FyItem.LX): the project type fees (XMLX...)
    /// and the unit project's totals and other fees (DW_...).
    /// </summary>
    public static class SystemType
    {
        public const string XMLX = "XMLX";
        public const string XMLXFYF = "XMLXFYF";
        public const string DW_XMZJJS = "DW_XMZJJS";
        public const string DW_QTFY = "DW_QTFY";
    }
}
