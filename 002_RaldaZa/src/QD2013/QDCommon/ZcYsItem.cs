namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 概预算 造价概预算冷压概预算元素
    /// -增加 标识属性标记
    /// </summary>
    public class ZcYsItem
    {
        /// <summary>
        /// Shared instance of the three budget item sets.
        /// </summary>
        private static ZcYsItem _instance;
        /// <summary>
        /// The three ZcYsQd fields hold separate lists, one per budget kind.
        /// </summary>
        private ZcYsQd _ysqd;
        private ZcYsQd _冷压;
        private ZcYsQd _概;
    }
}
