using System;
using System.ComponentModel;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Each member other than FyNone is a distinct bit, so table types can be combined, for example
    /// FyZhdj | FyCs = 18. FyNone (0) can't be tested with HasFlag, because any value contains
    /// zero. FyAll is bit 1 rather than the union of all the other bits.
    /// </summary>
    [Flags]
    public enum FyTableType : int
    {
        [Description("")]
        FyNone = 0,
        [Description("所有费用")]
        FyAll = 1,
        [Description("综合单价")]
        FyZhdj = 2,
        [Description("造价汇总")]
        FyZjhz = 4,
        [Description("含设备造价")]
        FyHSbzj = 8,
        [Description("总价措施")]
        FyCs = 16,
        [Description("其它费")]
        FyQt = 32,
        [Description("暂列金额明细")]
        FyZlj = 64,
        [Description("索赔与现场签证")]
        FySpxcqz = 128,
        [Description("总承包服务费")]
        FyZcbfwf = 256,
        [Description("材料暂估单价")]
        FyClzgdj = 512,
        [Description("专业工程暂估价")]
        FyZyzgj = 1024,
        [Description("独立取费")]
        FyDlqf = 2048,
        [Description("其它费用")]
        FyQtFy = 4096,
        [Description("预制构件综合单价")]
        FyYzGj = 8192,
        Mbfy = 1 << 14,
        BkFy = 1 << 15,
        YsFy = 1 << 16,
        Gcjsqtf = 1 << 17,
        YBF = 1 << 18,
        ZXF2014 = 1 << 19,
        /// <summary> 取费: the fee-taking rows of a unit's price (the 综合单价 table holds them) </summary>
        取费 = 1 << 20,
        /// <summary> 清单: the fee rows of a bill </summary>
        清单 = 1 << 21,
    }
}
