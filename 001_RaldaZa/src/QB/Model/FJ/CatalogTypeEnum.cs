namespace QB.Model.FJ
{
    /// <summary>Kind of catalog node read from the exchange file: 单项工程, 单位工程, 分部工程.</summary>
    public enum CatalogTypeEnum
    {
        DXGC = 1,
        DWGC = 2,
        FBGC = 3,
    }
}
