using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.DataProcess
{
    /// <summary>
    /// The ration lines the conversion dialogs page through, kept in the program per page (PageInfo.tabId); they are
    /// read from the local ration library (RationNavigationManager.TryLoadWenJianToList), where the dialogs once asked
    /// a server.
    /// </summary>
    public static class ClientApi
    {
        private static readonly Dictionary<string, List<HLItem>> _pages = new Dictionary<string, List<HLItem>>();

        /// <summary>
        /// The relation id of the ration last loaded into a conversion dialog.
        /// </summary>
        public static string DeCustomRenationGuid { get; private set; }

        /// <summary>
        /// The page takes the lines and its tree (when it has one) shows them.
        /// </summary>
        public static void RefreshTreeList(List<HLItem> list, PageInfo page)
        {
            if (page == null)
                return;
            _pages[page.tabId ?? ""] = list ?? new List<HLItem>();
            if (page.treeList != null)
                page.treeList.DataSource = list;
        }

        public static void SetDeCustomRenationGuid(string guid)
        {
            DeCustomRenationGuid = guid;
        }

        /// <summary>
        /// The lines of every page that belong to the ration of the relation id.
        /// </summary>
        public static List<HLItem> GetHlItems(string guid)
        {
            return _pages.Values.SelectMany(list => list).Where(line => line != null && line.HLId == guid).ToList();
        }
    }
}
