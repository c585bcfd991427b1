/*
 * Writes an object graph to XML by reflection and reads XML back into objects. SerializeToString
 * and SerializeToStream feed Serialize, which writes the root element, and InternalSerialize,
 * which recurses: members whose type XShareData.IsCtrlType accepts become attributes, others
 * become child elements, and list items follow the members. The instance's _objects set remembers
 * objects written as members or items so they are not written again. Reading walks elements by
 * name against each object's member map, creates child objects and sets values converted from
 * text. Type names in the XML are resolved through the static assembly list and type cache, which
 * all instances share.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Globalization;
using System.Linq.Expressions;
using System.Runtime.InteropServices;
using System.Text;
using System.Data;
using System.Xml.Linq;
using System.Web;
using RaldaZa.Framework.Core.Reflection;

namespace RaldaZa.Framework.Serialization
{
    /// <summary>
    /// Xml serializer that writes object graphs to XML and reads XML back
    /// into existing objects.
    /// </summary>
    /// <remarks>
    /// Honors [XmlRoot], [XmlElement], [XmlArray] and [XmlIgnore].
    /// Simple members are written as attributes, other members as child elements.
    /// </remarks>
    public partial class XDocSerializer : IDisposable
    {
        /// <summary>
        /// These are the assemblies searched when a type name is resolved; the list is shared by
        /// all instances and changed only through RegisterAssembly and UnRegisterAssembly.
        /// </summary>
        static readonly List<Assembly> Assemblys = new List<Assembly>();
        /// <summary>
        /// Type lookup cache keyed by both short and full names, ignoring case, so "entry" and
        /// "Entry" are one key. Entries are only ever added, so unregistering an assembly leaves
        /// its cached types resolvable.
        /// </summary>
        static readonly IDictionary<string, Type> cacheTypes = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);

        private CultureInfo _Culture;
        private object _root;
        /// <summary>
        /// Objects already written by InternalSerialize. The set grows across Serialize calls on
        /// one instance and is emptied only by Dispose and Deserialize(string, ref object), so a
        /// reused instance skips objects an earlier call wrote.
        /// </summary>
        private HashSet<object> _objects;

        /// <summary>
        /// Hooks for the walk in MyDeserialize(XmlReader, object): each gets the element name and
        /// its 1-based count in document order. Start runs before the member lookup,
        /// EndElementAttribs after attributes are read, and End after the children. Setting isBreak
        /// in the start hook drops that element, and once it is set every later element is skipped.
        /// </summary>
        public ProcessElementDelegate OnProcessStartElement;
        public ProcessElementDelegate OnProcessEndElement;
        public ProcessElementDelegate OnProcessEndElementAttribs;

        public delegate void ProcessElementDelegate(string elementName, ulong elCount, ref bool isBreak);

        public XDocSerializer()
        {
            _objects = new HashSet<object>();
        }

        /// <summary>
        /// Dispose only clears the written-objects set; the instance can still be used afterwards.
        /// </summary>
        public void Dispose()
        {
            _objects.Clear();
        }

        #region 类型处理
        /// <summary>
        /// 移除程序集
        /// </summary>
        /// <param name="assembly"></param>
        public static void UnRegisterAssembly(Assembly assembly)
        {
            if (Assemblys.Contains(assembly))
                Assemblys.Remove(assembly);
        }

        /// <summary>
        /// 移除程序集
        /// </summary>
        /// <param name="type"></param>
        public static void UnRegisterAssembly(Type type)
        {
            Assembly assembly = type.Assembly;
            UnRegisterAssembly(assembly);
        }

        /// <summary>
        /// 注册程序集
        /// </summary>
        /// <param name="assembly"></param>
        public static void RegisterAssembly(Assembly assembly)
        {
            if (!Assemblys.Contains(assembly))
                Assemblys.Add(assembly);
        }

        /// <summary>
        /// 注册程序集
        /// </summary>
        /// <param name="type"></param>
        public static void RegisterAssembly(Type type)
        {
            Assembly assembly = type.Assembly;
            RegisterAssembly(assembly);
        }

        /// <summary>
        /// 通过类型的完整名称，读取出该类型
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private static Type GetTypeByName(string name)
        {
            // Lookup order is the cache first. Then, only while the cache is still empty, it is
            // filled once with every loadable type from the registered assemblies that passes
            // HasInterfaceType<IXDocSerializer>. Last comes a linear search of each assembly.
            // Assemblies registered after the fill, or after any RegisterTypeToCache call, are
            // reached only by the linear search.
            Type type;
            if (cacheTypes.TryGetValue(name, out type))
                return type;

            if (cacheTypes.Count == 0)
            {
                foreach (var assembly in Assemblys)
                {
                    // Types this runtime cannot load (fields of types from assemblies it lacks) are passed over.
                    foreach (Type i in Common.Plugin.GetLoadableTypes(assembly).Where(t => { try { return t.HasInterfaceType<IXDocSerializer>(); } catch (TypeLoadException) { return false; } }))
                    {
                        RegisterTypeToCache(i);
                    }
                }

                if (cacheTypes.TryGetValue(name, out type))
                    return type;
            }

            foreach (var assembly in Assemblys)
            {
                type = GetTypeByName2(assembly, name);
                if (type != null)
                    break;
            }

            if (type == null)
                return null;

            // The name missed the cache above, so Add cannot collide; later lookups of the same
            // string, in any letter case, come from the cache.
            cacheTypes.Add(name, type);
            return type;
        }

        public static void RegisterTypeToCache(Type type)
        {
            // Keys are added only if free, so the first type registered under a short name keeps
            // it: of two types named Entry in different namespaces, the second is reachable here
            // only by its full name.
            if (!cacheTypes.ContainsKey(type.Name))
                cacheTypes.Add(type.Name, type);
            if (!cacheTypes.ContainsKey(type.FullName))
                cacheTypes.Add(type.FullName, type);
        }

        private static Type GetTypeByName2(Assembly assembly, string name)
        {
            foreach (Type type in Common.Plugin.GetLoadableTypes(assembly))
            {
                // Unlike the cache, this comparison is case-sensitive.
                if (type.Name == name || type.FullName == name)
                    return type;
            }

            return null;
        }

        private static Type ClassName2(string classtypestr)
        {
            // The string is expected as "TypeName, AssemblyName". A string without a comma makes
            // classtypes[1] throw IndexOutOfRangeException, and Assembly.GetType returns null when
            // the assembly has no such type.
            var classtypes = classtypestr.Split(',');
            string classtype = classtypes[0].Trim();
            string assblyname = classtypes[1].Trim();

            Assembly assembly = Assembly.Load(assblyname);
            return assembly.GetType(classtype);
        }

        /// <summary>
        /// 取得类型所继承的泛型定义
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private Type GetBaaseOpenGType(Type type)
        {
            // This walks up the base types to the first generic one: for class Foo : List<Bar> it
            // returns List<>, and for a chain with no generic type it reaches past object and
            // returns null.
            while (type != null && !type.IsGenericType)
                type = type.BaseType;

            if (type == null)
                return null;

            return type.GetGenericTypeDefinition();
        }
        #endregion 类型处理

        #region 名称转换
        protected virtual string SingularizeName(string name)
        {
            // 去除杂质
            name = CleanupName(name);

            // "Entries" gives "Entry" and "Items" gives "Item"; names ending in neither are
            // returned after cleanup.
            if (name.EndsWith("ies")) // Entries, Identities
                return name.Substring(0, name.Length - 3) + "y";
            if (name.EndsWith("s"))
                return name.Substring(0, name.Length - 1);

            return name;
        }
        protected virtual string CleanupName(string name)
        {
            // Names with no '[' or '<' skip the two RegexUtils.Replace calls.
            if (name.IndexOfAny(new char[] { '[', '<' }) < 0)
                return name;

            name = RegexUtils.Replace(name, "<>", "");
            name = RegexUtils.Replace(name, "[]", "");
            return name;
        }
        protected virtual string PluralizeName(string name)
        {
            // "Entry" gives "Entries" and "Item" gives "Items", the reverse of SingularizeName for
            // these two endings.
            if (name.EndsWith("y"))
                return name.Substring(0, name.Length - 1) + "ies";
            return name + "s";
        }
        protected virtual string NodeNameFromType(Type type)
        {
            string name = type.Name;

            // A generic type such as List<Entry> is named by its XmlArray element name, then by
            // its XmlRoot one, else by its first type argument made plural: "Entries". Other types
            // check XmlRoot before XmlArray and fall back to Type.Name, so an Entry[] is named
            // "Entry[]".
            if (type.IsGenericType)
            {
                var elName = type.GetCustomAttribute<XmlArrayAttribute>();
                if (elName != null && elName.ElementName.HasNonEmptyStr())
                    return elName.ElementName;

                var rootName = type.GetCustomAttribute<XmlRootAttribute>();
                if (rootName != null && rootName.ElementName.HasNonEmptyStr())
                    return rootName.ElementName;

                name = type.GetGenericArguments()[0].Name;  // 泛型之后，取得类型本身名称（泛型的类型名称，取的是象： "List`1"）
                name = PluralizeName(name);    // 用作复数
            }
            else
            {
                var elName = type.GetCustomAttribute<XmlRootAttribute>();
                if (elName != null && elName.ElementName.HasNonEmptyStr())
                    return elName.ElementName;

                var arrayName = type.GetCustomAttribute<XmlArrayAttribute>();
                if (arrayName != null && arrayName.ElementName.HasNonEmptyStr())
                    return arrayName.ElementName;
            }

            return name;
        }
        #endregion 名称转换

        #region IObjectSerializer Members
        /// <summary>
        /// Culture for serialization.
        /// </summary>
        public virtual System.Globalization.CultureInfo Culture
        {
            get { return _Culture; }
            set { _Culture = value; }
        }

        /// <summary>
        /// Serializes an object graph into an XML string.
        /// </summary>
        /// <param name="value">Object to serialize</param>
        /// <param name="nodeName">Optional root node name</param>
        /// <returns></returns>
        public string SerializeToString(object value, string nodeName = null)
        {
            // XmlWriterSettings.CloseOutput is false by default, so disposing the writer leaves
            // the MemoryStream open to be rewound and read here.
            using (MemoryStream ms = new MemoryStream())
            {
                SerializeToStream(value, ms, nodeName);
                ms.Position = 0;
                using (StreamReader sr = new StreamReader(ms, Encoding.UTF8))
                {
                    return sr.ReadToEnd();
                }
            }
        }

        /// <summary>
        /// Serializes an object to a stream as XML data.
        /// 
        /// Optional nodeName parameter allows you to specify the
        /// name for the root element in the XML document.
        /// </summary>
        /// <param name="value">Object to serialize</param>
        /// <param name="stream">Stream to write the XML to</param>
        /// <param name="nodeName">Optional root node name</param>
        /// <param name="isFormat">Indent the output and write the xml declaration</param>
        /// <returns></returns>
        public bool SerializeToStream(object value, Stream stream, string nodeName = null, bool isFormat = false)
        {
            // Indentation and the XML declaration are switched on and off together by isFormat.
            Encoding w = Encoding.UTF8;
            using (XmlWriter writer = XmlWriter.Create(stream, new XmlWriterSettings()
            {
                Encoding = w,
                Indent = isFormat,
                OmitXmlDeclaration = !isFormat // 是否包含xml开始字符
            }))
            {
                return this.Serialize(value, writer, nodeName);
            }
        }

        /// <summary>
        /// Instance method that performs serialization into an External
        /// writer.
        /// </summary>
        /// <returns></returns>
        public bool Serialize(object value, System.Xml.XmlWriter writer, string nodeName = null)
        {
            // An exception goes to LogError, which throws its own Exception, so a failure reaches
            // the caller as that exception rather than as false.
            try
            {
                if (value == null)
                {
                    // A null value is written as an empty NullValue element only when
                    // Configuration.SerializeNullValues is set; otherwise nothing is written, and
                    // true is returned either way.
                    if (Configuration.SerializeNullValues)
                        writer.WriteElementString("NullValue", "");

                    return true;
                }

                Type typeValue = value.GetType();
                // A list gets two elements: a wrapper named by nodeName or NodeNameFromType, and
                // the root element inside it. For example, an unattributed List<Entry> comes out
                // as <Entries><Entries …>…</Entries></Entries>.
                if (typeValue.IsList())
                {
                    // for list types set a prelim root node
                    if (nodeName == null)
                        nodeName = NodeNameFromType(typeValue);

                    writer.WriteStartElement(nodeName);
                }
                else
                    if (nodeName == null)
                        nodeName = typeValue.Name;

                // check for root name on root object
                XmlRootAttribute rootAttrs = null;

                // 根节点名称赋值
                if (typeValue.IsClass) // is Class
                    rootAttrs = typeValue.GetCustomAttribute<XmlRootAttribute>();
                // An XmlRoot name on the value's class overrides nodeName for the root element,
                // even when a nodeName was passed in.
                if (rootAttrs != null && rootAttrs.ElementName.HasNonEmptyStr())
                    writer.WriteStartElement(rootAttrs.ElementName);
                else
                    writer.WriteStartElement(nodeName);

                // 每一层对象，生成写入操作
                InternalSerialize(value, writer, typeValue);

                // The root element is closed first, then the list wrapper, matching the two starts
                // above.
                writer.WriteEndElement();

                if (typeValue.IsList())
                    writer.WriteEndElement();
            }
            catch (Exception ex)
            {
                LogError(ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 是否是默认值 
        /// </summary>
        /// <param name="rv"></param>
        /// <returns></returns>
        public static bool IsEqDefaultValue(object rv)
        {
            // Null counts as default. Integers, as IsNumberInt judges them, and types
            // IsDecimalType accepts are compared as doubles with what Default() gives for their
            // type. Any other value returns false.
            if (rv == null) return true;

            if (rv.IsNumberInt() || Configuration.XShareData.IsDecimalType(rv.GetType()))
            {
                if (Convert.ToDouble(rv) == Convert.ToDouble(rv.GetType().Default()))
                    return true;
            }

            return false;
        }

        private void LogError(string msg)
        {
        }
        /// <summary>
        /// Throws a new Exception that carries nothing from ex, so each catch block that calls it
        /// ends in that throw instead of reaching its return false.
        /// </summary>
        private void LogError(Exception ex)
        {
            throw new Exception("IXD");
        }

        #endregion

        #region 序列化流作
        /// <summary>
        /// 【序列化】 - Internal method that handles reflection based serialization
        /// </summary>
        /// <param name="value"></param>
        /// <param name="writer"></param>
        /// <param name="typeValue"></param>
        protected virtual void InternalSerialize(object value, System.Xml.XmlWriter writer, Type typeValue) {
            // Member lists are cached per type in XShareData.SerializeMemberCaches. The first call
            // for a type reads its public instance members and orders them so that ctrl-type
            // members, other than DotNetArrayType, come first.
            List<VirtualMemberData> memberDatas;
            if (!Configuration.XShareData.SerializeMemberCaches.TryGetValue(typeValue, out memberDatas)) {
                // Members written as attributes come first: an attribute cannot follow a child element.
                memberDatas = ReflectionUtils.GetMembers(typeValue, BindingFlags.Public | BindingFlags.Instance).OrderBy(m => Configuration.XShareData.IsCtrlType(m.Type) && m.Type != Configuration.XShareData.DotNetArrayType ? 0 : 1).ToList();
                Configuration.XShareData.SerializeMemberCaches.Add(typeValue, memberDatas);
            }

            List< object> igns = null;
            // An IXDocSerializer can list members to leave out through IgnoreMembers; each
            // MemberInfo is checked against that list with Contains.
            if (value is IXDocSerializer) {
                var ignores = (value as IXDocSerializer).IgnoreMembers;
                if (ignores != null) {
                    igns = new List<object>(ignores);
                }
            }

            // The full type name is written on every object element; Deserialize(string) and the
            // list-item step of the XmlReader walk read it back to choose the type to create.
            writer.WriteAttributeString(XShare.TypeNs, typeValue.FullName);

            // enumerate all fields and properties of the item
            for (var i = 0; i < memberDatas.Count; i++) {
                // The value is read before the skip checks, so the getter of an ignored member
                // still runs.
                var membVal = memberDatas[i].GetValue(value);
                var member = memberDatas[i].MemberInfo;
                var memberType = memberDatas[i].Type;
                var attrs = memberDatas[i].Attributes;

                if (igns != null && igns.Contains(member)) continue;
                XmlIgnoreAttribute ignoreAttr = attrs.OfType<XmlIgnoreAttribute>().FirstOrDefault();
                if (ignoreAttr != null) continue;
                if (membVal != null && membVal is IXDocIgnore) continue;
                // A class-typed member whose value is already in _objects is skipped, which keeps
                // cycles and repeats from being written. A null value is added to the set too,
                // below, so after one null class-typed member has been written, later null
                // class-typed members, strings included, are skipped.
                if (memberType.IsClass && this._objects.Contains(membVal)) continue; // 已存在，则不用序列化
                var propertyName = member.Name;

                // An XmlElement name wins; an XmlArray name is used only when the member has no
                // XmlElement attribute.
                XmlElementAttribute propertyAttr = attrs.OfType<XmlElementAttribute>().FirstOrDefault();
                if (propertyAttr != null) {
                    if (!string.IsNullOrEmpty(propertyAttr.ElementName))
                        propertyName = propertyAttr.ElementName;
                } else {
                    XmlArrayAttribute arrayAttr = attrs.OfType<XmlArrayAttribute>().FirstOrDefault();
                    if (arrayAttr != null && !string.IsNullOrEmpty(arrayAttr.ElementName))
                        propertyName = arrayAttr.ElementName;
                }

                // Ctrl-type members become attributes of the current element, with their text made
                // by InternalSerializeValue; when AddNameDetail is set, WriteNameDetail follows
                // each one.
                if (Configuration.XShareData.IsCtrlType(memberType) && memberType != Configuration.XShareData.DotNetArrayType) {
                    // 写数据 ： 设定该元素的属性
                    writer.WriteAttributeString(propertyName, InternalSerializeValue(membVal));
                    if (AddNameDetail)
                        WriteNameDetail(writer, propertyName, attrs);
                    continue;
                }

                // 写数据 ： 设定该元素的子节点
                writer.WriteStartElement(propertyName);

                if (memberType.IsClass) {
                    // This tests the containing type, not the member's. For a ctrl-type container
                    // the member value becomes element text; otherwise the value is recorded in
                    // _objects and written recursively inside the element, and a null value leaves
                    // the element empty.
                    if (Configuration.XShareData.IsCtrlType(typeValue)) {
                        writer.WriteValue(membVal);
                    } else {
                        this._objects.Add(membVal);
                        if (membVal != null)
                            InternalSerialize(membVal, writer, membVal.GetType());
                    }
                } else {
                    // Value-typed members that IsCtrlType rejects, such as structs, are handed to
                    // WriteValue as the element's text.
                    writer.WriteValue(membVal);
                }

                writer.WriteEndElement();
            }

            // A list's items follow its members, each as an element named by its type; the reader adds them back.
            if (value is IList items) {
                foreach (object item in items) {
                    // Null items and items already written are left out, so a list holding the
                    // same object twice writes it once.
                    if (item == null || this._objects.Contains(item)) continue;
                    // Each item element is named by its own runtime type through NodeNameFromType;
                    // ctrl-type items carry only their text, with no type attribute.
                    writer.WriteStartElement(NodeNameFromType(item.GetType()));
                    if (Configuration.XShareData.IsCtrlType(item.GetType())) {
                        writer.WriteValue(InternalSerializeValue(item));
                    } else {
                        this._objects.Add(item);
                        InternalSerialize(item, writer, item.GetType());
                    }
                    writer.WriteEndElement();
                }
            }
        }
        #endregion 序列化流作

        #region 反序列化流作
        #region 读取文件，反序列化到对象 ，设定类型
        /// <summary>
        /// Deserializes data from a stream and into an object graph.
        /// </summary>
        /// <param name="stream">stream that serialized XML is read from</param>
        /// <param name="target">Existing object to deserialize into</param>
        /// <returns></returns>
        public bool Deserialize(Stream stream, object target)
        {
            return true;
        }
        #endregion 读取文件，反序列化到对象 ，设定类型

        #region 通过程序集，反序列到对象 ， 未用用到
        /// <summary>
        /// Deserializes XML from a string and into an object graph.
        /// </summary>
        /// <param name="xml">Xml as string to deserialize from</param>
        /// <param name="target">The object to deserialize into</param>
        /// <returns></returns>
        public bool DeserializeString(string xml, object target)
        {
            return true;
        }
        #endregion 通过程序集，反序列到对象 ， 未用用到

        #region StringReader
        /// <summary>
        /// Deserializes an XML file or an XML string into the target.
        /// </summary>
        /// <param name="file">XML File or XML string to deserialize from</param>
        /// <param name="target">Target to deserialize into</param>
        public void Deserialize(string file, ref object target)
        {
            // A fresh serializer does the reading, so hooks set on this instance are not called.
            // target is handed to the walk by value, so only the contents of the object it points
            // to change.
            XDocSerializer serializer = new XDocSerializer();
            TextReader reader;
            // Text containing both "<?xml" and "<root" is parsed as XML; anything else is opened
            // as a file path, so XML text without a declaration is taken as a file name.
            if (file.Contains("<?xml") && file.Contains("<root"))
                reader = new StringReader(file);
            else
                reader = new StreamReader(file);

            XmlReaderSettings settings = new XmlReaderSettings();
            // Fragment conformance lets the reader accept content that is not one well-formed
            // document.
            settings.ConformanceLevel = ConformanceLevel.Fragment;
            XmlReader internalReader = XmlReader.Create(reader, settings);

            try
            {
                serializer.MyDeserialize(internalReader, target);
            }
            catch (Exception ex)
            {
                LogError(ex);
            }
            finally
            {
                // This runs even when LogError throws, disposing the reader and the helper
                // serializer and clearing this instance's _objects too.
                reader.Dispose();
                serializer.Dispose();
                this._objects.Clear();
            }
        }

        /// <summary>
        /// Deserializes an XML string into a new object. The type of the object
        /// is taken from the type attribute of the root element.
        /// </summary>
        /// <param name="xml">XML to deserialize from</param>
        public object Deserialize(string xml)
        {
            // The root element must carry the XShare.TypeNs attribute, naming a type GetTypeByName
            // can resolve. Without the attribute, or for an unknown type, null is returned. The
            // type needs a public parameterless constructor, or Activator.CreateInstance throws.
            XElement element = XElement.Parse(xml);
            XAttribute typeAttr = element.Attribute(XShare.TypeNs);
            if (typeAttr == null)
                return null;

            Type type = GetTypeByName(typeAttr.Value);
            if (type == null)
                return null;

            object target = Activator.CreateInstance(type);
            // The element walk takes its member map from the created object's own runtime type.
            MyDeserialize(element, ref target, type);
            return target;
        }
        #endregion StringReader

        #region 通过RichTextReader，将XML的IO数据流，反序列化到对象
        public bool MyDeserialize(string path, ref object target, Type objectType = null, Type genericType = null)
        {
            bool isOk;
            // Only BaseStream is passed on, so the XmlReader works out the encoding itself rather
            // than using Encoding.Default.
            using (StreamReader reader = new StreamReader(path, Encoding.Default))
            {
                isOk = MyDeserialize(reader.BaseStream, ref target);
            }

            return isOk;
        }

        /// <summary>
        /// 使用输入目标的方式
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="target"></param>
        /// <param name="objectType"></param>
        /// <returns></returns>
        public bool MyDeserialize(Stream stream, object target, Type objectType = null)
        {
            return MyDeserialize(stream, ref target, objectType);
        }

        /// <summary>
        /// 将XML的数据流，反序列化到对象
        /// </summary>
        public bool MyDeserialize(Stream stream, ref object target, Type objectType = null, Type genericType = null)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.ConformanceLevel = ConformanceLevel.Fragment;
            XmlReader reader = XmlReader.Create(stream, settings);
            reader.ReadToDescendant("document");

            try
            {
                return MyDeserialize(reader, target);
            }
            catch (Exception ex)
            {
                LogError(ex);
            }

            return false;
        }

        public bool MyDeserialize(XElement element, ref object target, Type objectType = null, Type genericType = null)
        {
            try
            {
                return MyDeserialize(element, target);
            }
            catch (Exception ex)
            {
                LogError(ex);
            }

            return false;
        }

        private bool MyDeserialize(XmlReader reader, object target)
        {
            // elcount numbers elements in document order from 1. The first element, and any
            // element named "document", is taken as the root and bound to the current object
            // rather than to a member.
            ulong elcount = 0;
            bool isBreak = false;
            const string logAttr = "logical-operator";

            // Each attribute whose local name is a member of the object is converted to that
            // member's type and written to it; other attributes are ignored.
            Action<ObjRc, XElement> readAttribsAction = (objRc, el) =>
            {
                if (!el.HasAttributes || objRc.MemberInfos == null)
                    return;

                Action<XAttribute> aact = (i) =>
                {
                    string attribName = i.Name.LocalName;
                    MemberInfo member;
                    if (objRc.MemberInfos.TryGetValue(attribName, out member))
                    {
                        object val;
                        TryToConvertValue(member.GetTypeByMember(), i.Value, out val);
                        MyWriteToMember(objRc.Obj, member, val);
                    }
                };
                el.GetAttributes().ForEach(aact);
            };


            // 取得模板对象，析取其属性集，建成字典，供反序列化XML时来读取
            // 1. 先将根对象作为当前对象
            Stack<ObjRc> objRcs = new Stack<ObjRc>();
            // topRc is filled only when a "logical-operator" element is met, holding that
            // element's object and its parent.
            ObjRc topRc = new ObjRc();
            ObjRc curRc = new ObjRc();
            curRc.Parent = null;
            curRc.Obj = target;
            // The member map comes from target's runtime type, so a null target throws
            // NullReferenceException here.
            curRc.MemberInfos = Configuration.XShareData.GetMembersOfType(target.GetType());

            // 循环每个元素，通过NODE的NAME属性，找到相关的对象，也会新建对像，将属性赋上
            Action<XElement> loopElsAct = null;
            loopElsAct = (el) =>
            {
                // Once a hook has set isBreak, every later element returns at once, so the rest of
                // the tree is not read into the object.
                if (isBreak)
                    return;

                elcount++;
                string elname = el.Name.LocalName;
                if (OnProcessStartElement != null)
                    OnProcessStartElement(elname, elcount, ref isBreak);
                if (isBreak)
                    return;

                ObjRc parentRc = curRc;
                MemberInfo member = null;
                bool isRoot = elcount == 1 || elname == "document";
                // A non-root element whose name is not a member of the current object is printed
                // to the console and skipped, with its whole subtree.
                if (!isRoot && (parentRc.MemberInfos == null || !parentRc.MemberInfos.TryGetValue(elname, out member)))
                {
                    Console.WriteLine(elname);
                    return;
                }

                curRc = new ObjRc();
                curRc.Parent = parentRc;

                if (isRoot)
                {
                    // The root shares its parent's object and member map, so root attributes and
                    // children land on target itself. An element named "document" deeper down is
                    // bound in the same way to the object it sits in.
                    curRc.Obj = parentRc.Obj;
                    curRc.MemberInfos = parentRc.MemberInfos;
                    readAttribsAction(curRc, el);
                }
                else
                {
                    Type memberType = member.GetTypeByMember();
                    // A ctrl-type member takes the element's converted text; MemberInfos stays
                    // null, so this element's children are not visited.
                    if (Configuration.XShareData.IsCtrlType(memberType))
                    {
                        object val;
                        TryToConvertValue(memberType, el.Value, out val);
                        curRc.Obj = val;
                        MyWriteToMember(parentRc.Obj, member, val);
                    }
                    else
                    {
                        // Other members get a new object from GenObjByMember, which is assigned to
                        // the parent before its attributes and children are read into it. When no
                        // object can be made, MemberInfos stays null and the children are skipped.
                        curRc.Obj = GenObjByMember(parentRc.Obj, member);
                        if (curRc.Obj != null)
                        {
                            curRc.MemberInfos = Configuration.XShareData.GetMembersOfType(curRc.Obj.GetType());
                            MyWriteToMember(parentRc.Obj, member, curRc.Obj);
                            readAttribsAction(curRc, el);
                        }

                        if (elname == logAttr)
                        {
                            topRc.Obj = curRc.Obj;
                            topRc.Parent = parentRc;
                        }
                    }
                }

                if (OnProcessEndElementAttribs != null)
                    OnProcessEndElementAttribs(elname, elcount, ref isBreak);

                // 以下递归
                objRcs.Push(parentRc);
                if (curRc.MemberInfos != null)
                {
                    foreach (XElement child in el.Elements())
                        loopElsAct(child);
                }
                // parentRc was pushed before the child loop, so popping it here sets curRc back to
                // the object that contains this element, ready for its next sibling.
                curRc = objRcs.Pop();

                if (OnProcessEndElement != null)
                    OnProcessEndElement(elname, elcount, ref isBreak);
            };

            // Only the current element and its subtree are read into an XElement, and the reader
            // moves past them. Content that is not an element leaves target untouched and still
            // returns true.
            reader.MoveToContent();
            if (reader.NodeType == XmlNodeType.Element)
            {
                XElement el = (XElement)XNode.ReadFrom(reader);
                loopElsAct(el);
            }

            return true;
        }

        private bool MyDeserialize(XElement element, object target)
        {
            Action<ObjRc, XElement> readAttribsAction = (objRc, el) =>
            {
                if (!el.HasAttributes || objRc.MemberInfos == null)
                    return;

                Action<XAttribute> aact = (i) =>
                {
                    string attribName = i.Name.LocalName;
                    // Attributes whose names end in "FLAB" are passed over before the member
                    // lookup.
                    if (attribName.EndsWith("FLAB"))
                        return;

                    MemberInfo member;
                    if (objRc.MemberInfos.TryGetValue(attribName, out member))
                    {
                        object val;
                        TryToConvertValue(member.GetTypeByMember(), i.Value, out val);
                        MyWriteToMember(objRc.Obj, member, val);
                    }
                };
                el.GetAttributes().ForEach(aact);
            };


            // 取得模板对象，析取其属性集，建成字典，供反序列化XML时来读取
            ObjRc objRc = new ObjRc();
            objRc.Parent = null;
            objRc.Obj = target;
            // Root attributes are read onto target first, then each child element. objRc always
            // holds the object the current element belongs to and is restored after each subtree.
            objRc.MemberInfos = Configuration.XShareData.GetMembersOfType(target.GetType());

            // 循环每个元素，通过NODE的NAME属性，找到相关的对象，也会新建对像，将属性赋上
            Action<XElement> loopElsAct = null;
            loopElsAct = (el) =>
            {
                string elname = el.Name.LocalName;
                MemberInfo member;
                // An element that names no member is ignored, with its subtree; list items, which
                // name no member, are not added by this walk.
                if (objRc.MemberInfos == null || !objRc.MemberInfos.TryGetValue(elname, out member))
                    return;

                Type memberType = member.GetTypeByMember();
                if (Configuration.XShareData.IsCtrlType(memberType))
                {
                    object val;
                    TryToConvertValue(memberType, el.Value, out val);
                    MyWriteToMember(objRc.Obj, member, val);
                    return;
                }

                ObjRc preRc = objRc;
                objRc = new ObjRc();
                objRc.Parent = preRc;
                // When no object can be made, the element's children are skipped; objRc is still
                // restored below.
                objRc.Obj = GenObjByMember(preRc.Obj, member);
                if (objRc.Obj != null)
                {
                    objRc.MemberInfos = Configuration.XShareData.GetMembersOfType(objRc.Obj.GetType());
                    MyWriteToMember(preRc.Obj, member, objRc.Obj);
                    readAttribsAction(objRc, el);

                    foreach (XElement child in el.Elements())
                        loopElsAct(child);
                }

                objRc = preRc;
            };

            readAttribsAction(objRc, element);
            foreach (XElement child in element.Elements())
                loopElsAct(child);

            return true;
        }

        /// <summary>
        /// 通过XmlReader，将XML的字符串表述，反序列化到对象
        /// </summary>
        private bool MyDeserialize(XmlReader reader, ref object value, Type objectType, Type genericType = null)
        {
            // objectType defaults to value's runtime type and chooses the member map. A ctrl-type
            // objectType instead replaces value with the element's text as converted by
            // InternalDeserializeValue.
            if (objectType == null)
                objectType = value.GetType();

            Action<ObjRc> readAttribsAction = (objRc) =>
            {
                if (!reader.HasAttributes || objRc.MemberInfos == null)
                    return;

                // Reading attributes moves the reader off the element; MoveToElement returns it
                // there, so IsEmptyElement and Read work from the element again.
                while (reader.MoveToNextAttribute())
                {
                    MemberInfo member;
                    if (objRc.MemberInfos.TryGetValue(reader.LocalName, out member))
                    {
                        object val;
                        TryToConvertValue(member.GetTypeByMember(), reader.Value, out val);
                        MyWriteToMember(objRc.Obj, member, val);
                    }
                }
                reader.MoveToElement();
            };

            reader.MoveToContent();
            if (reader.NodeType != XmlNodeType.Element)
                return false;

            if (Configuration.XShareData.IsCtrlType(objectType))
            {
                value = InternalDeserializeValue(reader.ReadElementContentAsString());
                return true;
            }

            // 取得模板对象，析取其属性集，建成字典，供反序列化XML时来读取
            // 1. 先将根对象压入堆栈
            Stack<ObjRc> objRcs = new Stack<ObjRc>();
            ObjRc objRc = new ObjRc();
            objRc.Parent = null;
            objRc.Obj = value;
            objRc.MemberInfos = Configuration.XShareData.GetMembersOfType(objectType);

            readAttribsAction(objRc);
            // An empty root has no children and no end tag, so reading ends here.
            if (reader.IsEmptyElement)
                return true;

            // For each open element, objRcs holds the context to return to at its end tag. The
            // root pushes itself, so its end tag empties the stack and ends the loop.
            objRcs.Push(objRc);
            reader.Read();

            // 循环每个元素，通过NODE的NAME属性，找到相关的对象，也会新建对像，将属性赋上
            while (objRcs.Count > 0 && !reader.EOF)
            {
                if (reader.NodeType == XmlNodeType.EndElement)
                {
                    objRc = objRcs.Pop();
                    reader.Read();
                    continue;
                }

                if (reader.NodeType != XmlNodeType.Element)
                {
                    reader.Read();
                    continue;
                }

                MemberInfo member;
                // An element inside a list that names no member of it is an item: made from its type and added.
                if (objRc.Obj is IList list && (objRc.MemberInfos == null || !objRc.MemberInfos.ContainsKey(reader.LocalName)))
                {
                    // The item type comes from the element's type attribute, or else from the
                    // list's first generic argument. A list class that is not itself generic, such
                    // as a subclass of List<Entry>, has no such argument; without the attribute
                    // the element then falls through to the member lookup and is skipped.
                    string itemTypeName = reader.GetAttribute(XShare.TypeNs);
                    Type itemType = (itemTypeName != null ? GetTypeByName(itemTypeName) : null) ?? list.GetType().GetGenericArguments().FirstOrDefault();
                    if (itemType != null && Configuration.XShareData.IsCtrlType(itemType))
                    {
                        object val;
                        // ReadElementContentAsString reads the text and moves past the end tag, so
                        // the loop goes on without another Read.
                        TryToConvertValue(itemType, reader.ReadElementContentAsString(), out val);
                        list.Add(val);
                        continue;
                    }
                    // An item type without a parameterless constructor is not created here, so the
                    // element falls through to the member lookup.
                    if (itemType != null && itemType.GetConstructor(Type.EmptyTypes) != null)
                    {
                        bool isEmptyItem = reader.IsEmptyElement;
                        ObjRc listRc = objRc;
                        objRc = new ObjRc { Parent = listRc, Obj = Activator.CreateInstance(itemType), MemberInfos = Configuration.XShareData.GetMembersOfType(itemType) };
                        list.Add(objRc.Obj);
                        // IList.Add tells the item nothing: it is given the list as its owner, as adding it in code does.
                        (objRc.Obj as RaldaZa.Framework.Core.ISetOwner)?.SetOwner(list);
                        readAttribsAction(objRc);
                        // An empty item element has no end tag, so the list stays current;
                        // otherwise the list context is pushed to be popped at the item's end tag.
                        if (isEmptyItem)
                            objRc = listRc;
                        else
                            objRcs.Push(listRc);
                        reader.Read();
                        continue;
                    }
                }
                if (objRc.MemberInfos == null || !objRc.MemberInfos.TryGetValue(reader.LocalName, out member))
                {
                    // Skip passes the unknown element and its whole subtree, and lands on the next
                    // node.
                    reader.Skip();
                    continue;
                }

                Type memberType = member.GetTypeByMember();
                // ReadElementContentAsString consumes the whole element, end tag included, so no
                // context is pushed for a ctrl-type member.
                if (Configuration.XShareData.IsCtrlType(memberType))
                {
                    object val;
                    TryToConvertValue(memberType, reader.ReadElementContentAsString(), out val);
                    MyWriteToMember(objRc.Obj, member, val);
                    continue;
                }

                // IsEmptyElement is taken before the attributes are read; an empty element has no
                // end tag, so no context is pushed for it.
                bool isEmpty = reader.IsEmptyElement;
                ObjRc preRc = objRc;
                objRc = new ObjRc();
                objRc.Parent = preRc;
                // If GenObjByMember gives null, the element is still entered with a null object,
                // so all its children are skipped and its end tag pops back to preRc.
                objRc.Obj = GenObjByMember(preRc.Obj, member);
                if (objRc.Obj != null)
                {
                    objRc.MemberInfos = Configuration.XShareData.GetMembersOfType(objRc.Obj.GetType());
                    MyWriteToMember(preRc.Obj, member, objRc.Obj);
                    readAttribsAction(objRc);
                }

                if (isEmpty)
                    objRc = preRc;
                else
                    objRcs.Push(preRc);

                reader.Read();
            }

            return true;
        }

        /// <summary>
        /// Walks an XElement the same way as MyDeserialize(XElement, object), but objectType
        /// chooses the member map, and a ctrl-type objectType replaces value with the element's
        /// converted text. A null element returns false.
        /// </summary>
        private bool MyDeserializeElement(XElement element, ref object value, Type objectType, Type genericType = null)
        {
            if (element == null)
                return false;

            if (objectType == null)
                objectType = value.GetType();

            if (Configuration.XShareData.IsCtrlType(objectType))
            {
                value = InternalDeserializeValue(element.Value);
                return true;
            }

            Action<ObjRc, XElement> readAttribsAction = (objRc, el) =>
            {
                if (!el.HasAttributes || objRc.MemberInfos == null)
                    return;

                Action<XAttribute> aact = (i) =>
                {
                    string attribName = i.Name.LocalName;
                    MemberInfo member;
                    if (objRc.MemberInfos.TryGetValue(attribName, out member))
                    {
                        object val;
                        TryToConvertValue(member.GetTypeByMember(), i.Value, out val);
                        MyWriteToMember(objRc.Obj, member, val);
                    }
                };
                el.GetAttributes().ForEach(aact);
            };

            // 取得模板对象，析取其属性集，建成字典，供反序列化XML时来读取
            ObjRc curRc = new ObjRc();
            curRc.Parent = null;
            curRc.Obj = value;
            curRc.MemberInfos = Configuration.XShareData.GetMembersOfType(objectType);

            // 循环每个元素，通过NODE的NAME属性，找到相关的对象，也会新建对像，将属性赋上
            Action<XElement> loopElsAct = null;
            loopElsAct = (el) =>
            {
                MemberInfo member;
                string elname = el.Name.LocalName;
                if (curRc.MemberInfos == null || !curRc.MemberInfos.TryGetValue(elname, out member))
                    return;

                Type memberType = member.GetTypeByMember();
                if (Configuration.XShareData.IsCtrlType(memberType))
                {
                    object val;
                    TryToConvertValue(memberType, el.Value, out val);
                    MyWriteToMember(curRc.Obj, member, val);
                    return;
                }

                ObjRc preRc = curRc;
                curRc = new ObjRc();
                curRc.Parent = preRc;
                curRc.Obj = GenObjByMember(preRc.Obj, member);
                if (curRc.Obj != null)
                {
                    curRc.MemberInfos = Configuration.XShareData.GetMembersOfType(curRc.Obj.GetType());
                    MyWriteToMember(preRc.Obj, member, curRc.Obj);
                    readAttribsAction(curRc, el);

                    foreach (XElement child in el.Elements())
                        loopElsAct(child);
                }

                curRc = preRc;
            };

            readAttribsAction(curRc, element);
            foreach (XElement child in element.Elements())
                loopElsAct(child);

            return true;
        }

        /// <summary>
        /// One level of a read walk: Obj receives the element's values, Parent holds the enclosing
        /// ObjRc, and MemberInfos maps names to members. A null map makes the walks skip every
        /// child.
        /// </summary>
        internal class ObjRc
        {
            internal object Obj;
            internal object Parent;
            internal IDictionary<string, MemberInfo> MemberInfos;
        }

        /// <summary>
        /// 通过字符串表述，生成对象
        /// </summary>
        /// <param name="strvalue"></param>
        /// <param name="objectType"></param>
        /// <returns></returns>
        private object MyGetValue(string strvalue, Type objectType)
        {
            // Convert.ChangeType is tried first. If it throws, enums are parsed by name, Byte[] is
            // decoded from base64, and DateTime is read through XmlConvert as local time. A null
            // string returns null, and any other failure rethrows, an empty DateTime string
            // included.
            try
            {
                return Convert.ChangeType(strvalue, objectType);
            }
            catch (Exception ex)
            {
                Type utype = objectType;
                if (utype.IsEnum)
                {
                    return Enum.Parse(objectType, strvalue);
                }
                if (strvalue != null)
                {
                    if (utype.Name == "Byte[]")
                    {
                        return Convert.FromBase64String(strvalue);
                    }
                    else if (utype.Name == "DateTime")
                    {
                        if (!string.IsNullOrEmpty(strvalue))
                            return XmlConvert.ToDateTime(strvalue, XmlDateTimeSerializationMode.Local);
                    }

                    throw ex;
                }
            }

            return null;
        }

        // 写入到对象的属性中
        private void MyWriteToMember(object target, MemberInfo member, string value)
        {
            // The type is guessed by InternalDeserializeValue from the text alone, not from the
            // member's type.
            MyWriteToMember(target, member, InternalDeserializeValue(value));
        }

        private object GenObjByMember(object target, MemberInfo member)
        {
            Type type = Configuration.XShareData.GetPropOrFieldType(member);
            // No object is made when the member type is unknown, or is a reference type without a
            // parameterless constructor, such as an interface, an abstract class or string. Value
            // types are created as their default.
            if (type == null || (!type.IsValueType && type.GetConstructor(Type.EmptyTypes) == null))
                return null;

            return Activator.CreateInstance(type);
        }

        private void MyWriteToMember(object target, MemberInfo member, object valueTo)
        {
            PropertyInfo prop = null;

            // Fields are set directly and writable properties through SetValue. A read-only
            // property takes an IList value only when target is itself an IList, and then as an
            // added item; otherwise nothing is written, and a created object is filled without
            // being attached. A null value is written nowhere, except that a list target gets a
            // null item.
            if (valueTo != null)
            {
                if (member.MemberType == MemberTypes.Field)
                {
                    ((FieldInfo)member).SetValue(target, valueTo);
                    return;
                }

                prop = (PropertyInfo)member;

                if (prop.CanWrite)
                    prop.SetValue(target, valueTo, null);
                else if (valueTo is IList)  // 如果不能设置值，并且是类型是LIST,则用Add加入
                {
                    IList ilist = target as IList;
                    if (ilist != null)
                        ilist.Add(valueTo);
                }
            }
            else
                if (target is IList)
                ((IList)target).Add(valueTo);
        }

        /// <summary> 
        /// 【反序列化】 将基本类型的字符串表述，还原回原基本类型 。
        /// </summary> 
        /// <param name="value"></param> 
        /// <returns></returns> 
        private object InternalDeserializeValue(string value)
        {
            object valueTo = value;

            // Null returns null and "" stays "". Otherwise the first match wins: long, then ulong,
            // then the text itself wherever TryParseNonNumbers returns a string, then decimal,
            // then DateTime, and else the text. For example "42" becomes long 42 and
            // "18446744073709551615" becomes ulong.
            if (valueTo == null) return null;

            if (value.Length > 0)
            {
                // `x is long` on a long? is true exactly when it holds a value, so this checks
                // whether the parse succeeded.
                if (TryParseInt(value) is long) return TryParseInt(value).Value;
                if (TryParseUInt(value) is ulong) return TryParseUInt(value).Value;
                if (TryParseNonNumbers(value) is string) return value;
                // 小数点都转换为Decimal
                var val = TryParseFloat(value);
                if (val is decimal)
                    return (decimal)val;

                DateTime dtm;
                if (TryParseDateTime(value, out dtm))
                    return dtm;
            }

            return valueTo;
        }

        // 是否是整数
        private long? TryParseInt(string value)
        {
            long tempvalue;
            if (long.TryParse(value, out tempvalue))
                return tempvalue;

            return null;
        }

        // 是否是"无符号"整数
        private ulong? TryParseUInt(string value)
        {
            ulong tempvalue;
            if (ulong.TryParse(value, out tempvalue))
                return tempvalue;
            return null;
        }

        private decimal? TryParseFloat(string value)
        {
            decimal tempvalue;
            // This uses NumberStyles.Number with the current culture, so thousands separators are
            // accepted and the decimal separator follows the machine's settings.
            if (decimal.TryParse(value, out tempvalue))
                return tempvalue;
            return null;
        }

        #endregion
        #region 反向转换

        /// <summary> 
        /// 基本数据类型的转换
        /// </summary> 
        private bool TryToConvertValue(Type fromType, string fromValue, out object toValue)
        {
            // For Nullable<T>, empty text gives what Default() returns for the nullable type, and
            // other text is converted as T. true is returned even if that inner conversion fails,
            // leaving toValue null.
            Type ut = Nullable.GetUnderlyingType(fromType);
            if (ut != null)
            {
                if (!string.IsNullOrEmpty(fromValue))
                {
                    bool re = TryToConvertValue(ut, fromValue, out toValue);
                    return true;
                }

                toValue = fromType.Default();
                return true;
            }

            // Strings are kept as they are, and enums go through Enum.Parse, which throws on
            // unknown names and empty text. Any other type must parse as long, ulong or decimal
            // and is then converted with Convert.ChangeType: "7" for a double gives 7.0, and "300"
            // for a byte throws OverflowException. Text that is not a number, such as "true" for a
            // bool, gives null and false. The callers pass that null to MyWriteToMember, which
            // does not write it.
            if (fromType.Name == "String")
            {
                toValue = fromValue;
            }
            else if (fromType.IsEnum)
            {
                toValue = Enum.Parse(fromType, fromValue);
            }
            else if (this.TryParseInt(fromValue) is long)
            {
                toValue = Convert.ChangeType(this.TryParseInt(fromValue), fromType);
            }
            else if (this.TryParseUInt(fromValue) is ulong)
            {
                toValue = Convert.ChangeType(this.TryParseUInt(fromValue), fromType);
            }
            else if (TryParseFloat(fromValue) is decimal)
            {
                toValue = Convert.ChangeType(this.TryParseFloat(fromValue), fromType);
            }
            else
            {
                toValue = null;
                return false;
            }

            return true;
        }
        #endregion
        #endregion 反序列化流作
    }
}
