using System.IO;
using System.Linq;
using System.Windows.Forms;
using QB.Core.DataModels;
using QB.Model;

namespace QB.Core.Common
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public static class GetPath
    {
        private static string _path;

        private static string _pelviniapath;//文件历史目录

        /// <summary>
        /// 返回应用程序安装路径
        /// </summary>
        public static string AppPath
        {
            get { return _path; }
            private set { _path = value; }
        }

        /// <summary>
        /// 当前用户的文件目录
        /// </summary>
        public static string PelviniaPath
        {
            get { return _pelviniapath; }
            private set { _pelviniapath = value; }
        }

        /// <summary>
        /// Runs once, on first use of the class, and queries SQLite. If no online user row is
        /// found, PelviniaPath stays null.
        /// </summary>
        static GetPath()
        {
            _path = Application.StartupPath;
            _pelviniapath = GetUserFilePath() ;
        }

        /// <summary>
        /// 匹配文件路径
        /// </summary>
        /// <returns></returns>
        public static string GetProjectFilePath(string Folder = "", string ProjectFileDirName = "")
        {
            // ProjectFileDirName is ignored here. The result is always PelviniaPath, a backslash,
            // then Folder.
            return PelviniaPath + @"\" + Folder;
        }
        /// <summary>
        /// 如果 存储文件目录为 “file 文件历史” 此时 需要读取用户信息表的 path字段路径
        /// </summary>
        /// <returns></returns>
        public static string GetUserFilePath()
        {
            string path;
            using (SQLiteHelper sqLiteHelper = new SQLiteHelper(SQLiteDbProviderFactory.Instance))
            {
                // Reads the Path of the user marked online (isOnline=1). A null result keeps the
                // cached folder.
                path = sqLiteHelper.StringQuery("select Path from userinfo where isOnline=1;");
            }

            if (path == null)
                return _pelviniapath;
            // Overwrites the cached folder, so a later call picks up a different online user.
            _pelviniapath = path;
            return _pelviniapath;//_pelviniapath 为当前用户的file文件夹路径
        }

        public static string GetPelviniaPath(string Folder="", string ProjectFileDirName = "")
        {
            // A non-empty Folder wins, and ProjectFileDirName is used only when Folder is empty.
            // For example, Folder "" with "file" gives PelviniaPath\file.
            if (Folder != "")//打开历史文件夹
            {
                return PelviniaPath + @"\" + Folder;
            }
            return PelviniaPath + @"\" + ProjectFileDirName;// "file" 文件夹
        }
        /// <summary>
        /// 获取用户导出的xml文件中 所有定额名称
        /// </summary>
        /// <returns></returns>
        public static string GetUserHistoryPath(string path)
        {
            string gettitle = ParseXml.GetTitle(path);
            return gettitle;

        }

    }
}
