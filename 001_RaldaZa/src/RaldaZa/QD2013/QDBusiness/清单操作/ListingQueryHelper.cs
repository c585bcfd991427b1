/*
 * Clears what an earlier search left on a listing by resetting its tree text to its name.
 */
using RaldaZa.QD2013.Data.Core.Listing.Model;

namespace RaldaZa.QD2013.QDBusiness.清单操作
{
    /// <summary>
    /// 清单查找的辅助：清除一条清单上次查找留下的标记
    /// </summary>
    public static class ListingQueryHelper
    {
        /// <summary>
        /// 清单在目录树上的文字回到其名称（查找 key 前调用）
        /// </summary>
        public static void CatalogTreeEx(Listing listing, string key)
        {
            // A null listing is ignored. Otherwise whatever Tag held before is overwritten.
            if (listing != null)
                listing.Tag = listing.Name;
        }
    }
}
