namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Kinds the quantities and prices of work items and resource lines are asked in.
    /// </summary>
    public static class DEnum
    {
        /// <summary>
        /// 定额取值方式
        /// </summary>
        public enum DeConstType
        {
            /// <summary>
            /// 自定义: the values as set on the item
            /// </summary>
            Custom = 0,
        }
    }
}
