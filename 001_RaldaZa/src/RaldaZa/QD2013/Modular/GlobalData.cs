/*
 * Holds the program-wide library settings in static fields: the per-specialty ration and material
 * library lists, the custom ration and material library settings, a name-keyed config table and
 * the current project's info. OpenUserLibraries points both custom settings at user library files
 * in the given folder, creating each missing file from its SQL schema beside the program. It also
 * swaps the data center's listing libraries for the new listing file.
 */
using System.Collections.Generic;
using System.IO;

namespace RaldaZa.QD2013.Modular
{
    /// <summary>
    /// 程序全局的库设置：各专业的定额库、材料库，自定义定额库、自定义材料库的文件与默认读取方式，
    /// 以及按名称取的配置项与当前项目的信息
    /// </summary>
    public static class GlobalData
    {
        /// <summary>
        /// 配置项（名称 → 值）；没有的名称取到 null
        /// </summary>
        public static readonly ConfigTable Configs = new ConfigTable();

        /// <summary>
        /// 各专业的定额库（Specialty 为专业名，Path 为库文件）
        /// </summary>
        public static readonly List<BaseLibrary> RationDatabase = new List<BaseLibrary>();

        /// <summary>
        /// 各专业的材料库
        /// </summary>
        public static readonly List<BaseLibrary> MaterialDatabase = new List<BaseLibrary>();

        public static readonly CustomDatabaseSetting RationDatabaseCustom = new CustomDatabaseSetting();

        public static readonly CustomDatabaseSetting MaterialDatabaseCustom = new CustomDatabaseSetting();

        public static readonly ProjectManager.ProjectInfo ProjectInfo = new ProjectManager.ProjectInfo();

        /// <summary>
        /// The user libraries (用户补充定额, 用户补充材料, 用户补充清单) are files in the program's data folder, each made
        /// from its schema beside the program (SystemData/SystemConfig/UserLibraries) when it is not there yet.
        /// </summary>
        public static void OpenUserLibraries(string folder)
        {
            RationDatabaseCustom.DbFile = UserLibrary(folder, "补充定额库", false);
            MaterialDatabaseCustom.DbFile = UserLibrary(folder, "补充材料库", false);
            string listings = UserLibrary(folder, "补充清单库", true);
            // Removing every CGCQD library before adding means repeated calls leave exactly one
            // listing library of that type, the file just opened.
            DataCenter.QdDataCenter.ResourceBaseLibrarys.RemoveAll(p => p.LibraryType == LibraryTypeEnum.CGCQD);
            DataCenter.QdDataCenter.ResourceBaseLibrarys.Add(new BaseLibrary { Path = listings, LibraryType = LibraryTypeEnum.CGCQD });
        }

        /// <summary>The library's file, made with its tables (and a listing library's own, withListingTables) when missing.</summary>
        private static string UserLibrary(string folder, string name, bool withListingTables)
        {
            string path = Path.Combine(folder, name + ".db");
            // An existing file is returned as it is; the schema script runs only when the file is
            // first created.
            if (File.Exists(path))
                return path;
            // For example, folder "D:\data" and name "补充定额库" give the path D:\data\补充定额库.db and
            // the schema SystemData/SystemConfig/UserLibraries/补充定额库.sql.
            var helper = new Data.Common.Utils.SqLiteDbHelper(path);
            // Only the listing library gets the helper's own tables, created before its schema
            // script runs.
            if (withListingTables)
                helper.CreateTables();
            helper.ExecuteNonQuery(File.ReadAllText(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "SystemData", "SystemConfig", "UserLibraries", name + ".sql")));
            helper.Close();
            return path;
        }
    }

    /// <summary>
    /// 按名称取值的配置表
    /// </summary>
    public class ConfigTable
    {
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

        public string this[string name]
        {
            get
            {
                string value;
                // The null check is needed because Dictionary.TryGetValue throws on a null key; a
                // null or unknown name yields null.
                return name != null && _values.TryGetValue(name, out value) ? value : null;
            }
            // The setter adds or overwrites; a null name throws from the dictionary.
            set { _values[name] = value; }
        }
    }

    /// <summary>
    /// 自定义库：文件与默认读取的表、列、列值、条件、排序
    /// </summary>
    public class CustomDatabaseSetting
    {
        /// <summary>
        /// DbFile starts as an empty string, while the Default_ settings stay null until assigned.
        /// </summary>
        public string DbFile { get; set; } = string.Empty;
        public string Default_Table { get; set; }
        public string Default_Field_Name { get; set; }
        public string Default_Field_Value { get; set; }
        public string Default_Condition { get; set; }
        public string Default_Order { get; set; }
    }

    /// <summary>
    /// 专业相关配置项的名称（各段连起来即配置名）
    /// </summary>
    public static class SpecialtyResx
    {
        public const string Specialtyname = "Specialtyname";
        public const string your = "your";
        public const string CustomRationSpecialtyName = "CustomRationSpecialtyName";
    }

    /// <summary>
    /// 模板相关配置项的名称（各段连起来即配置名）
    /// </summary>
    public static class TemplateResx
    {
        public const string you = "you";
        public const string define = "define";
        public const string rationspeciality = "rationspeciality";
    }
}
