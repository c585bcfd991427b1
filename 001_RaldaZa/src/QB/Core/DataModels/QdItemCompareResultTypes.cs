namespace QB.Core.DataModels
{
    /// <summary>
    /// Normal is the zero value, so an unset field of this type reads as no difference.
    /// </summary>
    public enum QdItemCompareResultTypes
    {
        Normal,
        /// <summary>
        /// 左侧没有该项目
        /// </summary>
        MissedElementInFirstObject,
        /// <summary>
        /// 右侧没有该项目
        /// </summary>
        MissedElementInSecondObject,
        /// <summary>
        /// 顺序位置不一致
        /// </summary>
        OrderMismatch,
        /// <summary>
        /// 数量（工程量）不一致
        /// </summary>
        ValueMismatch,
        /// <summary>
        /// 单价（综合单价）不一致
        /// </summary>
        PriceMismatch,
        /// <summary>
        /// 有效
        /// </summary>
        Valid,
        /// <summary>
        /// 新增
        /// </summary>
        Add,
        /// <summary>
        /// 冲突
        /// </summary>
        Conflict,
    }

    public interface ICanSelect
    {
        bool IsSelected { get; set; }
    }

    public interface ICanExpanded
    {
        bool IsExpanded { get; set; }
    }
}
