/*
 * Reads the user's custom ration library through the shared RationEngine, falling back to empty
 * tables when no library file is configured or the file is absent.
 */
using System.Data;
using RaldaZa.QD2013.DataProcess;

namespace RaldaZa.QD2013.BaseNavigation
{
    /// <summary>
    /// 读用户补充定额库（自定义定额库）：目录表与定额表
    /// </summary>
    public class RationNavigationReader
    {
        /// <summary>
        /// 补充定额库的目录表；rations 为库中全部定额。没有补充定额库时两者都是空表。
        /// </summary>
        public DataTable GetCustomRationClass(out DataTable rations)
        {
            string path = RationNavigationManager.RationEngine.CustomLibraryPath;
            // A null or empty path and a path to a file that does not exist are handled alike.
            bool exists = !string.IsNullOrEmpty(path) && System.IO.File.Exists(path);
            rations = exists ? RationNavigationManager.RationEngine.GetCustomRation(path) : new DataTable();
            if (exists)
                return RationNavigationManager.RationEngine.GetCatalogData(path);
            // The empty catalog still carries the columns ID, Idx, Name and ParentID, while the
            // empty rations table has no columns.
            var catalogs = new DataTable();
            catalogs.Columns.Add("ID", typeof(int));
            catalogs.Columns.Add("Idx", typeof(int));
            catalogs.Columns.Add("Name", typeof(string));
            catalogs.Columns.Add("ParentID", typeof(int));
            return catalogs;
        }
    }
}
