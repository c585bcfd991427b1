/*
 * Fills tree lists for the user-supplemented listing screens. Listings are chosen by parent
 * catalog or by an id list, filtered by a text match on number or name, and ordered by sort index
 * then id. A second method fills one listing's features and work contents. Each node's Tag holds
 * its source object, so later handlers can get back to it from the node.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Data.Core.Listing.Model;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.QDBusiness.frmManager
{
    /// <summary>
    /// 用户补充清单的清单表与其特征、工作内容表
    /// </summary>
    public static class frmUserCustomQd
    {
        /// <summary>
        /// 目录 catalogId 下的清单（编号或名称含 filter 的）放入树表
        /// </summary>
        public static void CreateTreeListChild(List<Listing> listings, int catalogId, string filter, cxTreeList treeList)
        {
            // Nodes are added at root level (parent null), so the result is flat; the tree list is
            // not cleared here, and calling this again appends the same rows again.
            foreach (Listing listing in listings.Where(l => l.ParentId == catalogId && Matches(l, filter)).OrderBy(l => l.SortIndex).ThenBy(l => l.Id))
                treeList.AppendNode(listing, null).Tag = listing;
        }

        /// <summary>
        /// ID 在 ids 中的清单（编号或名称含 filter 的）放入树表
        /// </summary>
        public static void CreateTreeListChild(List<Listing> listings, List<string> ids, string filter, cxTreeList treeList)
        {
            // Ids are compared as text: a listing with Id 12 matches "12" but not "012".
            foreach (Listing listing in listings.Where(l => ids.Contains(l.Id.ToString()) && Matches(l, filter)).OrderBy(l => l.SortIndex).ThenBy(l => l.Id))
                treeList.AppendNode(listing, null).Tag = listing;
        }

        private static bool Matches(Listing listing, string filter)
        {
            // An ordinal, case-sensitive substring match on number or name; a null or empty filter
            // accepts everything, and a null number or name counts as "".
            return string.IsNullOrEmpty(filter) || (listing.BH ?? "").Contains(filter) || (listing.MC ?? "").Contains(filter);
        }

        /// <summary>
        /// 一条清单的特征（特征项、特征描述）与工作内容放入树表
        /// </summary>
        public static void CreateListingContentTreeList(List<CustomListingWorkContents> workContents, List<ListingProperties> properties, cxTreeList treeList)
        {
            // Features come first and work contents after them, each ordered by Idx, all at root
            // level with two text columns per row.
            foreach (ListingProperties property in properties.OrderBy(p => p.Idx))
                treeList.AppendNode(new object[] { property.PropertiesName, property.PropertiesValue }, null).Tag = property;
            foreach (CustomListingWorkContents content in workContents.OrderBy(w => w.Idx))
                treeList.AppendNode(new object[] { content.Tzxm, content.Tzms }, null).Tag = content;
        }
    }
}
