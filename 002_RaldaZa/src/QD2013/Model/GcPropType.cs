using System.ComponentModel;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    ///     费用行属性类型
    /// </summary>
    public enum GcPropType
    {
        /// <summary>
        /// 费用行属性属性-取费条件
        /// </summary>
        [Description("取费条件")]
        FyTj = 0,

        /// <summary>
        /// 费用属性-其它
        /// </summary>
        [Description("其它")]
        Other = 1
    }

    /// <summary>
    /// 造价属性类型
    /// </summary>
    public enum GcPropKind
    {
        /// <summary>
        /// 所有属性
        /// </summary>
        [Description("所有属性")]
        All = 0,

        /// <summary>
        /// 常规属性
        /// </summary>
        [Description("常规属性")]
        Normal = 1,

        /// <summary>
        /// 预设属性
        /// </summary>
        [Description("默认属性")]
        Default = 2
    }
}
