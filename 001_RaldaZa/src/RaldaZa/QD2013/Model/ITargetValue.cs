namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Value with a target, and the difference between the target and the current value.
    /// </summary>
    public interface ITargetValue
    {
        /// <summary>
        /// 目标值
        /// </summary>
        double DestValue { get; set; }
        /// <summary>
        /// 获取与目标值的差值
        /// </summary>
        double GetValue();
        /// <summary>
        /// 获取目标值与当前值之差
        /// </summary>
        double GetDiffValue();
        /// <summary>
        /// 获取目标值与当前值之差
        /// </summary>
        double GetDiffValue(double curValue);
    }
}
