namespace RaldaZa.UIControl
{
    /// <summary>
    /// 插入节点相对兄弟节点的位置
    /// </summary>
    public enum InsertNodePosition
    {
        /// <summary>
        /// 之前
        /// </summary>
        inpBefore,
        /// <summary>
        /// 之后
        /// </summary>
        inpAfter
    }
}
