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
        McDwGgDj0 = 5
    }
}
