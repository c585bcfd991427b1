using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace RaldaZa.QD2013.ProjectManager
{
    /// <summary>
    /// The project manager's settings for this run: the list it shows (1: projects, 2: schemes),
    /// its folders and the keys its options are stored under.
    /// </summary>
    public static class QDConfig
    {
        /// <summary>1: 工程 (projects), 2: 方案 (schemes).</summary>
        public static int CatTypeNum { get; set; } = 1;

        public static string ProjectName { get; set; }
        public static string SchemeName { get; set; }
        public static string HelpName { get; set; }
        public static string FavoriteName { get; set; }

        /// <summary>The root folder ids of the project and the scheme trees.</summary>
        public static int ProjectDirId { get; set; } = 1;
        public static int SchemeDirId { get; set; } = 2;

        /// <summary>The folder last chosen in the tree.</summary>
        public static int SelectDirId { get; set; }

        /// <summary>The folder database's table of the list shown (both lists are kept in tb_dir).</summary>
        public static string ProjectType
        {
            get { return "tb_dir"; }
        }

        public const string ProjectManagerTreeViewExpand = "ProjectManagerTreeViewExpand";

        public static string CompanyName { get; set; } = string.Empty;

        public static string AppVersion
        {
            get { return typeof(QDConfig).Assembly.GetName().Version.ToString(); }
        }

        /// <summary>The program's working folder (快捷方式 and the like under it).</summary>
        public static string WPath
        {
            get { return Environment.CurrentDirectory; }
        }

        /// <summary>Where deleted project files are moved.</summary>
        public static string DeletedPath
        {
            get { return Path.Combine(Environment.CurrentDirectory, "MyProject", "已删除工程"); }
        }

        /// <summary>The number the next new project gets (工程编号), one past the last stored.</summary>
        public static int ProjectAutoNum { get; private set; }

        public static void CreateProjectAutoNum()
        {
            int last;
            int.TryParse(DataStorage.LoadOption("ProjectAutoNum"), out last);
            ProjectAutoNum = last + 1;
        }
    }

    /// <summary>
    /// The project manager's options, kept by name in the program's settings folder
    /// (SystemData/SystemConfig/工程管理器.xml).
    /// </summary>
    public static class DataStorage
    {
        public static string OptionFile
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SystemData", "SystemConfig", "工程管理器.xml"); }
        }

        /// <summary>The option's value, null when it was never saved.</summary>
        public static string LoadOption(string name)
        {
            if (!File.Exists(OptionFile))
                return null;
            XElement option = XElement.Load(OptionFile).Elements("Option").FirstOrDefault(e => (string)e.Attribute("Name") == name);
            return option == null ? null : (string)option.Attribute("Value");
        }

        public static void SaveOption(string name, string value)
        {
            XElement root = File.Exists(OptionFile) ? XElement.Load(OptionFile) : new XElement("Options");
            XElement option = root.Elements("Option").FirstOrDefault(e => (string)e.Attribute("Name") == name);
            if (option == null)
                root.Add(option = new XElement("Option", new XAttribute("Name", name)));
            option.SetAttributeValue("Value", value);
            Directory.CreateDirectory(Path.GetDirectoryName(OptionFile));
            root.Save(OptionFile);
        }
    }

    /// <summary>
    /// The project manager's layout settings and the program version its folders are named by.
    /// </summary>
    public static class ProjectConfig
    {
        public static string VersionDesc
        {
            get { return "V" + typeof(ProjectConfig).Assembly.GetName().Version; }
        }

        /// <summary>The name column's alignment in the project list (1: left, 2: centre).</summary>
        public static int ProjectLeftOrCenter { get; set; } = 1;

        /// <summary>The name column's alignment in the scheme list (1: left, 2: centre).</summary>
        public static int SchemeLeftOrCenter { get; set; } = 1;
    }
}
