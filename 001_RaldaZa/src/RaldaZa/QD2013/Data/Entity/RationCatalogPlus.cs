/*
 * Gives RationCatalog and Catalog a settable list of child entries, so one record can hold its
 * next level down. Children are typed as the base class, so reaching deeper levels needs a cast
 * back to the Plus type.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.Data.Entity
{
    /// <summary>
    /// RationCatalogPlus
    /// </summary>
    public class RationCatalogPlus : RaldaZa.QD2013.Data.Entity.RationCatalog
    {
        #region 私有变量
        /// <summary>
        /// Starts null, and so does the CatalogPlus list; a list must be assigned before children
        /// can be added.
        /// </summary>
        private List<RationCatalog> m_ChildCatalogs;
        #endregion
        #region 公共属性
        /// <summary>
        /// 下级章节
        /// </summary>
        public List<RationCatalog> ChildCatalogs
        {
            get { return m_ChildCatalogs; }
            set { m_ChildCatalogs = value; }
        }
        #endregion
    }

    /// <summary>
    /// CatalogPlus
    /// </summary>
    public partial class CatalogPlus : Catalog
    {
        #region 私有变量
        private List<Catalog> m_ChildCatalogs;
        #endregion
        #region 公共属性
        /// <summary>
        /// 下级章节
        /// </summary>
        public List<Catalog> ChildCatalogs
        {
            get { return m_ChildCatalogs; }
            set { m_ChildCatalogs = value; }
        }
        #endregion
    }
}
