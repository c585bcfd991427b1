/*
 * Holds an IDBInfo data access object, _dbResources, for the resource-layer DBInfoBll, plus an
 * internal static self slot that starts null.
 */
using RaldaZa.QD2013.Data.Common.Utils;
using RaldaZa.QD2013.Data.Resources.DAL;
using RaldaZa.QD2013.Data.Resources.ComposeResource;

namespace RaldaZa.QD2013.Data.Resources.ComposeResource
{
    /// <summary>
    /// DbInfo
    /// </summary>
    public class DBInfoBll
    {
        private readonly IDBInfo _dbResources;
        internal static DBInfoBll _Instance = null;
    }
}
