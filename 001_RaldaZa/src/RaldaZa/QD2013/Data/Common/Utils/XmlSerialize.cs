/*
 * Converts objects to and from XML with XmlSerializer. DeserializeXML reads an object from a
 * string, SerializeXML writes one to a UTF-8 string, and Serialize writes one to a file, creating
 * its folder first.
 */
using System;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace RaldaZa.QD2013.Data.Common.Utils
{
    public class XmlSerialize
    {
        /// <summary>
        /// 反序列化
        /// </summary>
        /// <param name="xmlObj">xml字符串</param>
        /// <returns></returns>
        public static T DeserializeXML<T>(string xmlObj)
        {
            // The serializer is built for T, so the XML root must match what T maps to, or
            // Deserialize throws an InvalidOperationException.
            var typeOfObject = typeof(T);
            // 创建一个 Xml 序列化对象，该对象可将 object 类序列化为 xml 文档，或者将 xml 文档数据反序列化为 object 类
            XmlSerializer xmlSerializer = new XmlSerializer(typeOfObject);
            // 从xml字符串反序列化出对象
            T result = (T)xmlSerializer.Deserialize(new StringReader(xmlObj));
            return result;
        }

        /// <summary>
        /// 序列化对象
        /// </summary>
        /// <param name="obj">对象</param>
        /// <returns>序列化后的字符串</returns>
        public static string SerializeXML<T>(T obj)
        {
            // 声明一个内存流
            MemoryStream stream = new MemoryStream();
            // 创建一个序列化对象
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            StreamWriter sw = new StreamWriter(stream, System.Text.Encoding.UTF8);
            // 将该对象序列化到内存流中。并没有写入到控制台或文件
            serializer.Serialize(sw, obj);

            // The length is read after serializing. The bytes include the UTF-8 byte-order mark
            // that StreamWriter writes for Encoding.UTF8, so the returned string starts with that
            // mark's character.
            byte[] byt = new byte[stream.Length];
            //将内存流中的内容写入字符串
            //注意，如果在写入该内存流中的内容到byte数组之前关闭该内存流,则byt中的值都将为0。
            stream.Position = 0;
            stream.Read(byt, 0, byt.Length);

            //将字符串的编码改为UTF-8,并按此编码解释byt中的所有字节，然后将所有字节解码写入一个字符串中
            string str = System.Text.Encoding.UTF8.GetString(byt);

            return str;
        }

        /// <summary>
        /// 保存 xml
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="filename"></param>
        public static void Serialize(Object obj, string filename)
        {
            // A bare file name has no folder part, so targetDir is empty and no folder is created.
            string targetDir = System.IO.Path.GetDirectoryName(filename);
            if (!string.IsNullOrEmpty(targetDir) && !Directory.Exists(targetDir))
            {
                Directory.CreateDirectory(targetDir);
            }
            // XmlWriter.Create replaces any existing file. The serializer uses obj's runtime type,
            // so a derived type is written as itself rather than as its base type.
            XmlWriter xmlWriter = XmlWriter.Create(filename);
            XmlSerializer xsr = new XmlSerializer(obj.GetType());
            xsr.Serialize(xmlWriter, obj);
            xmlWriter.Close();
            xmlWriter = null;
            xsr = null;
        }
    }
}
