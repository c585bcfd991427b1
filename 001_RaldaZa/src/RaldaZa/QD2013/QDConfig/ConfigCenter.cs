using System;
using System.IO;
using System.Text;
using Newtonsoft.Json;

namespace RaldaZa.QD2013.QDConfig
{
    /// <summary>
    /// Settings kept as one JSON file per settings class in the cache folder beside the program; a class reads
    /// its file with Get and writes it back with its own Save.
    /// </summary>
    public static class ConfigCenter
    {
        public static string PathOf(Type type)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "cache", type.Name + ".json");
        }

        public static T Get<T>() where T : new()
        {
            string path = PathOf(typeof(T));
            if (File.Exists(path))
            {
                try
                {
                    T read = JsonConvert.DeserializeObject<T>(File.ReadAllText(path, Encoding.UTF8));
                    if (read != null)
                        return read;
                }
                catch (Exception ert)
                {
                    RaldaZa.Framework.Core.Logger.Error(ert.ToString());
                }
            }
            return new T();
        }

        public static void Save(object config)
        {
            string path = PathOf(config.GetType());
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, JsonConvert.SerializeObject(config), Encoding.UTF8);
        }
    }

    /// <summary>
    /// 智能组价的匹配方式: similar (the same 9-digit code prefix and name) or exact (the same full code and name).
    /// </summary>
    public class SmartCompositionSimilarModeConfig
    {
        public bool EnableSimilarMode { get; set; } = true;

        private static SmartCompositionSimilarModeConfig _current;

        /// <summary>The setting as last read or saved.</summary>
        public static SmartCompositionSimilarModeConfig Current
        {
            get { return _current ?? (_current = ConfigCenter.Get<SmartCompositionSimilarModeConfig>()); }
        }

        public void Save()
        {
            ConfigCenter.Save(this);
            _current = this;
        }
    }

    public enum GuideCatalog
    {
        智能匹配学习参数配置
    }

    /// <summary>
    /// The program's guideline pages, kept as local files under SystemData/Guidelines.
    /// </summary>
    public static class DispService
    {
        public static string GetGuidelinesUrl(GuideCatalog catalog)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SystemData", "Guidelines", catalog + ".html");
        }
    }
}
