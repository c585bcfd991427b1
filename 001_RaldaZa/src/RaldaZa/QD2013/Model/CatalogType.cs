namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Level of a catalog in the project tree (GcCatalog.LX). Fb and Bfb are the section catalogs
    /// whose count gives the ID base of a new child catalog.
    /// </summary>
    public enum CatalogType
    {
        总工程 = 0,
        单项工程 = 1,
        单位工程 = 2,
        分部工程 = 3,
        分项工程 = 4,
        Fb = 5,
        Bfb = 6,
    }
}
