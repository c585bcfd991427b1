/*
 * Opens project files from a path or a stream into a Document, and recognises their formats by
 * reading their first bytes. OpenByJjFile(string) checks that the file exists, opens it read-only
 * with ReadWrite sharing and hands the stream to OpenByJjFile(Stream). That overload installs the
 * owner handler through Init, runs the conversion step when the stream looks like XML, and then
 * reads a new Document from the stream. The format checks start at the stream's current position.
 * IsXmlFormat moves the position back when it answers false, but on a match it leaves the stream
 * just past the 70 bytes it read. SaveDocument sets the file name and passes saving to the
 * workspace's data provider.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RaldaZa.Framework.Core;
using DevExpress.XtraRichEdit;
using RaldaZa.BinarySerializer.Infrastructure;
using System.Runtime.CompilerServices;
using ICSharpCode.SharpZipLib.Zip;
using System.Runtime.Serialization.Json;
using System.Web.Script.Serialization;
using RaldaZa.Framework.Core.Security;
using System.ServiceModel;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Document文件打开类，打开*.jj文件
    /// </summary>
    public static partial class DocumentUtils
    {
        /// <summary>
        /// 读取前的一些特殊处理
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Init()
        {
            // SetOwner.SetHandler is a single shared slot that each Init call overwrites. Only an
            // XmItem owner with a RyjInfoLogByTimeBaseElement child gets its Parent set; every
            // other pair is ignored.
            SetOwner.SetHandler = (owner, child) =>
            {
                if (owner is XmItem && child is RyjInfoLogByTimeBaseElement)
                {
                    (child as RyjInfoLogByTimeBaseElement).Parent = owner as XmItem;
                }
            };
        }

        #region 元素处理



        #endregion

        #region 读取*.jj文件

        /// <summary>
        /// 1.根据jj文件从磁盘读取
        /// （本方法不会自动创建附属项）
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Document Load(string filepath)
        {
            // A missing file raises an exception from OpenByJjFile(string).
            return OpenByJjFile(filepath);
        }

        /// <summary>
        /// 批量加载多个文件
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Document Load(IEnumerable<string> filePaths)
        {
            //不支持、
            throw new NotSupportedException();
        }

        /// <summary>
        /// 读取数据,并做一些特殊处理
        /// isSkipOtherRes 是否跳过读取其它资源文件（包括格式模版）,用于版本号<7
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Document OpenByJjFile(Stream stream, bool isSkipOtherRes = false)
        {
            // Init runs on every open, so the owner handler is in place again before anything is
            // read.
            Init();
            Document document;
            try
            {
                // Only streams whose first 70 bytes contain both marker texts go through the
                // conversion step.
                if (stream.IsXmlFormat())
                {
                    //需要非常小心对singXmlReaderTag处理
                    HelperDataIO.singXmlReaderTag = true;//修改此标识，提示读取数据时，特殊读
                    try
                    {
                        var newstream = GlobalFuncs.CovertJjXml2V32014Doc(stream);//通过转换支持旧的数据格式
                    }
                    finally
                    {
                        //将标识设置为false,不会影响无需要的地方
                        HelperDataIO.singXmlReaderTag = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in the check or the conversion is rethrown as one exception naming
                // the stream, with the original exception kept as the inner one.
                throw new Exception("无法将文件【" + stream.FileKey() + "】转换为当前版本的工程计价文件。原因：" + ex.Message, ex);
            }

            // The document is read by the framework's reader (QObject.ReadFrom), the counterpart of
            // Document.SaveTo; null when the stream holds no document it can read.
            document = new Document();
            return document.ReadFrom(stream) ? document : null;
        }

        /// <summary>
        /// The name a stream is known by in messages: the file of a file stream, else its type.
        /// </summary>
        private static string FileKey(this Stream stream)
        {
            // For a FileStream opened on a path, the message shows that path. For any other
            // stream, such as a MemoryStream, it shows only the type name, "MemoryStream".
            var fileStream = stream as FileStream;
            return fileStream != null ? fileStream.Name : stream.GetType().Name;
        }

        /// <summary>
        /// 读取数据,并做一些特殊处理
        /// isSkipOtherRes 是否跳过读取其它资源文件（包括格式模版）,用于版本号<7
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Document OpenByJjFile(string path, bool isSkipOtherRes = false)
        {
            // A missing file raises a plain Exception carrying the path, not a
            // FileNotFoundException.
            if (!File.Exists(path))
            {
                throw new Exception("文件" + path + "不存在");
            }
            // ReadWrite sharing lets the file be opened while another process still has it open
            // for writing. The stream is disposed when the method returns, by which point the
            // document has been read.
            using(var stream = new FileStream(path,FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                return OpenByJjFile(stream);
            }
        }

        #endregion

        #region 读取Bin文件
        #endregion

        #region 判断 jj文件 格式
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsBinFormat(this IPackReader reader)
        {
            // Fewer than 2 bytes cannot carry the 16-bit marker, so the answer is false with
            // nothing read.
            if (reader.Length < 2)
            {
                return false;
            }

            // The reader advances by 2 bytes and is not moved back, whatever the answer.
            return reader.ReadInt16() == 30851;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsBinFormat(this Stream stream)
        {
            // Stream.Length throws NotSupportedException on a stream that cannot seek.
            if (stream.Length < 2)
            {
                return false;
            }

            var bytes = new byte[2];
            // The 2 bytes consumed here are not given back. If Read returns fewer bytes, the
            // missing ones stay 0 and the check fails.
            stream.Read(bytes, 0, 2);
            return bytes[0] == 67 && bytes[1] == 120;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsXmlForamt(this IPackReader reader)
        {
            // Position is remembered so that a mismatch or a short read leaves the reader where it
            // was.
            var start = reader.Position;
            var bytes = new byte[70];
            if (reader.Read(bytes, 0, 70) == 70)
            {
                // The 70 bytes are decoded as UTF-8, and both marker texts must occur in them,
                // matched as plain characters.
                var range = Encoding.UTF8.GetString(bytes.ToArray());
                if (range.Contains("u5DE5u7A0Bu9020u4EF7") && range.Contains("5C5Eu6027u6F02u79FBu9875"))
                {
                    return true;
                }
            }
            // The position is restored only on this path. A match keeps the reader just past the
            // 70 bytes.
            reader.Position = start;

            return false;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsXmlFormat(this Stream stream)
        {
            // Same test as the IPackReader overload. A stream with fewer than 70 bytes left never
            // matches and gets its position back.
            var start = stream.Position;
            var bytes = new byte[70];
            if (stream.Read(bytes, 0, 70) == 70)
            {
                var range = Encoding.UTF8.GetString(bytes.ToArray());
                if (range.Contains("u5DE5u7A0Bu9020u4EF7") && range.Contains("5C5Eu6027u6F02u79FBu9875"))
                {
                    return true;
                }
            }
            // Moving the position back needs a seekable stream. A stream that cannot seek throws
            // here instead of returning false.
            stream.Position = start;
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsXmlFormatOfJjMainFile(string file)
        {
            // The file gets its own stream, which is disposed at once, so the check moves no other
            // stream's position.
            using (var stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                return stream.IsXmlFormat();
            }
        }
        #endregion

        /// <summary>
        /// 资料类型
        /// </summary>
        internal enum ReaderDataType:int
        {
            /// <summary>
            /// The enum's underlying values are fixed as int, 0 and 1.
            /// </summary>
            XML = 0,
            Bin = 1,
        }

        /// <summary>
        /// Saves a project to a file the way the program saves it (the format is the program's own).
        /// </summary>
        public static void SaveDocument(string fileName, Document document, DocumentFormat format)
        {
            // FileName is set before saving is handed over. The cast throws InvalidCastException
            // when the workspace's provider is of another type.
            document.FileName = fileName;
            ((RaldaZa.QD2013.DataProcess.DataProvider)Global.AppWorkspace.DataProvider).CheckAndSaveDocument(document);
        }
    }
}
