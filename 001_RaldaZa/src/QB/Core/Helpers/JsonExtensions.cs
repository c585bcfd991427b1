using RaldaZa.Framework.Core.Serialization.Json;

namespace QB.Core.Helpers
{
    /// <summary>
    /// Json 文本转对象的扩展方法
    /// </summary>
    public static class JsonExtensions
    {
        /// <summary>
        /// Json 文本转成 T, through the program's Json serializer (JsonHelper)
        /// </summary>
        public static T JsonToEntity<T>(this string json)
        {
            return JsonHelper.JsonToModel<T>(json);
        }
    }
}
