/*
 * Data-access class for Ration over the SQLite base. Its readonly _rationName can be assigned only
 * during construction.
 */
using RaldaZa.QD2013.Data.Common.Utils;
using RaldaZa.QD2013.Data.Core.Standard.Interface;
using RaldaZa.QD2013.Data.Core.Standard.Model;

namespace RaldaZa.QD2013.Data.Core.Standard
{
    /// <summary>
    /// 数据访问类:Ration
    /// </summary>
    public partial class Ration : BaseSqliteDbDal, IRation
    {
        private readonly string _rationName;
    }
}
