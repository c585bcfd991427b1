namespace RaldaZa.QD2013.Model.工具类.ClHz
{
    /// <summary>
    /// 材料汇总结果的排序方式
    /// </summary>
    public class OrderDescriptor
    {
        /// <summary>
        /// 排序的依据
        /// </summary>
        public enum OrderType
        {
            材料编码,
        }

        /// <summary>
        /// 不排序（OrderField 为 ClOrder.None）；每次取得一个新对象，调用方改动它不影响别处
        /// </summary>
        public static OrderDescriptor Empty
        {
            get { return new OrderDescriptor(); }
        }

        /// <summary>
        /// 排序字段；ClOrder.Description 时按 OrderString 给出的字段名排序
        /// </summary>
        public ClOrder OrderField { get; set; }

        /// <summary>
        /// OrderField 为 ClOrder.Description 时的字段名
        /// </summary>
        public string OrderString { get; set; }

        /// <summary>
        /// 是否倒序
        /// </summary>
        public bool IsReverseOrder { get; set; }

        /// <summary>
        /// 是否先按默认顺序
        /// </summary>
        public bool IsDefaultOrder { get; set; }

        /// <summary>
        /// 排序依据对应的排序字段：材料编码按编号（ClOrder.Bh）
        /// </summary>
        public static ClOrder OrderTypeToClOrder(OrderType type)
        {
            switch (type)
            {
                case OrderType.材料编码:
                    return ClOrder.Bh;
                default:
                    return ClOrder.None;
            }
        }
    }
}
