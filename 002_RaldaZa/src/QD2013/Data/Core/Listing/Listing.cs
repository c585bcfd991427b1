using RaldaZa.QD2013.Data.Common.Utils;
using RaldaZa.QD2013.Data.Core.Listing.Interface;
using RaldaZa.QD2013.Data.Core.Listing.Model;

namespace RaldaZa.QD2013.Data.Core.Listing
{
    /// <summary>
    /// 招标清单数据访问类
    /// </summary>
    public partial class Listing : BaseSqliteDbDal, IListing
    {
    }
}
