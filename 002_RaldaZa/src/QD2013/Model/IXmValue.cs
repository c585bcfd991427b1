namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// A project value item with name, unit, quantity, unit price and total.
    /// </summary>
    public interface IXmValue : IBaseValue
    {
        /// <summary>
        /// 名称
        /// </summary>
        string MC { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        string DW { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        double SL { get; set; }

        /// <summary>
        ///  单价
        /// </summary>
        double DJ { get; set; }

        /// <summary>
        /// 合价
        /// </summary>
        double HJ { get; set; }
    }
}
