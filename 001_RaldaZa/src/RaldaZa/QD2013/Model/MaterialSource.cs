/*
 * Lists six material and equipment sources. Each member has a Description attribute equal to its
 * own name, so converting either way gives the same text.
 */
using System.ComponentModel;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 材料来源(物资分类 WZFL)；WZFL 存的是成员的描述文字
    /// </summary>
    public enum MaterialSource
    {
        [Description("甲供材料")]
        甲供材料,
        [Description("甲供设备")]
        甲供设备,
        [Description("甲定设备")]
        甲定设备,
        [Description("乙供材料")]
        乙供材料,
        [Description("乙供设备")]
        乙供设备,
        [Description("暂估价")]
        暂估价
    }
}
