using System;
using RaldaZa.Framework.Serialization;

namespace RaldaZa.Framework.Core.Security
{
    /// <summary>
    /// 向包写对象与子包
    /// </summary>
    public static class PackWriterExtensions
    {
        /// <summary>
        /// 用 serializer 把对象的 Xml 写成名为 name 的项
        /// </summary>
        public static void Write(this IPackWriter writer, XDocSerializer serializer, string name, object obj, string comment)
        {
            writer.Write(name, comment, stream => serializer.Write(stream, obj, null));
        }

        /// <summary>
        /// 名为 name 的项是一个子包，由 action 写入它的各项
        /// </summary>
        public static void Write(this IPackWriter writer, string name, Action<IPackWriter> action)
        {
            writer.Write(name, "", stream => action(new global::App.PackIO.PackWriter(stream, false)));
        }
    }
}
