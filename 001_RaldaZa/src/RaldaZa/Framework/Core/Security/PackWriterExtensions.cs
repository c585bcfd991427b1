/*
 * Helpers that write one entry each into a pack through IPackWriter.Write(name, comment,
 * callback), which gives the callback the entry's output stream. The entry's content can be an
 * object's Xml, a nested sub-pack, a length-limited slice of another stream, or UTF-8 text. Flush
 * pushes buffered data to the base stream, and Close flushes before disposing.
 */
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
            // Uses the stream Write with its defaults: no indentation, no seek to the end, and a
            // flush at the end; its true/false result is dropped.
            writer.Write(name, comment, stream => serializer.Write(stream, obj, null));
        }

        /// <summary>
        /// 名为 name 的项是一个子包，由 action 写入它的各项
        /// </summary>
        public static void Write(this IPackWriter writer, string name, Action<IPackWriter> action)
        {
            // The nested writer writes straight into this entry's stream, so every entry the
            // action adds ends up inside this single named entry.
            writer.Write(name, "", stream => action(new global::App.PackIO.PackWriter(stream, false)));
        }

        /// <summary>
        /// 把 stream 的前 length 个字节写成名为 name 的项
        /// </summary>
        public static void Write(this IPackWriter writer, string name, long length, System.IO.Stream stream)
        {
            writer.Write(name, "", output =>
            {
                byte[] buffer = new byte[81920];
                long left = length;
                while (left > 0)
                {
                    // Min stops the last read from going past length; for length 100000 the reads
                    // ask for 81920 bytes and then 18080.
                    int read = stream.Read(buffer, 0, (int)Math.Min(buffer.Length, left));
                    // If the source ends early the loop stops quietly, and the entry holds fewer
                    // than length bytes with no error.
                    if (read <= 0)
                        break;
                    output.Write(buffer, 0, read);
                    left -= read;
                }
            });
        }

        /// <summary>
        /// 把已写的数据送入底层的流
        /// </summary>
        public static void Flush(this IPackWriter writer)
        {
            if (writer.BaseStream != null)
                writer.BaseStream.Flush();
        }

        /// <summary>
        /// 写完：送出已写的数据；持有资源的写入器(IDisposable)随之释放
        /// </summary>
        public static void Close(this IPackWriter writer)
        {
            // Flush must come before Dispose so that buffered data reaches the base stream while
            // it is still open.
            writer.Flush();
            var disposable = writer as IDisposable;
            if (disposable != null)
                disposable.Dispose();
        }

        /// <summary>
        /// 把文本 text（UTF-8）写成名为 name 的项
        /// </summary>
        public static void WriteZXmllj(this IPackWriter writer, string name, string text, string comment)
        {
            writer.Write(name, comment ?? "", output =>
            {
                // A null text writes an empty entry, just as a null comment is written as "".
                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(text ?? "");
                output.Write(bytes, 0, bytes.Length);
            });
        }
    }
}
