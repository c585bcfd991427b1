/*
 * Gives double values for each AdjustValueType, through GetValue and GetBaseKzjValue;
 * ICanAdjustElement extends it with lookups and adjustment.
 */
namespace RaldaZa.QD2013.Model
{
    public interface ITargetValueElement
    {
        /// <summary>
        /// 清单 
        /// 提取其提取系数，如果不按什么两列合并，则按清单两列合计，其它的
        /// 提取清单非两列部分
        /// 
        /// 定额换算中
        /// </summary>
        double GetValue(AdjustValueType type);
        double GetBaseKzjValue(AdjustValueType type);
    }
}
