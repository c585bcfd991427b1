/*
 * Stores objects on the system clipboard through a pluggable IClipboardService and reads them back
 * as typed lists. A copy clears the clipboard and writes a MyClipTypeInfo header under _regName.
 * It then writes all items as one JSON string under a format built from the element type's
 * Base64-encoded full name, and optionally an extra object under a format built from that object's
 * type name. A read fetches the header first, decodes the type name and lets a predicate decide
 * whether it fits the requested type; only then are the data and the extra object fetched.
 * ClipboardService is shared static state that copying needs set, while presence checks go
 * straight to the WPF Clipboard.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using Newtonsoft.Json;
using RaldaZa.Framework.Core.Utils;
using RaldaZa.Framework.Core.ClipboardService;
using System.Collections;

namespace RaldaZa.Framework.Core
{
    /// <summary>
    /// 剪贴板操作
    /// 基本底层: 
    //  保存时：以New模式打开自定义格式对象Xxx
    //      Xxx.Serialize(SerializableObject) -> Clipboard.SetData专用格式
    //  读取时：以Open模式打开自定义格式对象Xxx
    //      Xxx.Deserialize() -> 实际数据
    //  实际数据可能是：单一对象数据、List集合对象数据、[未来]DataTable等其他数据格式
    //* 读取的实际数据与保存时的数据格式，必须兼容
    /// </summary>
    public static class ClipboardUtils
    {
        #region 数据格式/注册剪贴板格式名称
        /// <summary>
        /// Format name of the header entry; copying and reading both use it, so both sides must
        /// agree on it, and RegisterNames replaces it.
        /// </summary>
        private static string _regName = @"Formatted Text";
        /// <summary>
        /// Prefixes for alternate names a read accepts: with this default, reading T = Foo.Bar also
        /// accepts a stored name of "CF_Text:Foo.Bar".
        /// </summary>
        private static List<string> _compatibleRegNames = new List<string>() { @"CF_Text" };

        /// <summary>
        /// Data format name for a type: the "清单:" prefix plus its full name, e.g.
        /// "清单:System.String".
        /// </summary>
        private static string GetTypeOfFmt(Type type)
        {
            return "清单:" + type.FullName;
        }
        private static string GetTypeOfFmt(string name)
        {
            return "清单:" + name;
        }
        /// <summary>
        /// Called only by the read predicate; it builds the same string as GetTypeOfFmt(string), so
        /// comparing two results amounts to comparing the plain names.
        /// </summary>
        private static string TestGetTypeOfFmt(string name)
        {
            return "清单:" + name;
        }
        /// <summary>
        /// 注册剪贴板格式
        /// </summary>
        /// <param name="regName"></param>
        /// <param name="compatibleRegNames"></param>
        public static void RegisterNames(string regName, IEnumerable<string> compatibleRegNames)
        {
            // Replaces both settings; ToList copies the sequence, so later changes to the caller's
            // collection have no effect, and a null sequence throws ArgumentNullException.
            _regName = regName;
            _compatibleRegNames = compatibleRegNames.ToList();
        }
        private static IEnumerable<string> GetTypeOfCompatibleFmt(Type type)
        {
            return GetTypeOfCompatibleFmt(type.FullName);
        }
        /// <summary>
        /// Lazily yields one name per compatible prefix, reading _compatibleRegNames afresh on each
        /// enumeration.
        /// </summary>
        private static IEnumerable<string> GetTypeOfCompatibleFmt(string name)
        {
            foreach (var rg in _compatibleRegNames)
            {
                yield return rg + ":" + name;
            }
        }
        #endregion

        #region 剪贴板服务实例
        /// <summary>
        /// 定义剪贴板实例服务
        /// </summary>
        private static IClipboardService _clipboardService;

        /// <summary>
        /// 获取剪贴板服务实例
        /// </summary>
        public static IClipboardService ClipboardService
        {
            // Copy methods call this service without a null check, while DoReadFromClipboard
            // returns null when it is unset.
            get
            {
                return _clipboardService;
            }
            set
            {
                _clipboardService = value;
            }
        }
        #endregion

        #region 发送至剪贴板
        /// <summary>
        /// Header describing the data entry: the element type names used to build and check the
        /// data format, whether it is a collection, the item count (1 unless set) and the type name
        /// of any extra object.
        /// </summary>
        [Serializable]
        public class MyClipTypeInfo
        {
            private string _ElementTypeFullName;
            private string _ElementType;
            private bool _IsEnumerable = false;
            private int _Count = 1;
            private string _AddInfoTypeName;
            /// <summary>
            /// 设置剪贴板信息中的类型完全名称
            /// </summary>
            /// <param name="type"></param>
            public void SetElementType(Type type)
            {
                // Only array types take this branch, since GetElementType is non-null for arrays:
                // int[] gives "System.Int32", "Int32", true, while List<int> goes to the else
                // branch and keeps its own generic name with IsEnumerable false.
                if (typeof(IEnumerable).IsAssignableFrom(type) && type.GetElementType() != null)
                {
                    this.ElementTypeFullName = type.GetElementType().FullName;
                    this.ElementTypeName = type.GetElementType().Name;
                    this.IsEnumerable = true;
                }
                else
                {
                    this.ElementTypeFullName = type.FullName;
                    this.ElementTypeName = type.Name;
                    this.IsEnumerable = false;
                }
            }
            /// <summary>
            /// 清单中的元素类型完全名称
            /// </summary>
            public string ElementTypeFullName
            {
                get { return _ElementTypeFullName; }
                set { _ElementTypeFullName = value; }
            }
            /// <summary>
            /// 元素类型名称
            /// </summary>
            public string ElementTypeName
            {
                get { return _ElementType; }
                set { _ElementType = value; }
            }
            /// <summary>
            /// 是否可枚举
            /// </summary>
            public bool IsEnumerable
            {
                get { return _IsEnumerable; }
                set { _IsEnumerable = value; }
            }
            /// <summary>
            /// 数量
            /// </summary>
            public int Count
            {
                get { return _Count; }
                set { _Count = value; }
            }
            /// <summary>
            /// 附加信息类型名
            /// </summary>
            public string AddInfoTypeName
            {
                get { return _AddInfoTypeName; }
                set { _AddInfoTypeName = value; }
            }
        }

        /// <summary>
        /// Format name for the extra object: the "信息:" prefix plus its type's full name.
        /// </summary>
        private static string GetTypeAddInfoFmt(string name)
        {
            return "信息:" + name;
        }

        public enum CopyListType
        {
            原样,
            数组列表,
            泛型列表
        }

        public static CopyListType CopyToAsType = CopyListType.泛型列表;
        // 复制到Clipboard
        private static bool MyCopyToClipboard(object obj, string fmt, bool isClear = true)
        {
            // The format's serializable object is fetched before clearing and passed to SetData
            // along with Formatting.Indented; isClear false lets an entry join those already
            // written.
            object clip = ClipboardService.GetSerializableObject(fmt);

            if (isClear)
            {
                // 清除剪贴板
                ClipboardService.Clear();
            }

            return ClipboardService.SetData(fmt, obj,
                new object[] { clip, Formatting.Indented });
        }
        // 或者换用泛型列表统一清单格式
        private static bool MyCopyToClipboard2(object data, string datafmt, string info = null, 
            string addInfo = null)
        {
            // Int32.Parse runs before the clipboard is cleared, so a non-numeric info string
            // throws FormatException with the clipboard untouched.
            MyClipTypeInfo typeInfo = new MyClipTypeInfo();
            typeInfo.SetElementType(data.GetType());
            if (info != null)
                typeInfo.Count = Int32.Parse(info);

            // 清除剪贴板
            ClipboardService.Clear();

            bool sta = true;

            // 存储类型信息
            object clip = ClipboardService.GetSerializableObject(_regName);
            sta = ClipboardService.SetData(_regName, typeInfo,
                new object[] { clip, Formatting.Indented });

            // 存储数据
            clip = ClipboardService.GetSerializableObject(datafmt);
            sta = ClipboardService.SetData(datafmt, data,
                new object[] { clip, Formatting.Indented });

            // 存储附加信息
            if (addInfo != null)
            {
                // addInfo is a non-null string here, so this name is always System.String.
                typeInfo.AddInfoTypeName = addInfo.GetType().FullName;

                clip = ClipboardService.GetSerializableObject(GetTypeAddInfoFmt(typeInfo.AddInfoTypeName));
                sta = ClipboardService.SetData(GetTypeAddInfoFmt(typeInfo.AddInfoTypeName),
                    addInfo, new object[] { clip, Formatting.Indented });
            }

            // Each SetData overwrites sta, so only the last write's result is returned.
            return sta;
        }


        /// <summary>
        /// 判断剪贴板是否有数据格式，true: 有
        /// </summary>
        /// <returns></returns>
        public static bool HasClipboardFmt(string fmt)
        {
            // Queries the WPF clipboard directly rather than through ClipboardService.
            return System.Windows.Clipboard.ContainsData(fmt);
        }

        /// <summary>
        /// 判断剪贴板是否有数据格式，true: 有
        /// </summary>
        /// <returns></returns>
        public static bool HasClipboardFmt(Type dataType)
        {
            // Builds the "清单:" format from the type's plain full name.
            return System.Windows.Clipboard.ContainsData(GetTypeOfFmt(dataType));
        }
        
        // 从剪贴板中读取的数据
        private static object GetDataFromClipboard(string fmt)
        {
            return ClipboardService.GetData(fmt);
        }
        private static T GetDataFromClipboardAs<T>(string fmt)
        {
            return (T)ClipboardService.GetData(fmt);
        }
        // 读取类型信息
        private static string GetTypeInfoFromClipboard()
        {
            // Returns the header's format name when that format is present, not the header's
            // contents.
            return System.Windows.Clipboard.ContainsData(_regName) ? _regName : null;
        }
        // 读取类型信息
        private static MyClipTypeInfo GetInfoFromClipboard()
        {
            if (System.Windows.Clipboard.ContainsData(_regName))
            {
                // The as cast gives null when the stored object is not a MyClipTypeInfo, which
                // callers treat like a missing header.
                MyClipTypeInfo tp = ClipboardService.GetData(_regName) as MyClipTypeInfo;
                return tp;
            }

            return null;
        }
        // 读取类型附加信息
        private static string GetTypeAddInfoFromClipboard()
        {
            return System.Windows.Clipboard.ContainsData(_regName) ? _regName : null;
        }
        // 读取类型附加信息
        private static object GetAddInfoFromClipboard(string typeName)
        {
            // A null typeName leaves just the "信息:" prefix as the format; null is returned
            // whenever the format is absent.
            string fmt = GetTypeAddInfoFmt(typeName);
            return System.Windows.Clipboard.ContainsData(fmt) ? ClipboardService.GetData(fmt as string) : null;
        }

        private static string XObjToStr(object obj)
        {
            // A MyClipTypeInfo falls through to ToJson; IEnumerable<dynamic> matches sequences of
            // reference types through covariance, so a List<string> gives "List" while a List<int>
            // or a plain string is serialized.
            if (obj == null)
            {
                return null;
            }
            else if (obj is MyClipTypeInfo)
            { }
            else if (obj is IEnumerable<dynamic>)
            {
                return "List";
            }

            return obj.ToJson();
        }
        //<summary>
        // 复制列表对象到剪贴板
        //</summary>
        //<param name="obj">要复制的对象(这里是列表)
        //<param name="info">要拷贝进剪贴板的数据信息，如果按原样拷贝，则是数据的类型名
        //如果是清单形式，则是IEnumerable的元数据类型名和count数量*
        //<returns>是否复制成功
        private static bool MyCopyListToClipboard(object obj, MyClipTypeInfo info, object addInfo = null)
        {
            // The extra object's runtime type name goes into the header and later into its own
            // format name, so a reader can locate it from the header alone.
            if (addInfo != null)
                info.AddInfoTypeName = addInfo.GetType().FullName;
            // The data format below is built from the value after this call, and readers decode the
            // header's name before matching it. This changes the caller's info object.
            info.ElementTypeName = Base64Utils.Base64Encode(info.ElementTypeName);
            info.ElementTypeFullName = Base64Utils.Base64Encode(info.ElementTypeFullName);
            // Written first because it clears the clipboard; the data and extra entries pass
            // isClear false so they are added beside the header.
            var sta = MyCopyToClipboard(info, _regName) == true;  // 保存清单格式

            object dataSer = null;
            // A non-enumerable object is wrapped in a one-element array, so single objects and
            // lists share one stored shape, serialized below as a single JSON string.
            var data = (obj as IEnumerable ?? new object[] { obj }).Cast2List();

            dataSer = data.ToJson();

            // Keyed by the encoded full name, the same string DoReadFromClipboard takes from the
            // header to fetch the data.
            sta = MyCopyToClipboard(dataSer, GetTypeOfFmt(info.ElementTypeFullName), false) == true;  // 保存数据

            if (addInfo != null)
            {
                sta = MyCopyToClipboard(addInfo, GetTypeAddInfoFmt(addInfo.GetType().FullName), false) == true;  // 保存附加数据
            }
            // Like MyCopyToClipboard2, only the last write's result is returned.
            return sta;
        }

        /// <summary>
        /// 以清单形式复制数据到剪贴板
        /// </summary>
        /// <param name="list"></param>
        /// <param name="addInfo"></param>
        /// <returns></returns>
        public static bool CopyListToClipboard<T>(IEnumerable<T> list, object addInfo = null)
        {
            //  判空处理
            if ( list == null ) {
                // Null and empty lists show a message box and return false before the clipboard is
                // touched.
                System.Windows.MessageBox.Show("对象为空，不能进行复制！");
                return false;
            }
            //  IEnumerable不能为空
            if (!list.Any())
            {
                System.Windows.MessageBox.Show("\n列表中数据为空，不能进行复制！\n");
                return false;
            }

            // Any, Count and the later serialization each enumerate list, so a lazily produced
            // sequence runs several times.
            MyClipTypeInfo info = new MyClipTypeInfo()
            {
                Count = list.Count(),
                IsEnumerable = true,
            };
            // Runs after the initializer, so its IsEnumerable replaces the true set above: it
            // stays true only when T is an array type.
            info.SetElementType(typeof(T));

            // 保存数据
            return MyCopyListToClipboard(obj: list, info: info, addInfo: addInfo);
        }

        /// <summary>
        /// 以清单形式复制数据到剪贴板
        /// </summary>
        /// <param name="list"></param>
        /// <param name="type"></param>
        /// <param name="addInfo"></param>
        /// <returns></returns>
        public static bool CopyListToClipboard<T>(IEnumerable<T> list, Type type, object addInfo = null)
        {
            //  判空处理
            if (list == null)
            {
                System.Windows.MessageBox.Show("对象为空，不能进行复制！");
                return false;
            }
            //  IEnumerable不能为空
            if (!list.Any())
            {
                System.Windows.MessageBox.Show("\n列表中数据为空，不能进行复制！\n");
                return false;
            }

            MyClipTypeInfo info = new MyClipTypeInfo()
            {
                Count = list.Count(),
                IsEnumerable = true,
            };
            // The header and data format carry the given type's name instead of T's, and readers
            // match on that name, e.g. a list of a derived class stored under its base type.
            info.SetElementType(type);

            // 保存数据
            return MyCopyListToClipboard(obj: list, info: info, addInfo: addInfo);
        }

        // 复制对象到剪贴板
        /// <summary>
        /// 复制实体对象到剪贴板
        /// *剪贴板粘贴 或 Json进行还原得到*
        /// </summary>
        /// <param name="obj">要复制的实体对象</param>
        /// <param name="addInfo">默认为空</param>
        //<returns>是否复制成功
        public static bool CopyToClipboard(object obj, object addInfo = null)
        {
            // obj must not be null, since GetType on null throws NullReferenceException.
            System.Type objType = obj.GetType();

            // Names are set directly rather than through SetElementType, so the header names obj's
            // own runtime type; an enumerable obj is still stored item by item.
            return MyCopyListToClipboard(obj: obj, info: new MyClipTypeInfo()
            {
                Count = 1,
                IsEnumerable = false,
                ElementTypeFullName = objType.FullName,
                ElementTypeName = objType.Name,
                AddInfoTypeName = null,
            }, addInfo: addInfo);
        }


        // 从剪贴板读取数据
        // 从剪贴板当中读取数据
        private static IEnumerable DoReadFromClipboard(Func<string, bool> isFunc, ref object addInfo)
        {
            // Null results from this method (no service, no header, or a rejected name) become
            // empty or null results in the public readers.
            if (ClipboardService != null)
            {
                object clipType = GetInfoFromClipboard();
                if (clipType == null)
                {
                    return null;
                }

                // The copy stored the name Base64-encoded; the data format is built from that form.
                string typeInfo = (clipType as MyClipTypeInfo).ElementTypeFullName;
                string typeName = Base64Utils.Base64Decode(typeInfo);

                if (isFunc(typeName))
                {
                    object clip5 = GetDataFromClipboard(GetTypeOfFmt(typeInfo));
                    // addInfo is assigned only when the name matches; on every other path the
                    // caller's value stays as passed.
                    addInfo = GetAddInfoFromClipboard((clipType as MyClipTypeInfo).AddInfoTypeName);

                    // A header without its data entry gives an empty list rather than null.
                    if (clip5 == null)
                    {
                        return new List<dynamic>();
                    }
                    // DeCast2List receives the decoded type name to rebuild the items.
                    return (clip5 as string).DeCast2List(typeName);
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 读取剪贴板的List列表
        /// *动态类型TypeName < 泛型类型Type*
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static IEnumerable<T> ReadFromClipboardAs<T>() where T : class
        {
            object addInfo = null;
            return ReadFromClipboardAs<T>(ref addInfo);
        }
        /// <summary>
        /// 读取剪贴板的List列表
        /// *动态类型TypeName < 泛型类型Type*
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="addClipInfo">对方的附件信息</param>
        /// <returns></returns>
        public static IEnumerable<T> ReadFromClipboardAs<T>(ref object addClipInfo) where T : class
        {
            Type typec = typeof(T);
            // Accepts T's exact full name or any compatible prefix plus it; with defaults and T =
            // Foo.Bar, stored names "Foo.Bar" and "CF_Text:Foo.Bar" pass. A null result becomes an
            // empty List<T>, and Cast<T> throws InvalidCastException for an item that is not a T.
            return (DoReadFromClipboard((name) =>
            {
                if (TestGetTypeOfFmt(name) != null && TestGetTypeOfFmt(name) == TestGetTypeOfFmt(typec.FullName))
                {
                    return true;
                }

                foreach (var fmt in GetTypeOfCompatibleFmt(typec.FullName))
                {
                    if (fmt == name)
                    {
                        return true;
                    }
                }

                return false;
            }, ref addClipInfo) ?? new List<T>()).Cast<T>().ToList();
        }
        /// <summary>
        /// 读取剪贴板上的第1个A实体
        /// *必须在 A < T且清单数量为1 时 得到结果*
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static T ReadFromClipboard<T>() where T : class
        {
            // Returns null when nothing matches or the list is empty; with several stored items
            // only the first is returned.
            return ReadFromClipboardAs<T>().FirstOrDefault();
        }
        /// <summary>
        /// 读取剪贴板上的第1个A实体，并强转为T实体
        /// *必须在 A < T且清单数量为1 时 得到结果*
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="destType">目标类型</param>
        /// <returns></returns>
        public static T ReadFromClipboard<T>(Type destType) where T : class
        {
            object addClipInfo = null;
            return ReadFromClipboard<T>(destType, ref addClipInfo);
        }
        // 要求类型名完全相同
        /// <summary>
        /// 读取剪贴板上的第1个A实体，并强转为T实体
        /// *必须在 A < T且清单数量为1 时 得到结果*
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="destType">目标类型</param>
        /// <param name="addClipInfo">对方的附件信息</param>
        /// <returns></returns>
        public static T ReadFromClipboard<T>(Type destType, ref object addClipInfo) where T : class
        {
            // Only destType's exact full name matches, with no compatible prefixes; FirstOrDefault
            // casts just the first item to T, so that item must be castable to T.
            return (DoReadFromClipboard((name) =>
            {
                if (name == destType.FullName)
                {
                    return true;
                }

                return false;
            }, ref addClipInfo) ?? new List<T>()).Cast<T>().FirstOrDefault();
        }
        #endregion

    }
}
