namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// The levels of the project's tree the node statistics window opens and closes; the numbers are the
    /// names of that window's 展开/隐藏 menu items (1 项目, 2 单位工程, 3 单项工程).
    /// </summary>
    public enum GcCatalogTypeEnum
    {
        Other = 0,
        Dep2Level = 1,
        DwCatalog = 2,
        SubDxCatalog = 3,
    }
}
