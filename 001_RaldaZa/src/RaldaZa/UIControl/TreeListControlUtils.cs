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

    /// <summary>
    /// 节点单元格状态
    /// </summary>
    public enum TreeCellState
    {
        /// <summary>
        /// 显示
        /// </summary>
        Normal,
        /// <summary>
        /// 编辑值已修改
        /// </summary>
        EditValueModufy
    }
}
