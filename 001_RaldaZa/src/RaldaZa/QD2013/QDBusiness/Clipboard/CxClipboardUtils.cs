/*
 * Puts objects and lists on the clipboard under format names of the form prefix + ".Type." + name,
 * and reads them back. A single object is written by MyCopyToClipboard as one data object. A list
 * is written by MyCopyToClipboard2 as a data container holding an XML MyClipTypeInfo under "Info",
 * an optional XML add-info under "AddInfo", and the BinaryFormatter bytes of the payload. Reading
 * goes through DoReadFromClipboard, which parses "Info", checks the element type with a caller
 * predicate, and then fetches and deserializes the payload. All state is static, so RegisterNames
 * should run before any copy or read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Xml.Serialization;
using RaldaZa.Framework.Core.ClipboardService;

namespace RaldaZa.QD2013.QDBusiness.Clipboard
{
    public static class CxClipboardUtils
    {
        /// <summary>
        /// Prefix used by GetTypeOfFmt for every format written or looked up; while null,
        /// Global.Cx应用程序名称 is used instead.
        /// </summary>
        private static string _regName;
        /// <summary>
        /// Extra prefixes accepted by TestGetTypeOfFmt and enumerated by GetTypeOfCompatibleFmt;
        /// null until RegisterNames runs.
        /// </summary>
        private static List<string> _compatibleRegNames;
        /// <summary>
        /// Cached service created on first read of ClipboardService, or replaced through its
        /// setter.
        /// </summary>
        private static IClipboardService _clipboardService;

        /// <summary>
        /// 复制到剪贴板后，数据不能是IEnumerableOfT
        /// 此值指示怎样转换为可识别的标准类型
        /// </summary>
        public static CopyListType CopyToAsType = CopyListType.原样;
        #region Name
        /// <summary>
        /// FullName is used, so a generic type such as List&lt;Foo&gt; yields a long name that
        /// embeds its arguments' assembly-qualified names.
        /// </summary>
        private static string GetTypeOfFmt(Type type)
        {
            return GetTypeOfFmt(type.FullName);
        }
        /// <summary>
        /// With _regName "Abc" and name "Info", the result is "Abc.Type.Info"; copying and reading
        /// must see the same _regName or the formats will not match.
        /// </summary>
        private static string GetTypeOfFmt(string name)
        {
            string fmt = Global.Cx应用程序名称 + ".Type";
            if (_regName != null)
            {
                fmt = _regName + ".Type";
            }
            return fmt + "." + name;
        }
        /// <summary>
        /// Returns the name unchanged when it starts, ignoring case, with the default prefix +
        /// ".Type" or with any compatible prefix + ".Type"; otherwise returns null. _regName itself
        /// is not consulted here.
        /// </summary>
        private static string TestGetTypeOfFmt(string name)
        {
            // Null or empty input yields null before any prefix test.
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            string fmt;
            fmt = Global.Cx应用程序名称 + ".Type";
            if (name.StartsWith(fmt, StringComparison.OrdinalIgnoreCase))
            {
                return name;
            }
            if (_compatibleRegNames != null)
            {
                foreach (var v in _compatibleRegNames)
                {
                    fmt = v + ".Type";
                    if (name.StartsWith(fmt, StringComparison.OrdinalIgnoreCase))
                    {
                        return name;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 注册兼容剪贴板的名称
        /// </summary>
        public static void RegisterNames(string regName, IEnumerable<string> compatibleRegNames)
        {
            // A second call replaces both values rather than merging them.
            _regName = regName;
            // The names are copied into a new list, so later changes to the caller's sequence have
            // no effect; a null sequence throws.
            _compatibleRegNames = new List<string>(compatibleRegNames);
        }

        #region DoCopy
        private static IEnumerable<string> GetTypeOfCompatibleFmt(Type type)
        {
            return GetTypeOfCompatibleFmt(type.FullName);
        }
        /// <summary>
        /// Lazy iterator: it yields the default-prefix format first, then one format per compatible
        /// name, reading _compatibleRegNames only when enumerated.
        /// </summary>
        private static IEnumerable<string> GetTypeOfCompatibleFmt(string name)
        {
            string fmt = Global.Cx应用程序名称 + ".Type";
            yield return fmt + "." + name;
            if (_compatibleRegNames != null)
            {
                foreach (string v in _compatibleRegNames)
                {
                    yield return v + ".Type." + name;
                }
            }
        }
        #endregion
        #endregion
        #region 剪贴板服务
        /// <summary>
        /// The Windows clipboard needs an STA thread; if the apartment state cannot be read, the
        /// exception is treated as "not STA".
        /// </summary>
        private static bool IsCanUseWinClipboard()
        {
            try
            {
                return System.Threading.Thread.CurrentThread.GetApartmentState() == System.Threading.ApartmentState.STA;
            }
            catch (Exception)
            {
                return false;
            }
        }
        public static IClipboardService ClipboardService
        {
            get
            {
                // The implementation is chosen by the apartment state of whichever thread first
                // reads the property, and that instance is then reused from every thread.
                if (_clipboardService == null)
                {
                    if (IsCanUseWinClipboard())
                    {
                        _clipboardService = new WinClipService();
                    }
                    else
                    {
                        _clipboardService = new WinFormClipService();
                    }
                }
                return _clipboardService;
            }
            set
            {
                // Assigning null makes the next read create a new default service.
                _clipboardService = value;
            }
        }
        #endregion
        #region 剪贴板操作
        #region To
        /// <summary>
        /// 复制到剪贴板
        /// </summary>
        /// <param name="obj">对象必须是可序列化的</param>
        private static bool MyCopyToClipboard(object obj, string fmt, bool isClear = true)
        {
            // A null object returns false before anything is cleared, so the clipboard is left
            // untouched.
            if (obj == null)
            {
                return false;
            }
            if (isClear)
            {
                ClipboardService.ClearClipboard();
            }
            // The data object is built with the object itself under fmt, and the same format is
            // then given the serialized bytes.
            IDataObject data = new DataObject(fmt, obj);
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter fmtr = new BinaryFormatter();
            using (MemoryStream ms = new MemoryStream())
            {
                // The object must be serializable; if Serialize throws, the clipboard has already
                // been cleared when isClear is true.
                fmtr.Serialize(ms, obj);
                data.SetData(fmt, ms.ToArray());
                ms.Close();
                return ClipboardService.SetDataObject(data, true);
            }
        }
        /// <summary>
        /// Unlike MyCopyToClipboard, this always clears first, then writes the entries in the order
        /// Info, AddInfo, payload as one container.
        /// </summary>
        private static bool MyCopyToClipboard2(object data, string datafmt, string info = null, string addInfo = null)
        {
            if (data == null)
            {
                return false;
            }
            ClipboardService.ClearClipboard();
            List<ClipboardData> listData = new List<ClipboardData>();
            if (info != null)
            {
                var tmp1 = new ClipboardData();
                tmp1.Data = info;
                // This is the entry GetTypeInfoFromClipboard reads; for example, "Abc.Type.Info"
                // holds the XML of MyClipTypeInfo.
                tmp1.Format = GetTypeOfFmt("Info");
                listData.Add(tmp1);
            }
            if (addInfo != null)
            {
                var tmp2 = new ClipboardData();
                tmp2.Data = addInfo;
                tmp2.Format = GetTypeOfFmt("AddInfo");
                listData.Add(tmp2);
            }
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter fmtr = new BinaryFormatter();
            using (MemoryStream ms = new MemoryStream())
            {
                // The payload is stored as a byte array; GetDataFromClipboard recognizes byte[]
                // entries and runs them back through BinaryFormatter.
                fmtr.Serialize(ms, data);
                var tmp3 = new ClipboardData();
                tmp3.Data = ms.ToArray();
                tmp3.Format = datafmt;
                listData.Add(tmp3);
                ms.Close();
                if (ClipboardService.SetDataContainer(listData))
                {
                    return true;
                }
            }
            // Reached only when the service reports that the container was not stored.
            return false;
        }
        #endregion
        #region From
        /// <summary>
        /// 剪贴板存在对象
        /// </summary>
        public static bool HasClipboardFmt(string fmt)
        {
            // The container written by MyCopyToClipboard2 is checked first, and its result is used
            // without a null check, so the service must always return one.
            var data1 = ClipboardService.GetDataContainer();
            if (data1.ContainsFmt(fmt))
            {
                return true;
            }
            // This falls back to the plain data object, which is where MyCopyToClipboard writes
            // single objects.
            var data = ClipboardService.GetDataObject();
            if (data != null && data.GetDataPresent(fmt))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Maps the type to its format through FullName, so a type copied under another _regName
        /// will not be found.
        /// </summary>
        public static bool HasClipboardFmt(Type dataType)
        {
            return HasClipboardFmt(GetTypeOfFmt(dataType));
        }
        /// <summary>
        /// 从剪贴板得到数据
        /// </summary>
        private static object GetDataFromClipboard(string fmt)
        {
            // Container entries take precedence over the data object for the same format name.
            var data1 = ClipboardService.GetDataContainer();
            if (data1.ContainsFmt(fmt))
            {
                var t_obj = data1.GetData(fmt);
                var t_bytes = t_obj as byte[];
                if (t_bytes != null)
                {
                    // Byte arrays are the serialized payloads from MyCopyToClipboard2 and are
                    // deserialized here; the Info and AddInfo strings are not byte arrays and skip
                    // this step.
                    BinaryFormatter fmtr = new BinaryFormatter();
                    using (MemoryStream ms = new MemoryStream(t_bytes))
                    {
                        var obj2 = fmtr.Deserialize(ms);
                        ms.Close();
                        return obj2;
                    }
                }
                // Any non-byte entry, such as the XML strings, is returned exactly as stored.
                return data1.GetData(fmt);
            }
            else
            {
                var data2 = ClipboardService.GetDataObject();
                // This path serves formats written by MyCopyToClipboard and returns whatever
                // IDataObjectEx2.GetData yields, without BinaryFormatter.
                if (data2 != null && IDataObjectEx2.GetDataPresent(data2,fmt))
                {
                    return IDataObjectEx2.GetData(data2,fmt);
                }
            }
            // Null means the format was found in neither source.
            return null;
        }
        /// <summary>
        /// This is a soft cast: a missing entry or one of another type gives default(T), which is
        /// null for string.
        /// </summary>
        private static T GetDataFromClipboardAs<T>(string fmt)
        {
            object obj = GetDataFromClipboard(fmt);
            if (obj is T)
            {
                return (T)obj;
            }
            return default(T);
        }
        private static string GetTypeInfoFromClipboard()
        {
            return GetDataFromClipboardAs<string>(GetTypeOfFmt("Info"));
        }
        /// <summary>
        /// Descriptor stored as XML under "Info"; it uses public read-write properties so
        /// XmlSerializer can round-trip it.
        /// </summary>
        [Serializable]
        public class MyClipTypeInfo
        {
            /// <summary>
            /// The assembly-qualified name lets Type.GetType in DoReadFromClipboard resolve the
            /// element type from any loaded assembly; IsEnumerable comes from the IsEnumerableOfT
            /// extension.
            /// </summary>
            public void SetElementType(Type type)
            {
                ElementTypeFullName = type.AssemblyQualifiedName;
                ElementTypeName = type.Name;
                IsEnumerable = type.IsEnumerableOfT();
            }
            public string ElementTypeFullName { get; set; }
            public string ElementTypeName { get; set; }
            public bool IsEnumerable { get; set; }
            public int Count { get; set; }
            /// <summary>
            /// Holds FullName, not an assembly-qualified name, so Type.GetType in
            /// GetAddInfoFromClipboard resolves it only from the executing assembly or the core
            /// library.
            /// </summary>
            public string AddInfoTypeName { get; set; }
        }
        /// <summary>
        /// 从剪贴板得到数据信息
        /// </summary>
        private static MyClipTypeInfo GetInfoFromClipboard()
        {
            // Null means the clipboard carries no Info entry, so DoReadFromClipboard stops early.
            var msg = GetTypeInfoFromClipboard();
            if (msg == null)
            {
                return null;
            }
            using (StringReader sr = new StringReader(msg))
            {
                // Malformed XML makes Deserialize throw; the "as" cast turns any other root type
                // into null.
                XmlSerializer ser = new XmlSerializer(typeof(MyClipTypeInfo));
                var obj = ser.Deserialize(sr);
                sr.Close();
                return obj as MyClipTypeInfo;
            }
        }
        private static string GetTypeAddInfoFromClipboard()
        {
            return GetDataFromClipboardAs<string>(GetTypeOfFmt("AddInfo"));
        }
        /// <summary>
        /// Add-info is returned only when a type name was recorded, the AddInfo text exists, and
        /// the type resolves to one of the allowed kinds; otherwise the result is null.
        /// </summary>
        private static object GetAddInfoFromClipboard(string typeName)
        {
            if (typeName == null)
            {
                return null;
            }
            var msg = GetTypeAddInfoFromClipboard();
            if (msg == null)
            {
                return null;
            }
            // Null when the recorded name cannot be resolved.
            Type type = Type.GetType(typeName);
            // Only the add-info kinds a copy writes: the add-info classes beside this one, or their text.
            if (type == null || (type != typeof(string) && type.Namespace != typeof(AddInfoBase).Namespace))
            {
                return null;
            }
            using (StringReader sr = new StringReader(msg))
            {
                // The serializer is built for the resolved type, so the XML must have been written
                // from that exact type by XObjToStr.
                XmlSerializer ser = new XmlSerializer(type);
                var obj = ser.Deserialize(sr);
                return obj;
            }
        }
        #endregion
        #region List

        /// <summary>
        /// The object must be non-null; its runtime type is used, so a derived instance serializes
        /// with all of its members.
        /// </summary>
        private static string XObjToStr(object obj)
        {
            XmlSerializer serializer = new XmlSerializer(obj.GetType());
            using (StringWriter sw = new StringWriter())
            {
                serializer.Serialize(sw, obj);
                var msg = sw.ToString();
                sw.Close();
                return msg;
            }
        }
        /// <summary>
        /// 复制数组到剪贴板
        /// </summary>
        private static bool MyCopyListToClipboard(object obj, MyClipTypeInfo info, object addInfo = null)
        {
            // Only IQdManage objects are copied; anything else returns false without touching the
            // clipboard.
            if (obj is IQdManage)
            {
                // The element type recorded here is the collection's own type, and Count comes
                // from IQdManage.
                info.SetElementType(obj.GetType());
                info.Count = (obj as IQdManage).Count;
                string info1 = null;
                string info2 = null;

                if (addInfo != null)
                {
                    info.AddInfoTypeName = addInfo.GetType().FullName;
                    info2 = XObjToStr(addInfo);
                }
                info1 = XObjToStr(info);
                // Any mode other than 原样 stores ToArray() under the shared "Array" format, which
                // DoReadFromClipboard checks before the List<T> format.
                if (CopyToAsType != CopyListType.原样)
                {
                    return MyCopyToClipboard2((obj as IQdManage).ToArray(), GetTypeOfFmt("Array"), info1, info2);
                }
                else
                {
                    return MyCopyToClipboard2(obj, GetTypeOfFmt(obj.GetType()), info1, info2);
                }
            }
            return false;
        }
        /// <summary>
        /// The element type written to Info is T itself.
        /// </summary>
        public static bool CopyListToClipboard<T>(IEnumerable<T> list, object addInfo = null)
        {
            return CopyListToClipboard(list, typeof(T), addInfo);
        }
        /// <summary>
        /// The type argument lets the caller record an element type other than T, for example a
        /// base class that readers will ask for.
        /// </summary>
        public static bool CopyListToClipboard<T>(IEnumerable<T> list, Type type, object addInfo = null)
        {
            var info = new MyClipTypeInfo();
            info.SetElementType(type);
            // This is forced true so DoReadFromClipboard takes the list branch even if
            // IsEnumerableOfT said otherwise.
            info.IsEnumerable = true;
            // Count() enumerates the sequence once, and serialization later enumerates it again.
            info.Count = list.Count();
            string info1 = null;
            string info2 = null;

            if (addInfo != null)
            {
                info.AddInfoTypeName = addInfo.GetType().FullName;
                info2 = XObjToStr(addInfo);
            }
            info1 = XObjToStr(info);
            if (CopyToAsType != CopyListType.原样)
            {
                switch (CopyToAsType)
                {
                    // The array is stored under its array type's format, for example
                    // "Abc.Type.Ns.Foo[]" for Foo elements.
                    case CopyListType.数组列表:
                        var t_list = list.ToArray();
                        return MyCopyToClipboard2(t_list, GetTypeOfFmt(t_list.GetType()), info1, info2);
                    case CopyListType.泛型列表:
                        var t_list2 = list.ToList();
                        return MyCopyToClipboard2(t_list2, GetTypeOfFmt(t_list2.GetType()), info1, info2);
                }
                // Any other enum value writes nothing and reports false.
                return false;
            }
            else
            {
                // 原样 serializes the sequence's runtime type as it is, so that object itself must
                // be serializable.
                return MyCopyToClipboard2(list, GetTypeOfFmt(list.GetType()), info1, info2);
            }
        }
        #endregion
        #region 通用

        /// <summary>
        /// 复制对象到剪贴板
        /// </summary>
        public static bool CopyToClipboard(object obj,  object addInfo = null)
        {
            // Null returns false before any type inspection.
            if (obj == null)
            {
                return false;
            }
            Type t = obj.GetType();
            if (t.IsGenericType)
            {
                var defType = t.GetGenericTypeDefinition();
                if (defType == typeof(List<>))
                {
                    // A List<> is sent with a fresh descriptor and no addInfo, and
                    // MyCopyListToClipboard returns false unless it is also an IQdManage.
                    return MyCopyListToClipboard(obj, new MyClipTypeInfo());
                }
            }
            if (obj is IQdManage)
            {
                var info = new MyClipTypeInfo();
                return MyCopyListToClipboard(obj, info, addInfo);
            }
            else
            {
                // Any other object is copied on its own under its type's format, clearing the
                // clipboard first.
                var fmt = GetTypeOfFmt(t);
                return MyCopyToClipboard(obj, fmt);
            }
        }
        #endregion
        #region DoRead

        /// <summary>
        /// The caller's addInfo is assigned only on a successful read and is left unchanged on
        /// every failure path.
        /// </summary>
        private static System.Collections.IEnumerable DoReadFromClipboard(Func<string, bool> isFunc, ref object addInfo)
        {
            var info = GetInfoFromClipboard();
            if (info == null)
            {
                return null;
            }
            // The predicate receives the assembly-qualified name from Info, not a Type.
            if (isFunc(info.ElementTypeFullName))
            {
                var t = Type.GetType(info.ElementTypeFullName);
                if (t != null)
                {
                    if (info.IsEnumerable)
                    {
                        // The "Array" entry wins when both it and a List<T> entry are present.
                        if (HasClipboardFmt(GetTypeOfFmt("Array")))
                        {
                            var obj = GetDataFromClipboard(GetTypeOfFmt("Array"));
                            if (obj != null)
                            {
                                IEnumerable data = obj as System.Collections.IEnumerable;
                                if (data != null)
                                {
                                    addInfo = GetAddInfoFromClipboard(info.AddInfoTypeName);
                                    return data;
                                }
                            }
                        }
                        else if (HasClipboardFmt((typeof(List<>)).MakeGenericType(t)))
                        {
                            // The format is built from List<t>'s FullName, matching what
                            // CopyListToClipboard writes in 泛型列表 mode.
                            var obj = GetDataFromClipboard(GetTypeOfFmt((typeof(List<>)).MakeGenericType(t)));
                            if (obj != null)
                            {
                                IEnumerable data = obj as System.Collections.IEnumerable;
                                if (data != null)
                                {
                                    addInfo = GetAddInfoFromClipboard(info.AddInfoTypeName);
                                    return data;
                                }
                            }
                        }
                    }
                    else
                    {
                        // For a non-list, the payload must be an instance of the recorded type and
                        // is wrapped in a one-element array so callers can enumerate it.
                        if (HasClipboardFmt(t))
                        {
                            var obj = GetDataFromClipboard(GetTypeOfFmt(t));
                            if (t.IsInstanceOfType(obj))
                            {
                                addInfo = GetAddInfoFromClipboard(info.AddInfoTypeName);
                                return (new object[] { obj });
                            }
                        }
                    }
                }
            }
            // Null means some step failed: no Info entry, a rejected or unresolved type, or a
            // missing payload.
            return null;
        }
        #endregion
        #region 读取类集合
        /// <summary>
        /// Convenience overload that discards any add-info.
        /// </summary>
        public static IEnumerable<T> ReadFromClipboardAs<T>() where T:class
        {
            object obj = null;
            return ReadFromClipboardAs<T>(ref obj);
        }
        public static IEnumerable<T> ReadFromClipboardAs<T>(ref object addClipInfo) where T : class
        {
            var t = typeof(T);

            // The first test checks the name string itself, so it succeeds only when T accepts a
            // string; otherwise the name is resolved, and an unresolved type makes
            // IsAssignableFrom(null) return false.
            Func<string, bool> isFunc =name =>
            {
                if (t.IsInstanceOfType(name))
                {
                    return true;
                }
                var name2 = name;
                if (name2 != null)
                {
                    var t2 = Type.GetType(name2);
                    return t.IsAssignableFrom(t2);
                }
                return false;
            };

            var datalist = DoReadFromClipboard(isFunc,ref addClipInfo);
            if (datalist != null)
            {
                // Cast<T> is lazy, so an element that is not a T throws only when the result is
                // enumerated.
                return datalist.Cast<T>();
            }
            return null;
        }
        #endregion
        #region 读取类对象
        public static T ReadFromClipboard<T>() where T : class
        {
            object obj=null;
            // The requested type doubles as the match type, and the add-info is discarded.
            return ReadFromClipboard<T>(typeof(T), ref obj);
        }

        /// <summary>
        /// Info is matched against destType, and the payload is then filtered to T, so the two may
        /// differ, for example a derived destType with a base T.
        /// </summary>
        public static T ReadFromClipboard<T>(Type destType) where T : class
        {
            Func<string, bool> isFunc = name =>
            {
                if (destType.IsInstanceOfType(name))
                {
                    return true;
                }
                if (name != null)
                {
                    var t2 = Type.GetType(name);
                    return destType.IsAssignableFrom(t2);
                }
                return false;
            };
            object addInfo= null;
            var datalist = DoReadFromClipboard(isFunc, ref addInfo);
            if (datalist != null)
            {
                // OfType drops elements that are not T, so FirstOrDefault yields null when nothing
                // matches.
                var data = datalist.OfType<T>();
                if (data != null)
                {
                    return data.FirstOrDefault();
                }
            }
            return null;
        }

        /// <summary>
        /// Same matching as the overload above, but the add-info is handed back through
        /// addClipInfo.
        /// </summary>
        public static T ReadFromClipboard<T>(Type destType, ref object addClipInfo) where T : class
        {
            Func<string, bool> isFunc = name =>
            {
                if (destType.IsInstanceOfType(name))
                {
                    return true;
                }
                if (name != null)
                {
                    var t2 = Type.GetType(name);
                    return destType.IsAssignableFrom(t2);
                }
                return false;
            };
            var datalist = DoReadFromClipboard(isFunc,ref addClipInfo);
            if (datalist != null)
            {
                var data = datalist.OfType<T>();
                if (data!=null)
                {
                    return data.FirstOrDefault();
                }
            }
            return null;
        }
        #endregion


        #endregion

        /// <summary>
        /// Read by both list copy paths: MyCopyListToClipboard only distinguishes 原样 from any other
        /// value, while CopyListToClipboard also tells 数组列表 (array) from 泛型列表 (List&lt;T&gt;).
        /// </summary>
        public enum CopyListType
        {
            原样 = 0,
            数组列表 = 1,
            泛型列表 = 2,
        }
    }
}
