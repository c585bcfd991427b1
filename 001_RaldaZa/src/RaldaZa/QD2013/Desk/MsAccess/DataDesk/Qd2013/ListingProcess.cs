/*
 * Looks up listings in one opened library, by a comma list of quoted codes, through a single
 * shared instance.
 */
using System.Data;
using System.Linq;
using RaldaZa.QD2013.Data.Core.Listing;
using RaldaZa.QD2013.DataCenter;

namespace RaldaZa.QD2013.Desk.MsAccess.DataDesk.Qd2013
{
    /// <summary>
    /// 系统维护用的清单库查询：在打开的库中取系统清单库（给了库名时取同名的库，否则取第一个不是自定义清单库的）
    /// </summary>
    public class ListingProcess
    {
        private static readonly ListingProcess _instance = new ListingProcess();

        public static ListingProcess GetInstance()
        {
            return _instance;
        }

        /// <summary>
        /// 编号在 bhs（'a','b' 形式）中的清单；没有这样的库时为 null
        /// </summary>
        public DataTable GetDataByBhs(string bhs, string listingName = null)
        {
            // With no listingName, the first opened library whose type is not CGCQD is used; with
            // a name, the first whose DataName matches exactly. Either way, the order returned by
            // GetOpenedLibraries decides ties.
            BaseLibrary library = DataEngine.GetOpenedLibraries().FirstOrDefault(p =>
                listingName == null ? p.LibraryType != LibraryTypeEnum.CGCQD : p.DataName == listingName);
            return library == null ? null : new ListingBll(library.Path, null).GetAllListByBHList(bhs);
        }
    }
}
