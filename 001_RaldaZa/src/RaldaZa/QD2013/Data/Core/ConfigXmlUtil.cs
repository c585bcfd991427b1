/*
 * Locates the SQLite database file named in Config.xml, by default the Config.xml in the
 * application base directory.
 */
using System;
using System.IO;
using System.Xml.Linq;

namespace RaldaZa.QD2013.Data.Core
{
    /// <summary>
    /// 读取程序目录下的 Config.xml 配置文件（数据访问层以 "DBpath" 作路径时从这里取库文件）
    /// </summary>
    public class ConfigXmlUtil
    {
        /// <summary>
        /// 配置文件名，位于程序目录
        /// </summary>
        public const string ConfigFileName = "Config.xml";

        private readonly string _configFile;

        public ConfigXmlUtil()
            : this(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigFileName))
        {
        }

        public ConfigXmlUtil(string configFile)
        {
            _configFile = configFile;
        }

        /// <summary>
        /// SQLite 库文件路径（&lt;SQLiteFilePath&gt; 元素，相对路径以程序目录为准）；没有配置时为 null
        /// </summary>
        public string SQLiteFilePath
        {
            get
            {
                // The file is re-read on every access, so edits take effect without a restart; a
                // missing file gives null.
                if (!File.Exists(_configFile))
                    return null;
                var element = XDocument.Load(_configFile).Root.Element("SQLiteFilePath");
                if (element == null || string.IsNullOrEmpty(element.Value.Trim()))
                    return null;
                // A relative value is joined to the config file's folder, so C:\App plus
                // data\qd.db gives C:\App\data\qd.db; an absolute value is returned as it is.
                return Path.Combine(Path.GetDirectoryName(_configFile), element.Value.Trim());
            }
        }
    }
}
