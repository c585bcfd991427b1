/*
 * Data access class for listing properties over the SQLite database at the given path and
 * password, typed as IListingProperties so the business layer can hold it through that interface.
 */
using RaldaZa.QD2013.Data.Core.Listing.Model;

namespace RaldaZa.QD2013.Data.Core.Listing
{
    /// <summary>
    /// 清单属性 数据访问层类
    /// </summary>
    public class CustomListingProperties : BaseSqliteDbDal, RaldaZa.QD2013.Data.Core.Listing.Interface.IListingProperties
    {
        public CustomListingProperties(string path, string pwd)
            : base(path, pwd)
        { }
    }
}
