using RaldaZa.QD2013.Data.Common.Utils;
using RaldaZa.QD2013.Data.Core.Listing.Interface;
using RaldaZa.QD2013.Data.Core.Listing.Model;
using System.Xml.Schema;

namespace RaldaZa.QD2013.Data.Core.Listing
{
    /// <summary>
    /// 数据访问类:WorkContents
    /// </summary>
    public partial class WorkContents : BaseSqliteDbDal, IWorkContents
    {
    }
}
