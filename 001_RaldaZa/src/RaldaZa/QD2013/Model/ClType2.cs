/*
 * Resource types used for matching: the four real types take 1 to 4, while negative values mark
 * match-all (-3) and two disabled spellings (-1, -2).
 */
using System.ComponentModel;

namespace RaldaZa.QD2013.Model
{
    public enum ClType2
    {
        [Description("材料")]
        Cl = 1,
        [Description("人工")]
        Rg = 2,
        [Description("机械")]
        Jx = 3,
        [Description("设备")]
        Sb = 4,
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
        [Description("禁用")]
        Disable = -2,
    }
}
