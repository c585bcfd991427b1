using System.IO;
using System.Xml.Serialization;

namespace LorraLor
{
    /// <summary>
    /// XML 序列化助手：报表字段配置（TableField 等）以 XmlSerializer 的格式保存在文件中。
    /// </summary>
    public static class XmlHelper
    {
        /// <summary>
        /// 从 XML 文件读出 T 的对象（编码按文件的 XML 声明或 BOM 识别）。
        /// </summary>
        public static T Deserialize<T>(string filePath)
        {
            using (var stream = File.OpenRead(filePath))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
            }
        }
    }
}
