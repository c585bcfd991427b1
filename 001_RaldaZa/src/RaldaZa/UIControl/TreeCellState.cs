namespace RaldaZa.UIControl
{
    /// <summary>
    /// 树列表单元格的状态：取值（GetNodeValueEventArgs.CellState）时告诉取值方单元格所处的状态。
    /// </summary>
    public enum TreeCellState
    {
        /// <summary>
        /// 普通显示（未在编辑）
        /// </summary>
        Normal = 0,
        /// <summary>
        /// 编辑值已修改
        /// </summary>
        EditValueModufy
    }
}
