using System.IO;

namespace RaldaZa.Framework.Extension
{
    /// <summary>
    /// Protocol Buffers 数据和对象互转的扩展方法（protobuf-net）
    /// </summary>
    public static class ProtobufStreamExtensions
    {
        /// <summary>
        /// 从数据流当前位置读出 Protocol Buffers 数据并转成对象
        /// </summary>
        public static T AsProtobufObject<T>(this Stream stream)
        {
            return ProtoBuf.Serializer.Deserialize<T>(stream);
        }
    }
}
