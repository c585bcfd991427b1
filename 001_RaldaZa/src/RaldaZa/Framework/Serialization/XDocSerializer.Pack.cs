/*
 * Writes objects as Xml to an XmlWriter, a stream or a pack entry, and reads them back. Every read
 * and write runs through Work, which counts thread-local depth, records the root and calls the
 * root's ISerializerAop hooks before and after. A read picks its type from the root's type
 * attribute when that type fits the constructed one; it creates or reuses an instance, and
 * MyDeserialize fills it. Pack reads skip the file-info and ADDTCH entries.
 * MarkSerializeringOrDeSerializeringState and AfterSerialize bracket a longer operation so that
 * IsSerializeringOrDeSerializering stays true between calls. The value helpers write numbers and
 * dates in the current culture so the reader's parsing can take them back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using RaldaZa.Framework.Core.Reflection;
using System.Text;
using System.Xml;
using RaldaZa.Framework.Core.Security;

namespace RaldaZa.Framework.Serialization
{
    /// <summary>
    /// 按类型创建的 XDocSerializer：对象写成 Xml 文档，写入流或包(IPackWriter)的一个项，再从中读回。
    /// </summary>
    public partial class XDocSerializer
    {
        /// <summary>
        /// One configuration shared by every instance on every thread.
        /// </summary>
        private static readonly XDocSerializerConfiguration _configuration = new XDocSerializerConfiguration();

        /// <summary>
        /// 当前线程上标记为正在读写的序列化器(MarkSerializeringOrDeSerializeringState)；AfterSerialize 清除
        /// </summary>
        [ThreadStatic]
        private static XDocSerializer _working;

        /// <summary>
        /// 当前线程上进行中的读写层数
        /// </summary>
        [ThreadStatic]
        private static int _depth;

        /// <summary>
        /// May be null; Read then depends entirely on the root's type attribute and returns null
        /// without it.
        /// </summary>
        private Type _type;

        /// <summary>
        /// 包中对象项以外的两种项：文件信息与附加项
        /// </summary>
        private const string AddtchEntry = "ADDTCH";

        /// <summary>
        /// 读写 type 类型的对象；登记 type 所在的程序集，读入时按类型名查找类型
        /// </summary>
        public XDocSerializer(Type type) : this()
        {
            _type = type;
            if (type != null)
                RegisterAssembly(type);
        }

        /// <summary>
        /// 读写共用的设置
        /// </summary>
        public static XDocSerializerConfiguration Configuration
        {
            get { return _configuration; }
        }

        /// <summary>
        /// 读入的文件路径；读出的对象实现 ISavePath 时记到它上面
        /// </summary>
        public string SavePath { get; set; }

        /// <summary>
        /// 写出时在每个简单成员的属性旁再写一个“成员名FLAB”属性，记成员的显示名称；读入时忽略
        /// </summary>
        public bool AddNameDetail { get; set; }

        /// <summary>
        /// 读包时的附加信息：Data 由调用者带入，Index 为对象项开始的位置(0 为从包当前位置读)
        /// </summary>
        public class Tag
        {
            public Tag(object data, int index)
            {
                Data = data;
                Index = index;
            }

            public object Data { get; private set; }

            public int Index { get; private set; }
        }

        /// <summary>
        /// 当前线程是否正在序列化或反序列化
        /// </summary>
        public static bool IsSerializeringOrDeSerializering
        {
            // True during any Work call on this thread or after a mark; e.g. a Write started from
            // another object's hook runs at depth 2.
            get { return _depth > 0 || _working != null; }
        }

        /// <summary>
        /// 标记当前线程正在用 serializer 读写，直到某个序列化器的 AfterSerialize(读写方法本身在进行中时也算在读写)
        /// </summary>
        public static void MarkSerializeringOrDeSerializeringState(XDocSerializer serializer)
        {
            // Only one serializer is tracked per thread: a new mark replaces the old one, and any
            // serializer's AfterSerialize clears it.
            _working = serializer;
        }

        /// <summary>
        /// 为类型创建序列化器；type 为 null 时返回 null
        /// </summary>
        public static XDocSerializer TryCreateXDocSerializer(Type type)
        {
            return type == null ? null : new XDocSerializer(type);
        }

        /// <summary>
        /// 类型本身、它的基类，以及它的成员(与列表项)的类型，逐层找出的全部非简单类型
        /// </summary>
        public static Type[] GetAllRelTypes(Type type)
        {
            // An explicit stack replaces recursion; the Contains check stops cycles such as a type
            // with a member of its own type.
            var types = new List<Type>();
            var pending = new Stack<Type>();
            pending.Push(type);
            while (pending.Count > 0)
            {
                Type current = pending.Pop();
                // BaseType is null for object and for interfaces, so nulls are skipped here along
                // with duplicates and types IsCtrlType accepts.
                if (current == null || current == typeof(object) || types.Contains(current) || Configuration.XShareData.IsCtrlType(current))
                    continue;
                types.Add(current);
                pending.Push(current.BaseType);
                if (current.IsGenericType)
                    foreach (Type argument in current.GetGenericArguments())
                        pending.Push(argument);
                if (current.IsArray)
                    pending.Push(current.GetElementType());
                // Only public instance members are followed; private fields do not add their
                // types.
                foreach (VirtualMemberData member in ReflectionUtils.GetMembers(current, BindingFlags.Public | BindingFlags.Instance))
                    pending.Push(member.Type);
            }
            return types.ToArray();
        }

        #region Xml
        /// <summary>
        /// 写出对象的 Xml
        /// </summary>
        public bool Write(XmlWriter writer, object obj)
        {
            return Work(obj, false, () => Serialize(obj, writer));
        }

        /// <summary>
        /// 读入一个对象：类型取根元素的 type 属性(须为构造时类型或其子类)，否则取构造时的类型；给出 target 时读入 target
        /// </summary>
        public object Read(XmlReader reader, object target = null)
        {
            // MoveToContent skips the declaration, comments and whitespace; a reader with no
            // element yields null.
            if (reader.MoveToContent() != XmlNodeType.Element)
                return null;

            Type type = _type;
            string typeName = reader.GetAttribute(XShare.TypeNs);
            if (typeName != null)
            {
                Type named = GetTypeByName(typeName);
                // A named type is used only if it is assignable to the constructed type; e.g.
                // built for Base, "Derived" is used, but an unrelated name falls back to Base.
                if (named != null && (type == null || type.IsAssignableFrom(named)))
                    type = named;
            }
            if (type == null)
                return null;

            // A given target always wins; otherwise Activator needs a public parameterless
            // constructor, and abstract or IsCtrlType types are not created here.
            object value = target ?? (Configuration.XShareData.IsCtrlType(type) || type.IsAbstract ? null : Activator.CreateInstance(type));
            // IsCtrlType types may go on with a null value, because MyDeserialize returns the new
            // value through ref.
            if (value == null && !Configuration.XShareData.IsCtrlType(type))
                return null;

            // value is passed by ref, so MyDeserialize may replace the instance; the replacement
            // is what is returned.
            if (!Work(value, true, () => MyDeserialize(reader, ref value, type)))
                return null;

            // SavePath is copied only when it was set, so an earlier path on a reused target is
            // kept.
            var savePath = value as RaldaZa.Base.ISavePath;
            if (savePath != null && SavePath != null)
                savePath.SavePath = SavePath;
            return value;
        }
        #endregion

        #region 流与包
        /// <summary>
        /// 把对象的 Xml 写入流。
        /// </summary>
        /// <param name="stream">目标流</param>
        /// <param name="obj">对象</param>
        /// <param name="keyHeader">调用者为该流准备(并已写出)的密钥头；序列化器只写数据</param>
        /// <param name="isFormat">缩进并写出 Xml 声明</param>
        /// <param name="toEnd">先移到流的末尾再写(追加)</param>
        /// <param name="flush">写完后刷新流</param>
        public bool Write(Stream stream, object obj, KeyHeader keyHeader, bool isFormat = false, bool toEnd = false, bool flush = true)
        {
            // Appending needs a seekable stream; Seek throws on one that is not.
            if (toEnd)
                stream.Seek(0, SeekOrigin.End);
            bool ret = Work(obj, false, () => SerializeToStream(obj, stream, null, isFormat));
            if (flush)
                stream.Flush();
            return ret;
        }

        /// <summary>
        /// 把对象的 Xml 作为名为 name 的项写入包
        /// </summary>
        public bool Write(IPackWriter writer, string name, object obj)
        {
            // ret is set inside the callback and stays false if the writer never calls it.
            bool ret = false;
            writer.Write(name, "", stream =>
            {
                ret = Write(stream, obj, null);
            });
            return ret;
        }

        /// <summary>
        /// 从包读入对象：文件信息项与附加项之外的第一个项是对象的 Xml，读入 obj(为 null 时新建)。
        /// 读到对象项时返回真。
        /// </summary>
        public bool Read(IPackReader reader, object obj, Tag tag)
        {
            // An Index of 0 or less leaves the reader where it is.
            if (tag != null && tag.Index > 0)
                reader.Position = tag.Index;

            bool done = false;
            reader.Read((name, comment, rd) =>
            {
                // Entry names are matched case-insensitively by upper-casing, and a null name is
                // treated as "".
                string upper = (name ?? "").ToUpper();
                // After the first object is read, done makes every later entry a no-op; returning
                // skips only the current entry.
                if (done || upper == AddtchEntry || upper == global::App.PackIO.PackWriter.Str_FileInfo)
                    return;

                // With no object given, ReadObject creates one through the type rules of Read;
                // only a non-null result counts as done.
                if (obj == null)
                {
                    obj = ReadObject(rd);
                    done = obj != null;
                    return;
                }

                // Prohibiting DTDs and clearing the resolver makes a DOCTYPE throw and stops any
                // external resource from being fetched.
                using (Stream stream = rd.GetStream())
                using (XmlReader xmlReader = XmlReader.Create(stream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                {
                    // Deserializes into obj's runtime type, not the type the serializer was built
                    // for.
                    done = Work(obj, true, () => MyDeserialize(xmlReader, ref obj, obj.GetType()));
                }
            });
            return done;
        }

        /// <summary>
        /// 读入包的当前项中的对象
        /// </summary>
        public object ReadObject(IPackReader reader)
        {
            using (Stream stream = reader.GetStream())
            using (XmlReader xmlReader = XmlReader.Create(stream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
            {
                return Read(xmlReader);
            }
        }

        /// <summary>
        /// 读写结束：清除正在读写的标记与已写对象表
        /// </summary>
        public void AfterSerialize()
        {
            _working = null;
            _objects.Clear();
        }

        /// <summary>
        /// 一次读写：期间算作正在读写；前后通知根对象(ISerializerAop)，读写失败(异常)时不发结束通知
        /// </summary>
        private bool Work(object root, bool isReading, Func<bool> action)
        {
            // Every Work call, nested ones included, overwrites _root, and the value is not
            // restored when the call returns.
            _root = root;
            var aop = root as ISerializerAop;
            // Depth rises before the Before hook, so the hook already sees
            // IsSerializeringOrDeSerializering as true.
            _depth++;
            try
            {
                if (aop != null)
                    aop.DoSerializeOn(isReading ? SerializerAopState.BeforeDeSerialize : SerializerAopState.BeforeSerialize);
                bool ret = action();
                // The After hook runs even when action returns false; only an exception skips it,
                // while finally still lowers the depth.
                if (aop != null)
                    aop.DoSerializeOn(isReading ? SerializerAopState.AfterDeSerialize : SerializerAopState.AfterSerialize);
                return ret;
            }
            finally
            {
                _depth--;
            }
        }
        #endregion

        #region 值的字符串表述
        /// <summary>
        /// 【序列化】简单类型的值写成字符串：数值与日期按当前区域(与读入时的解析一致)，小数不用科学计数法，字节数组为 Base64，null 为空串
        /// </summary>
        private string InternalSerializeValue(object value)
        {
            if (value == null)
                return "";
            // DateTime text depends on the current culture, so the file reads back reliably only
            // under the same culture.
            if (value is DateTime)
                return ((DateTime)value).ToString(CultureInfo.CurrentCulture);
            // The reader takes a bool from a number (TryToConvertValue has no text form for it).
            if (value is bool)
                return (bool)value ? "1" : "0";
            // The reader parses a number as decimal, which takes no exponent ("5E-05").
            if (value is double || value is float)
                return ((IFormattable)value).ToString("0.############################", CultureInfo.CurrentCulture);
            // Byte arrays become Base64; e.g. {1, 2, 3} becomes "AQID".
            var bytes = value as byte[];
            if (bytes != null)
                return Convert.ToBase64String(bytes);
            // Everything else, including enums (written as their name) and decimals, uses the
            // current culture; e.g. 1.5 becomes "1,5" where the comma is the decimal separator.
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// 不含数字的文本不会是数值或日期：返回它本身；否则返回 null
        /// </summary>
        private object TryParseNonNumbers(string value)
        {
            // A single digit is enough to send the text on to numeric or date parsing; e.g. "abc"
            // comes back as is, while "A1" gives null.
            return value.Any(char.IsDigit) ? null : value;
        }

        private bool TryParseDateTime(string value, out DateTime dateTime)
        {
            // Parsing uses the current culture, matching how InternalSerializeValue writes dates.
            return DateTime.TryParse(value, out dateTime);
        }

        /// <summary>
        /// 写出成员的显示名称(DisplayName 或 Description)，属性名为成员名加 "FLAB"
        /// </summary>
        private void WriteNameDetail(XmlWriter writer, string propertyName, object[] attrs)
        {
            // DisplayName is preferred over Description, and empty values are skipped; e.g. Price
            // with [DisplayName("Unit price")] gets PriceFLAB="Unit price", and a member with
            // neither attribute gets no FLAB attribute.
            string display = attrs.OfType<DisplayNameAttribute>().Select(x => x.DisplayName)
                .Concat(attrs.OfType<DescriptionAttribute>().Select(x => x.Description))
                .FirstOrDefault(x => !string.IsNullOrEmpty(x));
            if (display != null)
                writer.WriteAttributeString(propertyName + "FLAB", display);
        }
        #endregion
    }
}
