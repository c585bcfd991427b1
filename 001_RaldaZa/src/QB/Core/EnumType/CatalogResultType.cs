namespace QB.Core.EnumType
{
    /// <summary>
    /// Kind of a catalog node (Catalog.CatalogType). XmCategory nodes only group bill rows and
    /// QbInvalid nodes are left out of the evaluation; the item walks skip both with their subtree.
    /// 0 is an ordinary node that has not been marked.
    /// </summary>
    public enum CatalogResultType
    {
        QbInvalid = 1,
        XmCategory = 2,
    }
}
