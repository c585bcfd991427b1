/*
 * Extends the resource types with main and auxiliary materials (5, 6), an unset value of 0 and two
 * further types (7, 8), keeping the same negative codes for match-all and disabled.
 */
using System.ComponentModel;

namespace RaldaZa.QD2013.Model
{
    public enum ClType3
    {
        [Description("材料")]
        Cl = 1,
        [Description("人工")]
        Rg = 2,
        [Description("机械")]
        Jx = 3,
        [Description("设备")]
        Sb = 4,
        [Description("主材")]
        Zc = 5,
        [Description("辅材")]
        Fc = 6,
        /// <summary>
        /// 未设类型
        /// </summary>
        [Description("无")]
        none = 0,
        /// <summary>
        /// 03--电动机组
        /// </summary>
        [Description("电动机组")]
        inpower3 = 7,
        /// <summary>
        /// 02-轻轨
        /// </summary>
        [Description("轻轨")]
        light2 = 8,
        /// <summary>
        /// 不区分类型，匹配全部
        /// </summary>
        [Description("全部")]
        all = -3,
        /// <summary>
        /// 禁用（两种写法）
        /// </summary>
        [Description("禁用")]
        disable = -1,
        /// <summary>
        /// Disable (-2) and disable (-1) carry the same 禁用 description, so a lookup by description
        /// text cannot tell them apart.
        /// </summary>
        [Description("禁用")]
        Disable = -2
    }
}
