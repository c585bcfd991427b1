/*
 * Subclass of RationCatalog that holds a private list of RationCatalog objects named _children.
 */
using System.Collections.Generic;


namespace RaldaZa.QD2013.Data.Entity
{
    /// <summary>
    /// RationCatalogPlus
    /// </summary>
    public class RationCatalogPlus : RationCatalog
    {
        #region 私有变量
        private List<RationCatalog> _children;
        #endregion
    }
}
