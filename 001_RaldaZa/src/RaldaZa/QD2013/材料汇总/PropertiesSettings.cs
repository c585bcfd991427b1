/*
 * Holds the options as a lazily created singleton, read once from a JSON file on first access to
 * Default. Later reads return the same cached instance. Save serializes the current values back to
 * that file. Property initializers supply the defaults used when the file is missing or
 * unreadable.
 */
using System;
using System.IO;
using Newtonsoft.Json;

namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// The market price adjustment window's (ScjTzForm) options the user set last, kept in the user's
    /// application data folder (Save writes them; the first use reads them, else the defaults).
    /// </summary>
    public class PropertiesSettings
    {
        private static PropertiesSettings _default;

        /// <summary>
        /// Points to a per-user file under the roaming application data folder, in a RaldaZa
        /// subfolder.
        /// </summary>
        private static string FilePath
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "RaldaZa", "ScjTzForm.json"); }
        }

        public static PropertiesSettings Default
        {
            get
            {
                // The file is read only on the first access and the result is cached for the rest
                // of the process.
                if (_default == null)
                {
                    try
                    {
                        // When no file exists, _default stays null and falls through to a new
                        // instance with default values.
                        if (File.Exists(FilePath))
                            _default = JsonConvert.DeserializeObject<PropertiesSettings>(File.ReadAllText(FilePath));
                    }
                    catch (JsonException)
                    {
                        _default = null;
                    }
                    // This also covers a file whose content deserializes to null, such as the
                    // literal text null.
                    if (_default == null)
                        _default = new PropertiesSettings();
                }
                return _default;
            }
        }

        public int 禁用单价位数 { get; set; }
        public string 供应方式 { get; set; } = "";
        public double 福州定额系数 { get; set; } = 1;
        public bool 除去不补价 { get; set; }
        public bool 仅显示人工 { get; set; }
        public bool 仅显示机械 { get; set; }
        public bool 仅显示主材 { get; set; }
        public bool 仅显示辅材 { get; set; }
        public bool 仅显示设备 { get; set; }
        public bool 仅显示主要材料 { get; set; }
        public bool 是否自动补价 { get; set; }
        public bool 自动补价内容 { get; set; }
        /// <summary>
        /// A value of -1 here and in 自动补价分类行 means nothing has been chosen yet.
        /// </summary>
        public int 自动补价价格来源 { get; set; } = -1;
        public bool 合并已补价 { get; set; }
        public string 指定类别材料补价 { get; set; } = "";
        public int 自动补价分类行 { get; set; } = -1;
        public bool 是否启用报价历史 { get; set; }
        public string 类别过滤器 { get; set; } = "";

        public void Save()
        {
            // The folder is created first because WriteAllText fails when the directory does not
            // exist.
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(this, Formatting.Indented));
        }
    }
}
