/*
 * Turns objects into XML text or files with XmlSerializer and reads them back, wrapping each
 * serializer call in ObjectState's serialization counter. The string overloads return an empty
 * string for null. The file overload builds on the string result, then fixes up the XML
 * declaration and optionally the xsi and xsd namespace declarations before saving. XmlDeserialize
 * does not pass deserialization failures on: when Deserialize throws, it returns a new default
 * instance of the requested type.
 */
using System;
using System.Dynamic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using RazorEngine.Templating;
using RazorEngine;

namespace RaldaZa.Framework.Extension
{
    /// <summary>
    /// 序列化器
    /// </summary>
    public static class Serializer
    {
        /// <summary>
        /// 序列化成字符串
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="t"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string XmlSerialize<T>(T t)
        {
            if (t == null) return "";
            return XmlSerialize(t, false);
        }

        /// <summary>
        /// 序列化成字符串
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <param name="omitXmlDeclaration"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string XmlSerialize<T>(T obj, bool omitXmlDeclaration)
        {
            if (obj == null) return "";

            string ret = "";

            XmlDocument doc = new XmlDocument();
            // The serializer is built for the runtime type of obj, not for T, so a derived object
            // is written with its own members and its own root element.
            XmlSerializer serializer = new XmlSerializer(obj.GetType());

            using (MemoryStream mem = new MemoryStream())
            {
                //序列化对象
                //牵扯SaveFileName恶心的问题
                ObjectState.BeginSerializer();
                try
                {
                    serializer.Serialize(mem, obj);
                }
                finally
                {
                    ObjectState.EndSerializer();
                }


                //将流的位置设为0，起始点 
                mem.Seek(0, SeekOrigin.Begin);

                //获取xml字符串 
                doc.Load(mem);
                // With omitXmlDeclaration the leading declaration node that XmlSerializer writes
                // is dropped from the text; otherwise InnerXml keeps it.
                if(omitXmlDeclaration)
                {
                    if (doc.FirstChild is XmlDeclaration)
                    {
                        doc.RemoveChild(doc.FirstChild);
                    }
                    ret = doc.InnerXml;
                }
                else
                {
                    var xml = doc.InnerXml;
                    ret = xml;
                }
                
            }

            return ret;
        }

        /// <summary>
        /// 序列化为文件
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="path"></param>
        /// <param name="obj"></param>
        /// <param name="omitXmlDeclaration">省略XmlDeclaration标签，标记是否省略声明，必须在开头处使用省略第三方是可以的</param>
        /// <param name="removeDefaultNamespace">去掉多余的命名空间</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void XmlSerialize<T>(string path, T obj,bool omitXmlDeclaration=false,bool removeDefaultNamespace = true)
        {
            //删除已生成xml模块缓存
            KernelState.DefaultKernel.TemplateService = null;
            // Serialization goes through the string overload, so the text still carries the
            // serializer's own declaration here; both branches below remove it again.
            string strXml = XmlSerialize(obj);
            
            if(omitXmlDeclaration)
            {
                // The namespace declarations are removed only when omitXmlDeclaration is true, and
                // only when they appear with exactly this spacing and quoting.
                if (removeDefaultNamespace == true)
                {
                    //去掉多余的命名空间
                    strXml = strXml.Replace(" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"", "");
                    strXml = strXml.Replace(" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"", "");
                }
                XmlDocument xd = new XmlDocument();
                xd.LoadXml(strXml);//将字符串转成dom
                if (xd.FirstChild is XmlDeclaration)
                {
                    xd.RemoveChild(xd.FirstChild);
                }
                // The file on this path is saved with no declaration at all.
                xd.Save(path);
            }
            else
            {
                XmlDocument doc = new XmlDocument();

                doc.LoadXml(strXml); // xml中存在非法字符
                if (doc.FirstChild is XmlDeclaration)
                {
                    doc.RemoveChild(doc.FirstChild);
                }
                XmlDeclaration xmldecl;
                // The serializer's declaration is replaced by a fixed one (version 1.0, encoding
                // UTF-8, standalone yes) placed before the root element, so every file written on
                // this path starts the same way.
                xmldecl = doc.CreateXmlDeclaration("1.0", "UTF-8", "yes");
                XmlElement root = doc.DocumentElement;
                doc.InsertBefore(xmldecl, root);                
                doc.Save(path);
            }
        }

        /// <summary>
        /// 反序列化
        /// </summary>
        /// <param name="type"></param>
        /// <param name="s"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object XmlDeserialize(Type type, string s)
        {
            XmlSerializer serializer = new XmlSerializer(type);
            // 从一个string读入，用StringReader
            var sRet = s;

           
            // The reader and the serializer are created outside the try block, so only failures
            // raised inside Deserialize are turned into a default instance.
            XmlReader r = XmlReader.Create(new StringReader(sRet));

            // 反序列化

            object anotherPerson;
            try
            {
                // Deserialization raises the serialization counter, not the deserialization one,
                // so ObjectState.Serializering reports true while it runs.
                ObjectState.BeginSerializer();
                //出现问题一条数据问题
                anotherPerson = serializer.Deserialize(r);
            }
            catch (Exception ex)
            { //预先容错
                // On any exception the result comes from the type's public parameterless
                // constructor, so a failed read looks to the caller like a freshly constructed
                // object.
                anotherPerson = Activator.CreateInstance(type);
            }
            finally
            {
                ObjectState.EndSerializer();
            }
            return anotherPerson;
        }
    }
}
