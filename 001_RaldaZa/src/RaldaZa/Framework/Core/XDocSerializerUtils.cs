/*
 * Converts objects to XML and back through XDocSerializer. Writing goes from XWriteToString to
 * InternalSaveTo on a temporary stream, then to an XmlWriter, then to XDocSerializer.Write.
 * Reading into an existing object goes from XReadFromString to a temporary stream, then
 * XElement.Load, XReadFromXElement and XDocSerializer.Read with that object. The static XReadFrom
 * and XReadFromString instead build a new object of objectType, or of genericType when objectType
 * is null. Objects implementing IWriterString, IReadFromString or ICanReadFromXml handle their own
 * text or element. RegisterTypeToCache gathers types in a static array and a shared MasterTable.
 */
#region Namespaces
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using RaldaZa.Framework.Serialization;
using RaldaZa.Base;
#endregion

namespace RaldaZa.Framework.Core
{
    public static class XDocSerializerUtils
    {
        // A.保存对象的方法
        private static bool InternalSaveTo(object obj, Stream stream, bool isFormat = false)
        {
            // Formatted output is indented UTF-8; otherwise default writer settings are used.
            // Disposing the writer flushes it, and by default it leaves the stream open, which
            // lets XWriteToString rewind the stream and read it.
            if (isFormat == true)
            {
                using (var xwriter = XmlWriter.Create(stream, new XmlWriterSettings() { Indent = true, Encoding = Encoding.UTF8 }))
                    return obj.XWriteTo(xwriter);
            }
            else
            {
                using (var xwriter = XmlWriter.Create(stream))
                    return obj.XWriteTo(xwriter);
            }
        }

        private static bool InternalSaveTo(object obj, XmlWriter writer)
        {
            // Built for the runtime type of obj, not its declared type.
            XDocSerializer xmlSerializer = new XDocSerializer(obj.GetType());
            return xmlSerializer.Write(writer, obj);
        }


        // B.读对象的方法

        private static bool InternalReadFrom(object obj, Stream stream)
        {
            bool flag;
            // DTD processing is prohibited and no resolver is set, so no external resources are
            // resolved. The whole element is loaded before it is read into obj.
            using (var reader = XmlReader.Create(stream, new XmlReaderSettings() { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                flag = obj.XReadFromXElement(XElement.Load(reader));

            // The file's name is recorded as the save path only after a successful read, and only
            // when obj is an ISavePath and the input is a FileStream.
            if (flag)
            {
                var savepth = obj as ISavePath;
                var fileStream = stream as FileStream;
                if (savepth != null && fileStream != null)
                    savepth.SavePath = fileStream.Name;
            }
            return flag;
        }

        // XmlSerializer 方式; 
        private static object InternalReadFrom(Stream stream, Type objectType = null/* e.g. typeof(XmlSerializer) */, Type genericType = null)
        {
            // objectType wins when both types are given. QObject's readers pass their own type
            // plus XmlSerializer, so their own type becomes the target there. SavePath stays null
            // for streams that are not FileStreams.
            XDocSerializer serializer = new XDocSerializer(objectType ?? genericType) { SavePath = (stream as FileStream)?.Name };
            var reader = new XmlTextReader(stream);
            reader.DtdProcessing = DtdProcessing.Prohibit;
            reader.XmlResolver = null;
            object obj = serializer.Read(reader);
            reader.Close();

            return obj;
        }

        // XmlSerializer 方式; 
        private static bool InternalReadFrom(object obj, XElement element)
        {
            XDocSerializer serializer = new XDocSerializer(obj.GetType());
            var reader = element.CreateReader();
            var verobj = serializer.Read(reader, obj);
            // Success means only that Read returned a non-null object.
            return verobj != null;
        }

        /// <summary>
        /// XElement
        /// </summary>
        private static object InternalReadFrom(XElement element, Type objectType = null, Type genericType = null)
        {
            XDocSerializer serializer = new XDocSerializer(objectType ?? genericType);
            var reader = element.CreateReader();
            object obj = serializer.Read(reader);
            return obj;
        }

        // C.可被外部调用的常用(封装的)函数

        public static bool XWriteTo(this object obj, Stream stream, bool isFormat = false)
        {
            return InternalSaveTo(obj, stream, isFormat);
        }

        public static bool XWriteTo(this object obj, XmlWriter writer)
        {
            return InternalSaveTo(obj, writer);
        }

        public static string XWriteToString(this object obj, bool isBase64 = false, bool isFormat = false)
        {
            // Such objects produce their own text, and isBase64 and isFormat are then ignored.
            var writer = obj as IWriterString;
            if (writer != null)
                return writer.WriteToString();
            using (Stream stream = FileAgent.TempFileStream())
            using (var txtReader = new StreamReader(stream, Encoding.UTF8))
            {
                // A failed write gives "", which the XReadFromString overloads treat as nothing to
                // read and answer with false or null.
                if (InternalSaveTo(obj, stream, isFormat))
                {
                    stream.Position = 0;
                    byte[] array = new byte[stream.Length];
                    stream.Read(array, 0, array.Length);
                    // Read above left the position at the end; without this second rewind,
                    // ReadToEnd would return an empty string.
                    stream.Position = 0;
                    return isBase64 ? FileUtils.ToBase64(array) : txtReader.ReadToEnd();
                }
                else
                    return "";
            }
        }

        /// <summary>
        /// 将流转换为指定的对象
        /// </summary>
        /// <param name="objectType">对象的类型,为null时使用genericType</param>
        /// <param name="genericType">Xml序列化进去的类型</param>
        /// <returns>返回一个对象,失败返回null</returns>
        public static object XReadFrom(Stream stream, Type objectType = null/* e.g. QObject */, Type genericType = null)
        {
            // The check runs only in debug builds.
            System.Diagnostics.Debug.Assert(!(objectType == null && genericType == null));
            return InternalReadFrom(stream, objectType, genericType);
        }

        /// <summary>
        /// 将XElement 转换为指定的对象
        /// </summary>
        /// <param name="objectType">对象的类型,为null时使用genericType</param>
        /// <param name="genericType">Xml序列化进去的类型</param>
        /// <returns>返回一个对象,失败返回null</returns>
        public static object XReadFrom(XElement element, Type objectType = null/* e.g. QObject */, Type genericType = null)
        {
            System.Diagnostics.Debug.Assert(!(objectType == null && genericType == null));
            return InternalReadFrom(element, objectType, genericType);
        }

        /// <summary>
        /// 将XElement读入对象
        /// </summary>
        public static bool XReadFromXElement(this object obj, XElement element)
        {
            if(element == null)
                return false;
            var reader = obj as ICanReadFromXml;
            if (reader != null)
                return reader.ReadFrom(element);

            return InternalReadFrom(obj, element);
        }

        /// <summary>
        /// 将XML字符串读入对象
        /// </summary>
        public static bool XReadFromString(this object obj, string str, bool isBase64 = false)
        {
            // Null or empty text returns false without touching obj. An IReadFromString object
            // gets the raw text, whether it is Base64 or not.
            if (String.IsNullOrEmpty(str))
                return false;
            var reader = obj as IReadFromString;
            if (reader != null)
                return reader.ReadFromString(str);
            using (var stream = FileAgent.TempFileStream())
            {
                var bytes = isBase64 == true ? FileUtils.FromBase64(str) : str.GetBytes();
                stream.Write(bytes, 0, bytes.Length);
                stream.Seek(0, SeekOrigin.Begin);
                return InternalReadFrom(obj, stream);
            }
        }

        /// <summary>
        /// 将XML字符串序列化成对象
        /// </summary>
        /// <param name="str">XML字符串</param>
        /// <param name="objectType">对象的类型,为null时使用genericType</param>
        /// <param name="genericType">Xml序列化进去的类型</param>
        /// <returns>创建的对象</returns>
        public static object XReadFromString(string str, bool isBase64 = false, Type objectType = null /* e.g. QObject */, Type genericType = null)
        {
            // Does the same round trip as the overload above, but creates a new object and returns
            // null for empty text.
            if (String.IsNullOrEmpty(str))
                return null;
            Stream stream = FileAgent.TempFileStream();
            var bytes = isBase64 == true ? FileUtils.FromBase64(str) : str.GetBytes();
            stream.Write(bytes, 0, bytes.Length);
            stream.Seek(0, SeekOrigin.Begin);
            return InternalReadFrom(stream, objectType, genericType);
        }

        // D.注册类型到缓存。

        static Type[] _types;
        public static void RegisterTypeToCache(Type type)
        {
            // The first call stores the related types as they are; later calls combine them with
            // those already held.
            var newtypes = XDocSerializer.GetAllRelTypes(type);
            if (_types == null)
                _types = newtypes;
            else
                _types = _types.CombineExcNull(newtypes);

            // The table is created once with every type gathered so far; later calls add only the
            // newly found types.
            if (MasterTable.AoShaBillTemplateMTC == null)
                MasterTable.AoShaBillTemplateMTC = new MasterTable("BillTemplate.CxXz", _types);
            else
                MasterTable.AoShaBillTemplateMTC.AddTypes(newtypes);
        }
    }
}
