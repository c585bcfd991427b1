using System.ComponentModel;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 材料单价时，使用hash方式缓存
    /// 不同结果，缓存不同
    /// </summary>
    public enum ClHashType
    {
        /// <summary>
        /// 编码
        /// </summary>
        [Description("编码")]
        YBm = 1,
        /// <summary>
        /// 全编码 企业material.xml + 政府机构
        /// </summary>
        [Description("全编码")]
        FullBm = 2,
        /// <summary>
        /// 名称单位规格编码
        /// </summary>
        [Description("名称单位规格")]
        McDwGg = 3,
        /// <summary>
        /// 名称单位规格编码单价
        /// </summary>
        [Description("名称单位规格单价")]
        McDwGgDj = 4,
        /// <summary>
        /// 名称单位规格编码单价0
        /// </summary>
        [Description("名称单位规格单价0")]
        McDwGgDj0 = 5,
        /// <summary>
        /// 换算类别（HlHsLb 按类别匹配材料）
        /// </summary>
        [Description("换算类别")]
        HsLb = 6,
        /// <summary>
        /// 公式取值：数量
        /// </summary>
        [Description("公式值")]
        FormulaValue = 7,
        /// <summary>
        /// 计算价格：数量与各单价合价
        /// </summary>
        [Description("计算价格")]
        CalcJg = 8,
        /// <summary>
        /// 名称规格单位
        /// </summary>
        [Description("名称规格单位")]
        IMD = 9,
        /// <summary>
        /// 价格说明：名称规格单位品牌类别及价格
        /// </summary>
        [Description("价格说明")]
        JgSm = 10,
        /// <summary>
        /// 辅助材料（按 XML 片段）
        /// </summary>
        [Description("辅助材料")]
        ClAss = 11
    }
}
