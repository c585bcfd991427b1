namespace RaldaZa.QD2013
{
    /// <summary>
    /// 工作区的操作模式（视图扩展创建时记下，见 XmViewExpansion、DocumentViewExpansion）
    /// </summary>
    public enum WorkspaceOperationMode
    {
        /// <summary>可编辑</summary>
        Edit,

        /// <summary>只读</summary>
        ReadOnly,
    }
}
