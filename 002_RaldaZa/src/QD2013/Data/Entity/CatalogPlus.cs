/*
 * Subclass of Catalog that carries a private List<Catalog> named _CLB.
 */
using System.Collections.Generic;


namespace RaldaZa.QD2013.Data.Entity
{
    /// <summary>
    /// 对实体CatalogPlus的序列化
    /// </summary>
    public class CatalogPlus : Catalog
    {
        private List<Catalog> _CLB;
    }
}
