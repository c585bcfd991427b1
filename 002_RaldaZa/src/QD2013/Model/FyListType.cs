using System;
using System.ComponentModel;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 费用类型
    /// </summary>
    [Flags]
    public enum FyListType
    {
        /// <summary>
        /// 其他费
        /// </summary>
        [Description("其他费")]
        Qt = 1,
        /// <summary>
        /// 措施费
        /// </summary>
        [Description("措施费")]
        Cs = 2,
        /// <summary>
        /// 造价汇总表
        /// </summary>
        [Description("造价汇总")]
        Zjhz = 4
    }
}
