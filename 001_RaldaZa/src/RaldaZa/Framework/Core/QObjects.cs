using System;
using Newtonsoft.Json;

namespace RaldaZa.Framework.Core
{
    /// <summary>
    /// 对象与 Json 文本的转换(列表跨版本的字符串形式)
    /// </summary>
    public static class QObjects
    {
        private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore
        };

        public static string ToJson(object obj)
        {
            return JsonConvert.SerializeObject(obj, Settings);
        }

        /// <summary>
        /// 把 Json 文本读入已有的对象；返回是否读入(bool)
        /// </summary>
        public static object From(string json, object target)
        {
            if (string.IsNullOrEmpty(json))
                return false;
            JsonConvert.PopulateObject(json, target, Settings);
            return true;
        }

        /// <summary>
        /// 由 Json 文本新建 type 类型的对象
        /// </summary>
        public static T From<T>(string json, Type type)
        {
            return (T)JsonConvert.DeserializeObject(json, type, Settings);
        }

        /// <summary>
        /// 文本的 UTF-8 字节的 Base64 表述
        /// </summary>
        public static string BytesToString(this string text)
        {
            return Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(text));
        }
    }
}
