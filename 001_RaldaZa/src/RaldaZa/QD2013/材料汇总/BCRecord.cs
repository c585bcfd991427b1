namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// 合并材料窗口树上一行的记录：组行（CheckState 表示组内选中情况）或组内的一条材料（bcl）。
    /// </summary>
    public class BCRecord : MatMergeItem
    {
        /// <summary>
        /// 组内选中情况：1 全选，0 部分选中，-1 未选
        /// </summary>
        public int CheckState { get; set; }

        public bool IsJgcl { get; set; }

        /// <summary>
        /// 合并前的原始名称
        /// </summary>
        public string ORIN_1 { get; set; }

        /// <summary>
        /// 该行所指的材料行（组行时为组内第一条）
        /// </summary>
        public MatMergeItem bcl { get; set; }
    }
}
