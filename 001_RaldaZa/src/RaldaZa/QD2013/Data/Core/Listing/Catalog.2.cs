using RaldaZa.QD2013.Data.Core.Listing.Interface;
using RaldaZa.QD2013.Data.Core.Listing.Model;

namespace RaldaZa.QD2013.Data.Core.Listing
{
    /// <summary>
    /// 数据访问类:Catalog
    /// </summary>
    public partial class Catalog : BaseSqliteDbDal, ICatalog
    {
    }
}
