/*
 * Holds the folder layout for history project data and maps file names to paths inside it. Each
 * folder setter creates its folder, and UseConfig fills the shared Default instance from a root
 * path. The path methods build on those folders, so UseConfig or the setters must run before the
 * methods are used.
 */
using System;
using System.IO;

namespace RaldaZa.QD2013.QDBusiness.工程历史数据查询
{
    /// <summary>
    /// 数据检索所有配置信息
    /// </summary>
    public class GcDataSearchPath
    {
        /// <summary>
        /// 根文件夹
        /// </summary>
        public string RootPath
        {
            get => _rootPath;
            set
            {
                _rootPath = value;
                // Setting a path creates the folder when it is missing; a null value makes
                // Directory.CreateDirectory throw.
                EnsureDirectory(_rootPath);
            }
        }
        /// <summary>
        /// 工程文件根目录
        /// </summary>
        public string GcFilesPath
        {
            get => _gcFilesPath;
            set
            {
                _gcFilesPath = value;
                EnsureDirectory(_gcFilesPath);
            }
        }
        /// <summary>
        /// 索引文件目录
        /// </summary>
        public string IndexFilesPath
        {
            get => _indexFilesPath;
            set
            {
                _indexFilesPath = value;
                EnsureDirectory(_indexFilesPath);
            }
        }

		/// <summary>
		/// 人材机调差信息文件目录
		/// </summary>
		public string GcRyjInfoFilesPath
		{
			get => _gcRyjInfoFilesPath; set
			{
				_gcRyjInfoFilesPath = value;
				EnsureDirectory(_gcRyjInfoFilesPath);
			}
		}

		public string GetConfigFile()
		{
			// Reads Default's folder, not this instance's. When setting.xml is missing, it writes
			// a starter XML with one empty folder entry.
			string path = Path.Combine(Default.GcFilesPath, "setting.xml");
			if (!File.Exists(path))
			{
				var writer=File.AppendText(path);
				writer.Write(@"<?xml version=""1.0"" encoding=""utf-8"" ?>
<Main>
	<Folders>
		<Folder path="""" />
	</Folders>
</Main>
");
				writer.Flush();
				writer.Close();
			}
			return path;
		}
		/// <summary>
		/// 获取工程文件路径
		/// </summary>
		/// <param name="fileName">工程文件名称</param>
		/// <returns>工程文件路径</returns>
		public string GetGcFilePath(string fileName)
        {
            // The extension test is case-sensitive, so a.GC is rejected, while a.gc maps to
            // GcFilesPath\a.gc.
            if (Path.GetExtension(fileName) != ".gc")
            {
                throw new ArgumentOutOfRangeException("fileName", "精确历史工程文件为.gc格式。");
            }

            return Path.Combine(GcFilesPath, fileName);
        }
        /// <summary>
        /// 获取工程文件对应的索引文件路径
        /// </summary>
        /// <param name="hashCode">工程文件Md5码</param>
        /// <returns>索引文件路径</returns>
        public string GetGcFileIndexPath(string hashCode)
        {
            if (string.IsNullOrEmpty(hashCode))
            {
                throw new ArgumentNullException("hashCode", "工程文件对应的Md5码不能为空。");
            }

            return Path.Combine(IndexFilesPath, hashCode);
        }
        /// <summary>
        /// 获取总的索引文件路径
        /// </summary>
        /// <returns>总的索引文件路径</returns>
        public string GetMyIndexPath()
        {
            // This path is also the key of the total helper in the model's cache.
            return Path.Combine(GcFilesPath, "Default.gcdb");
        }

		public string GetGcRyjInfoFilePath(string fileId)
		{
			if (Path.GetExtension(fileId) != ".xml")
			{
				throw new ArgumentOutOfRangeException("fileId", "人材机调差json合并字典为.xml格式。");
			}

			return Path.Combine(GcRyjInfoFilesPath, fileId);
		}
		/// <summary>
		/// 清理所有文件夹
		/// </summary>
		public void Clear()
        {
            // Deletes the root first. In the layout UseConfig sets up, the other folders live
            // inside the root and are already gone by the later checks. The stored paths stay set,
            // but the folders are not recreated until a setter runs again.
            if (Directory.Exists(_rootPath))
            {
                Directory.Delete(_rootPath, true);
            }
            if (Directory.Exists(_gcFilesPath))
            {
                Directory.Delete(_gcFilesPath, true);
            }
            if (Directory.Exists(_indexFilesPath))
            {
                Directory.Delete(_indexFilesPath, true);
            }
        }

		public static void UseConfig(Func<string> initRootPathFunc)
		{
			// An empty result from initRootPathFunc falls back to 存储数据 under the user's Documents
			// folder.
			_rootDefaultPath = initRootPathFunc();
			if (string.IsNullOrEmpty(_rootDefaultPath))
			{
				_rootDefaultPath = GetRootDefaultPath();
			}
			_default.RootPath = _rootDefaultPath;
			var s = _rootDefaultPath;
			// 若参数不为null，则使用参数指定的路径
			if (!string.IsNullOrEmpty(s))
			{
				try
				{
					//存储工程数据根目录
					var StorageFolder = s;

					//历史工程数据路径
					var str_GcLocation = StorageFolder + @"\历史工程数据";
					//索引文件夹
					var str_Index = StorageFolder + @"\历史工程数据" + @"\imdex";
					//供第三方使用的和人材机调差的sydr东西路径
					var stMrRyjInfo = StorageFolder + @"\历史工程数据" + @"\mrRyjInfo";
					// Each setter creates its folder: the data folder is root\历史工程数据, with imdex
					// and mrRyjInfo below it. Any failure is logged and not thrown.
					_default.RootPath = StorageFolder;
					_default.GcFilesPath = str_GcLocation;
					_default.IndexFilesPath = str_Index;
					_default.GcRyjInfoFilesPath = stMrRyjInfo;
					_default.GetConfigFile();
				}
				catch (Exception ex)
				{
					RaldaZa.Framework.Core.Logger.Error(ex.Message + "\r" + ex.StackTrace);

				}
			}
		}

		static string GetRootDefaultPath()
		{
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), @"存储数据\");
		}

		static string _rootDefaultPath;
		static GcDataSearchPath _default = new GcDataSearchPath();
        /// <summary>
        /// 默认路径
        /// </summary>
        public static GcDataSearchPath Default => _default;
        /// <summary>
        /// 构造函数
        /// </summary>
        public GcDataSearchPath()
        {
        }

        string _rootPath;
        string _gcFilesPath;
        string _indexFilesPath;
        string _gcRyjInfoFilesPath;
        internal static void EnsureDirectory(string dir)
        {
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
        }
    }
}
