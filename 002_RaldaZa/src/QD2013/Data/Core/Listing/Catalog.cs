using RaldaZa.QD2013.Data.Common.Utils;
using RaldaZa.QD2013.Data.Core.Listing.Interface;
using RaldaZa.QD2013.Data.Core.Listing.Model;
using Dapper;


namespace RaldaZa.QD2013.Data.Core.Listing
{
    /// <summary>
    /// 目录数据访问类
    /// </summary>
    public partial class Catalog : BaseSqliteDbDal, ICatalog
    {
    }
}
