/*
 * Partial DBInfoBll portion that holds a readonly IDBInfo for data access.
 */
using RaldaZa.QD2013.Data.Resources.DAL;

namespace RaldaZa.QD2013.Data.Resources.ComposeResource
{
    /// <summary>
    /// 资源子目录BLL
    /// </summary>
    public partial class DBInfoBll
    {
        private readonly IDBInfo dbInfo;
    }
}
