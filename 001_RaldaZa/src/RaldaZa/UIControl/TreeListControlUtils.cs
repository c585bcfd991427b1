namespace RaldaZa.UIControl
{
    /// <summary>
    /// 树表控件工具
    /// </summary>
    public static class TreeListControlUtils
    {
        /// <summary>
        /// 节点上存放绑定数据行的值名
        /// </summary>
        public const string NodeRowTag = "NodeRowTag";
    }
}
