using System;
using System.ComponentModel;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 费用表类型。
    /// </summary>
    [Flags]
    public enum FyTableType
    {
        /// <summary>
        /// Zero means no table type. In a Flags enum, HasFlag(FyNone) is true for every value, so
        /// test for none with == FyNone. The other members are single bits up to 8192 and combine
        /// by OR; for example, FyZhdj | FyCs gives 18. The next member would take 16384.
        /// </summary>
        [Description("")]
        FyNone = 0,
        /// <summary>
        /// 所有费用
        /// </summary>
        [Description("所有费用")]
        FyAll = 1,
        /// <summary>
        /// 综合单价
        /// </summary>
        [Description("综合单价")]
        FyZhdj = 2,
        /// <summary>
        /// 造价汇总
        /// </summary>
        [Description("造价汇总")]
        FyZjhz = 4,
        /// <summary>
        /// 含设备造价
        /// </summary>
        [Description("含设备造价")]
        FyHSbzj = 8,
        /// <summary>
        /// 措施
        /// </summary>
        [Description("总价措施")]
        FyCs = 16,
        /// <summary>
        /// 费用
        /// </summary>
        [Description("其它费")]
        FyQt = 32,
        /// <summary>
        /// 暂列金额明细
        /// </summary>
        [Description("暂列金额明细")]
        FyZlj = 64,
        /// <summary>
        /// 索赔与现场签证。索赔现场签证
        /// </summary>
        [Description("索赔与现场签证")]
        FySpxcqz = 128,
        /// <summary>
        /// 总承包服务费。
        /// </summary>
        [Description("总承包服务费")]
        FyZcbfwf = 256,
        /// <summary>
        /// 材料暂估单价
        /// </summary>
        [Description("材料暂估单价")]
        FyClzgdj = 512,
        /// <summary>
        /// 专业工程暂估
        /// </summary>
        [Description("专业工程暂估价")]
        FyZyzgj = 1024,
        /// <summary>
        /// 独立取费
        /// </summary>
        [Description("独立取费")]
        FyDlqf = 2048,
        /// <summary>
        /// 其它费用
        /// </summary>
        [Description("其它费用")]
        FyQtFy = 4096,
        /// <summary>
        /// 预制构件综合单价
        /// </summary>
        [Description("预制构件综合单价")]
        FyYzGj = 8192
    }
}
