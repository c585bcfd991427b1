using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.工作特征
{
    /// <summary>
    /// The item lists of a project as the bill filter reads them: its bills (the catalogs' own items),
    /// its rations (the items under the bills) and of those the user's own (补充) rations, over the
    /// catalog the lists are set to.
    /// </summary>
    public class ProjectItemLists
    {
        private GcCatalog _scope;

        public ProjectItemLists(GcCatalog scope)
        {
            _scope = scope;
        }

        public List<XmItem> QDItemList
        {
            get { return _scope == null ? new List<XmItem>() : _scope.GetXmItems(false); }
        }

        public List<XmItem> QUOTAItemList
        {
            get
            {
                if (_scope == null)
                    return new List<XmItem>();
                List<XmItem> bills = QDItemList;
                return _scope.GetXmItems(true).Where(x => !bills.Contains(x)).ToList();
            }
        }

        public List<XmItem> DefinedQuotas
        {
            get { return QUOTAItemList.Where(x => x.IsBcItem).ToList(); }
        }

        /// <summary>
        /// Sets the lists to the catalog (null keeps them as they are).
        /// </summary>
        public void ExtendEndByCatalog(GcCatalog catalog, ExtendLevel level)
        {
            if (catalog != null)
                _scope = catalog;
        }
    }
}
