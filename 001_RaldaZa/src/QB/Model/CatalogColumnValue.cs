using System;

namespace QB.Model
{
    /// <summary>
    /// One column's value of a sheet row.
    /// </summary>
    [Serializable]
    public class CatalogColumnValue
    {
        public string CatalogUnit { get; set; }
        public string CatalogValue { get; set; }
    }
}
