/*
 * Lets designers and property grids convert MajorItemShowMode values to and from their names.
 */
using System.ComponentModel;

namespace QB.Core.UIOption
{
    /// <summary>
    /// 主要材料比较模式的类型转换器
    /// </summary>
    public class MajorItemShowModeConverter : EnumConverter
    {
        public MajorItemShowModeConverter()
            : base(typeof(MajorItemShowMode))
        {
        }
    }
}
