/*
 * Keeps one static configuration file path, ConfigPath, and reads or writes that file either as an
 * XML-serialized object of any type or as raw text. ConfigPath must be assigned before any read or
 * write call. GetConfigPath<T> only computes a candidate path from the type's name, and nothing in
 * this class assigns that result to ConfigPath. UpdateConfig and GetConfig form one pair that goes
 * through Serialize and Deserialize. WriteConfig and ReadConfig form a second pair that moves
 * plain text using Encoding.Default.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace RaldaZa.Framework.Helper
{
    /// <summary>
    /// 配置管理辅助类
    /// </summary>
    public class ConfigHelper
    {
        /// <summary>
        /// 配置文件路径
        /// </summary>
        public static string ConfigPath;

        /// <summary>
        /// The program's folder (no separator at the end).
        /// </summary>
        public static string BaseDirectory
        {
            get { return System.Windows.Forms.Application.StartupPath; }
        }

        /// <summary>
        /// 获取配置文件默认路径
        /// </summary>
        /// <typeparam name="T">实体类类型</typeparam>
        /// <returns>配置文件路径</returns>
        public static string GetConfigPath<T>()
        {
            // For a type named AppSetting this yields <startup folder>\Setups\AppSetting.xml; only
            // the startup folder itself is passed through GetSafeDirPath, so the Setups folder is
            // not created here.
            return GetSafeDirPath(System.Windows.Forms.Application.StartupPath) + "\\Setups\\" + typeof(T).Name + ".xml";
        }
        /// <summary>
        /// 获取指定地址路径，如果不存在则创建
        /// </summary>
        /// <param name="path">地址</param>
        /// <returns>实际路径</returns>
        public static string GetSafeDirPath(string path)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }
        /// <summary>
        /// 更新配置文件
        /// </summary>
        /// <typeparam name="T">实体类类型</typeparam>
        /// <param name="config">实体类</param>
        public static void UpdateConfig<T>(T config)
        {
            File.WriteAllText(ConfigPath, Serialize<T>(config));
        }
        /// <summary>
        /// 获取配置文件
        /// </summary>
        /// <typeparam name="T">实体类类型</typeparam>
        /// <returns>配置文件</returns>
        public static T GetConfig<T>() where T : class, new()
        {
            // A missing file yields default(T), which is null because T is constrained to a class,
            // so callers get null rather than a new T() and must check for it.
            if (!File.Exists(ConfigPath))
            {
                T result = default(T);
                return result;
            }
            // The as cast turns a deserialized object of some other type into null instead of
            // throwing.
            return Deserialize(typeof(T), File.ReadAllText(ConfigPath)) as T;
        }
        /// <summary>
        /// xml序列化
        /// </summary>
        /// <typeparam name="T">实体类类型</typeparam>
        /// <param name="t">实体类</param>
        /// <returns>xml数组</returns>
        public static string Serialize<T>(T t)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
            MemoryStream memoryStream = new MemoryStream();
            xmlSerializer.Serialize(memoryStream, t);
            // MemoryStream.ToArray still works after Close, so the buffer is read out after the
            // stream has been released.
            memoryStream.Close();
            return Encoding.UTF8.GetString(memoryStream.ToArray());
        }
        /// <summary>
        /// xml反序列化
        /// </summary>
        /// <param name="type">实体类类型</param>
        /// <param name="s">xml数组</param>
        /// <returns>实体类</returns>
        public static object Deserialize(Type type, string s)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(type);
            xmlSerializer.UnknownAttribute += delegate (object obj, XmlAttributeEventArgs e)
            {
            };
            return xmlSerializer.Deserialize(new StringReader(s));
        }
        /// <summary>
        /// 写入配置文件
        /// </summary>
        /// <param name="logMessage">消息文本</param>
        public static void WriteConfig(string logMessage)
        {
            // WriteConfig and ReadConfig both use Encoding.Default, so text round-trips between
            // these two; UpdateConfig instead writes with File.WriteAllText's own default
            // encoding.
            File.WriteAllText(ConfigPath, logMessage, Encoding.Default);
        }
        /// <summary>
        /// 读取配置文件
        /// </summary>
        /// <returns>消息文本</returns>
        public static string ReadConfig()
        {
            if (!File.Exists(ConfigPath))
            {
                // A missing file reads as an empty string, not as an error.
                return "";
            }
            return File.ReadAllText(ConfigPath, Encoding.Default);
        }
    }
}
