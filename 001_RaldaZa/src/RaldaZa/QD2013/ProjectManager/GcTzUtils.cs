using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using RaldaZa.Framework.Extensions;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.ProjectManager;

namespace RaldaZa.QD2013.ProjectManager
{
    /// <summary>
    /// Static entry point. Every call goes through one shared GcTzHelper, so all callers see the
    /// same cached settings tree and the same unsaved edits.
    /// </summary>
    public static class GcTzUtils
    {
        private static GcTzHelper _gcTzHelper;


        public static GcTzHelper GcTzHelper
        {
            // The helper is created on first access. GcTzSettingsFilePath is read only at that
            // moment, so later changes to it are not picked up.
            get { return _gcTzHelper ?? (_gcTzHelper = new GcTzHelper(AppPath.UserPath.GcTzSettingsFilePath)); }
        }

        /// <summary>
        /// 获取快捷菜单配置
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> GetRegedit()
        {
            // Returns null when the settings hold no shortcut list.
            return GcTzHelper.GetRegedit();
        }

        /// <summary>
        /// 创建快捷菜单配置
        /// </summary>
        /// <param name="selectPath"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static bool CreateRegedit(string selectPath, string name)
        {
            // A path that is already registered shows a message and returns false.
            return GcTzHelper.CreateRegedit(selectPath, name);
        }

        /// <summary>
        /// 重命名快捷菜单
        /// </summary>
        /// <param name="oldName"></param>
        /// <param name="newName"></param>
        /// <returns></returns>
        public static bool ReNameRegedit(string oldName, string newName)
        {
            // Returns true only when an entry named oldName exists; the new name is not checked
            // for duplicates.
            return GcTzHelper.ReNameRegedit(oldName, newName);
        }

        /// <summary>
        /// 删除快捷菜单配置
        /// </summary>
        /// <param name="name">规则库名</param>
        /// <returns></returns>
        public static bool DeleteRegedit(string name)
        {

            // Removes only the first entry with this name.
            return GcTzHelper.DeleteRegedit(name);
        }

        /// <summary>
        /// 替换快捷菜单配置的路径
        /// </summary>
        /// <param name="name">规则库名</param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool ReplaceRegeditPath(string name, string value)
        {
            return GcTzHelper.ReplaceRegeditPath(name, value);
        }

        /// <summary>
        /// 移动规则库至下一位置
        /// </summary>
        /// <param name="name"></param>
        /// <param name="i"></param>
        /// <returns></returns>
        public static bool MoveRegedit(string name, int i)
        {

            // i is the zero-based final position. An unknown name or an out-of-range index returns
            // false.
            return GcTzHelper.MoveRegedit(name, i);
        }

        /// <summary>
        /// 获取工程目录下子目录列表
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static Dictionary<string, string> GetDirectory(string path)
        {
            // Returns null when there is no specialty list; repeated names throw.
            return GcTzHelper.GetDirectory(path);
        }

        /// <summary>
        ///删除工程目录文件
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static bool DeleteProjectFile(string path)
        {
            // Deletes recursively. Returns false when the folder is missing or cannot be deleted.
            return GcTzHelper.DeleteProjectFile(path);
        }

        /// <summary>
        /// 删除工程专业目录文件
        /// </summary>
        /// <param name="infos"></param>
        /// <param name="path"></param>
        /// <param name="fileNames"></param>
        /// <returns></returns>
        public static bool DeleteGcDirectory(List<ProjectInfo> infos, string path, List<string> fileNames)
        {
            // Refuses while infos still holds projects of the directory.
            return GcTzHelper.DeleteGcDirectory(infos, path, fileNames);
        }

        /// <summary>
        /// 保存排序结果
        /// </summary>
        /// <param name="path"></param>
        /// <param name="fileNames"></param>
        /// <returns></returns>
        public static bool SaveOrderFile(string path, List<string> fileNames)
        {
            // Only fileNames[0] is used as the new set name.
            return GcTzHelper.SaveOrderFile(path, fileNames);
        }


        /// <summary>
        /// 创建新的工程目录
        /// </summary>
        /// <param name="path"></param>
        /// <param name="fileNames"></param>
        /// <returns></returns>
        public static bool CreateDirectory(string path, List<string> fileNames)
        {
            // Always returns false; problems appear in one message box.
            return GcTzHelper.CreateDirectory(path, fileNames);
        }

        /// <summary>
        ///  重命名工程目录
        /// </summary>
        /// <param name="oldPath"></param>
        /// <param name="newPath"></param>
        /// <param name="fileNames"></param>
        /// <returns></returns>
        public static bool ReNameDirectory(string oldPath, string newPath, List<string> fileNames)
        {
            return GcTzHelper.ReNameDirectory(oldPath, newPath, fileNames);
        }

        /// <summary>
        /// 打开文件
        /// </summary>
        /// <param name="path"></param>
        public static void OpenSelectFile(string path)
        {
            GcTzHelper.OpenSelectFile(path);
        }

        /// <summary>
        /// 获取该目录下文件列表
        /// </summary>
        /// <param name="path"></param>
        /// <param name="isShowChild"></param>
        /// <param name="filter"></param>
        /// <param name="isDeep"> 是否深层读取各个文件的Project信息（用于导出操作）</param>
        /// <returns></returns>
        public static List<ProjectInfo> GetProjectFile(string path, bool isShowChild, FilterParas filter, bool isDeep = false)
        {

            return GcTzHelper.GetProjectFile(path, isShowChild, filter, isDeep);

        }
        /// <summary>
        /// 获取该目录下文件列表
        /// </summary>
        /// <param name="path"></param>
        /// <param name="isShowChild"></param>
        /// <param name="filter"></param>
        /// <param name="isDeep"> 是否深层读取各个文件的Project信息（用于导出操作）</param>
        /// <returns></returns>
        public static List<ProjectInfo> GetProjectFile(List<FileSystemInfo> files, bool isShowChild, FilterParas filter, bool isDeep = false)
        {

            // Results keep input order. Returns null after showing the error if the query fails.
            return GcTzHelper.GetProjectFile(files, filter, isDeep);

        }

        /// <summary>
        /// 打开工程
        /// </summary>
        /// <param name="path"></param>
        public static void OpenProjectFile(string path)
        {
            GcTzHelper.OpenProjectFile(path);
        }

        /// <summary>
        ///  创建新工程
        /// </summary>
        public static void CreateProjectFile()
        {
            GcTzHelper.CreateProjectFile();
        }

        /// <summary>
        /// 取得文件信息
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="isDeep"> 是否深层读取各个文件的Project信息（用于导出操作）</param>
        /// <returns></returns>
        public static ProjectInfo GetProjectInfo(string filePath, bool isDeep = false)
        {
            // Returns null on any failure instead of throwing.
            return GcTzHelper.GetProjectInfo(filePath, isDeep);
        }

        /// <summary>
        /// 重命名工程文件
        /// </summary>
        /// <param name="path"></param>
        /// <param name="newName"></param>
        /// <returns></returns>
        public static bool ReNameProjectFile(string path, string newName)
        {


            return GcTzHelper.ReNameProjectFile(path, newName);
        }


        /// <summary>
        ///  复制并重命名工程文件
        /// </summary>
        /// <param name="path"></param>
        /// <param name="newName"></param>
        /// <returns></returns>
        public static bool CopyProjectFile(string path, string newName)
        {

            return GcTzHelper.CopyProjectFile(path, newName);
        }
        /// <summary>
        /// 导入（复制）工程文件
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static List<string> ImportProjectFile(string path, List<string> list, string spcName)
        {
            // Returns null after a message when an error occurs or the chosen specialty folder is
            // missing.
            return GcTzHelper.ImportProjectFile(path, list, spcName);


        }
        /// <summary>
        /// 导出（复制）工程文件
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static void ExportProjectFile(string filePath)
        {
            GcTzHelper.ExportProjectFile(filePath);
        }
        /// <summary>
        /// 导出（复制）工程文件
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static void ExportProjectFile(string exportPath, string[] filePaths)
        {
            GcTzHelper.ExportProjectFile(exportPath, filePaths);
        }
        /// <summary> 
        /// 在“工程试算”中打包文件
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static void ExportProjectPageFile(string[] filePaths)
        {
            // filePaths must hold at least one path.
            GcTzHelper.ExportProjectPageFile(filePaths);
        }



        /// <summary>
        /// 打开本地文件夹
        /// </summary>
        /// <param name="path"></param>
        public static bool OpenFileDir(string path)
        {
            return GcTzHelper.OpenFileDir(path);
        }


        /// <summary>
        /// 获取项目文件列表专业
        /// </summary>
        /// <returns></returns>
        public static List<ColumnHeader> GetProjectListColumns()
        {
            return GcTzHelper.GetProjectListColumns();
        }
        /// <summary>
        /// 获取项目文件列表专业的比较参数
        /// </summary>
        /// <returns></returns>
        public static List<GcTzRadioButton> GetRadioButtons()
        {
            return GcTzHelper.GetRadioButtons();
        }
    }
}
