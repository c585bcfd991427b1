using System.Collections.Generic;
using System.IO;
using System.Text;
using Newtonsoft.Json;

namespace RaldaZa.Framework.Extension
{
    /// <summary>
    /// Json 文本和对象互转的扩展方法
    /// </summary>
    public static class JsonStringExtensions
    {
        /// <summary>
        /// Json 数组文本转成列表；null 或空白文本得空列表
        /// </summary>
        public static List<T> JsonToList<T>(this string json)
        {
            if (string.IsNullOrWhiteSpace(json)) return new List<T>();
            return JsonConvert.DeserializeObject<List<T>>(json) ?? new List<T>();
        }

        /// <summary>
        /// 对象转成 Json 文本
        /// </summary>
        public static string AsJson(this object value)
        {
            return JsonConvert.SerializeObject(value);
        }

        /// <summary>
        /// 从数据流当前位置读出 UTF-8 的 Json 文本并转成对象；流不关闭
        /// </summary>
        public static T AsJsonObject<T>(this Stream stream)
        {
            using (var reader = new StreamReader(stream, Encoding.UTF8, true, 1024, true))
            {
                return JsonConvert.DeserializeObject<T>(reader.ReadToEnd());
            }
        }
    }
}
