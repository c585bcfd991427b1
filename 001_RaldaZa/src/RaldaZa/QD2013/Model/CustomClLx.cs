namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 清单自定义类型 材料 材料类别
    /// </summary>
    public enum CustomClLx
    {
        /// <summary>
        /// Implicit values 0, 1 and 2 follow the declaration order.
        /// </summary>
        QtCl,
        QtRg,
        QtJx
    }
}
