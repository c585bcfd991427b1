namespace RaldaZa.QD2013.WorkSpace.业绩备案
{
    /// <summary>
    /// What a node of the overview catalog tree stands for.
    /// </summary>
    public enum GcgkCatalogTagEnum
    {
        /// <summary>工程概况根节点</summary>
        GcgkRoot,
        /// <summary>分类（按代号筛选单位工程）</summary>
        Catalog,
        /// <summary>专业</summary>
        SpecialityCatalog,
        /// <summary>综合分类（单体、合并单元工程）</summary>
        ComprehensiveCatalog
    }

    /// <summary>
    /// How a file of the project's file list changed.
    /// </summary>
    public enum FileManagerOperation
    {
        Add,
        Modify
    }
}
