/*
 * Copies field and property values from one object onto another by reflection, turns an object's
 * members into a name-to-value dictionary and back, and clears members marked with
 * AcClearAttribute. The public extension methods forward to ClassValueCopier or to the private
 * Internal helpers. Each helper gets its member list from GetMembers or GetMembersEx, which cache
 * one list per type in two static dictionaries seeded by the static constructor. InternalCopy
 * walks the source type's members and, for members marked AcCopyAttribute or AcDeepCopyAttribute,
 * descends into AcObject values, dictionaries and lists through InternalCopyDictionary and
 * InternalCopyList, which call back into Copy for nested objects. Member values that InternalCopy
 * writes directly (apart from plain members under skipSerializer), and those InternalAssignProps
 * writes, pass through TryToConvertValue, which hands them on, converts them or rebuilds them from
 * text with Serializer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace RaldaZa.Framework.Extension
{
    /// <summary>
    /// 一些对象扩展
    /// </summary>
    public static class Obj2Extension
    {
        /// <summary>
        /// Member lists per type, filled on first use by GetMembers and then reused. The static
        /// constructor seeds primitive types and string with empty lists, so reflection never
        /// visits their members.
        /// </summary>
        private static IDictionary<Type, List<MemberInfo>> _propDictionary;

        /// <summary>
        /// The same for GetMembersEx, whose lists differ from GetMembers', so each keeps its own.
        /// </summary>
        private static IDictionary<Type, List<MemberInfo>> _propDictionaryEx;

        /// <summary>
        /// 拷贝字段与属性信息
        /// </summary>
        /// <param name="destination"></param>
        /// <param name="source"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CopyValueFrom(this object destination, object source)
        {
            // Runs ClassValueCopier.Copy with no exclusions and skipSerializer false, so every
            // plain member value passes through TryToConvertValue before it is set. The result is
            // true whenever InternalCopy runs to its end.
            return Obj2Extension.ClassValueCopier.Copy(destination, source);
        }

        /// <summary>
        /// 拷贝字段与属性信息
        /// </summary>
        /// <param name="destination"></param>
        /// <param name="source"></param>
        /// <param name="excludeName"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CopyValueFrom(this object destination, object source, IEnumerable<string> excludeName)
        {
            // A member is skipped when its name is found in excludeName through
            // Enumerable.Contains. The same list is handed down when InternalCopy recurses into
            // nested AcObject members, so a name excludes that member at every level. Objects
            // reached through dictionaries or lists are copied with no exclusions.
            return Obj2Extension.ClassValueCopier.Copy(destination, source, excludeName, false);
        }

        /// <summary>
        /// 拷贝字段与属性信息
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CopyValueTo(this object source, object destination)
        {
            // The receiver is the source here: a.CopyValueTo(b) does the same as
            // b.CopyValueFrom(a), copying a's members onto b.
            return Obj2Extension.ClassValueCopier.Copy(destination, source);
        }

        /// <summary>
        /// 拷贝（目标类被序列化 BE069C4F-B81D-4252-94F9-9E78C09A1473）
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CopyValueTo(this object source, object destination, IEnumerable<string> excludeName, bool skipSerializer = false)
        {
            // With skipSerializer true, members without copy attributes receive the source's value
            // as is, so reference-typed values end up shared by both objects; with false they pass
            // through TryToConvertValue first.
            return Obj2Extension.ClassValueCopier.Copy(destination, source, excludeName, skipSerializer);
        }

        /// <summary>
        /// 对象复制（目标对象被序列化 CA9E9155-CE08-4408-A0CB-599FFAB09D67）
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object Copy(this object source, IEnumerable<string> excludeName = null, bool skipSerializer = false)
        {
            // Creates a fresh instance of the source's runtime type through InternalCopyObject,
            // which fills it only when the type is an AcObject, a dictionary or a list, under the
            // conditions described there.
            return Obj2Extension.ClassValueCopier.InternalCopyObject(source, skipSerializer);
        }

        /// <summary>
        /// 拷贝字段或属性的值到Dictionary
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Dictionary<string, object> CopyProps(this object source)
        {
            // The dictionary holds one entry per member from GetMembersEx: public properties plus
            // only those public fields marked AcCalcVariableAttribute. For example, an object with
            // property Name = "a", a marked field Rate = 2 and an unmarked field X gives { Name:
            // "a", Rate: 2 }.
            return InternalCopyProps(source);
        }

        /// <summary>
        /// 从dict赋值到属性或字段
        /// </summary>
        /// <param name="source"></param>
        /// <param name="dict"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool AssignProps(this object source, Dictionary<string, object> dict)
        {
            // Reads the member list from GetMembers rather than GetMembersEx, so it can also set
            // public fields that CopyProps never emits. Keys with no matching member are ignored,
            // and the result is always true.
            return InternalAssignProps(source, dict);
        }

        /// <summary>
        /// 获取字段或者属性信息
        /// </summary>
        /// <param name="typeValue"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<MemberInfo> GetMembersEx(Type typeValue)
        {
            List<MemberInfo> lst;

            // On a cache hit the stored list itself is returned, not a copy, so every caller
            // shares it and none may change it.
            if (!_propDictionaryEx.TryGetValue(typeValue, out lst))
            {
                lst = new List<MemberInfo>();
                {
                    // hsBaseClass holds the public properties and fields that IAcObject itself
                    // declares; properties of the inspected type found in it are left out of the
                    // list.
                    var hsBaseClass = new List<MemberInfo>(
                        typeof(IAcObject).GetProperties().Concat<MemberInfo>(typeof(IAcObject).GetFields())
                        );
                    // Takes every public instance or static property except those in hsBaseClass,
                    // then appends only the public fields that carry AcCalcVariableAttribute.
                    // Properties come before fields in the list, and every caller walks them in
                    // that order.
                    var hsPropClass = typeValue.GetProperties().Where(p => !hsBaseClass.Contains(p)).Concat<MemberInfo>(typeValue.GetFields().Where(p => p.GetCustomAttribute<AcCalcVariableAttribute>() != null));
                    foreach (var x in hsPropClass)
                    {
                        lst.Add(x);
                    }
                }
                // An empty result is cached too, so a type with no matching members is reflected
                // only once.
                _propDictionaryEx[typeValue] = lst;
            }


            return lst;
        }

        /// <summary>
        /// 获取字段或者属性信息
        /// </summary>
        /// <param name="typeValue"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<MemberInfo> GetMembers(Type typeValue)
        {
            List<MemberInfo> lst;

            // Same caching scheme as GetMembersEx but in its own dictionary, because this list
            // takes every public field and not just the marked ones.
            if (!_propDictionary.TryGetValue(typeValue, out lst))
            {
                lst = new List<MemberInfo>();
                {
                    var hsBaseClass = new List<MemberInfo>(
                        typeof(IAcObject).GetProperties().Concat<MemberInfo>(typeof(IAcObject).GetFields())
                        );
                    // Every public field is included here, marked or not; the IAcObject filter
                    // applies only to properties, since the fields are appended after the Where.
                    var hsPropClass = typeValue.GetProperties().Where(p => !hsBaseClass.Contains(p)).Concat<MemberInfo>(typeValue.GetFields());

                    foreach (var x in hsPropClass)
                    {
                        lst.Add(x);
                    }
                }

                _propDictionary[typeValue] = lst;
            }


            return lst;
        }

        /// <summary>
        /// 内部拷贝
        /// </summary>
        /// <param name="value"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Dictionary<string, object> InternalCopyProps(object value)
        {
            Dictionary<string, object> dict = new Dictionary<string, object>();

            // value must not be null, because calling GetType on a null reference throws.
            Type type = value.GetType();
            {
                var mbs = GetMembersEx(type);
                // Entries are keyed by member name alone, so a later member whose name is already
                // present overwrites the earlier entry.
                foreach (var item in mbs)
                {
                    var pname = item.Name;

                    if (item.MemberType == MemberTypes.Property)
                    {
                        dict[pname] = (item as PropertyInfo).GetValue(value, null);
                    }
                    else if (item.MemberType == MemberTypes.Field)
                    {
                        dict[pname] = (item as FieldInfo).GetValue(value);
                    }
                }
            }

            return dict;
        }

        /// <summary>
        /// 从dict赋值到属性或字段
        /// </summary>
        /// <param name="dest"></param>
        /// <param name="dict"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool InternalAssignProps(object dest, Dictionary<string, object> dict)
        {
            // dest must not be null. Its runtime type, not the dictionary, decides which names are
            // looked up.
            Type type = dest.GetType();
            {
                var mbs = GetMembers(type);
                foreach (var item in mbs)
                {
                    var pname = item.Name;
                    if (item.MemberType == MemberTypes.Property)
                    {
                        // A name absent from the dictionary leaves the member as it is, and extra
                        // dictionary keys are ignored.
                        if (dict.ContainsKey(pname))
                        {
                            PropertyInfo fInfo = item as PropertyInfo;

                            object fromValue = dict[pname];
                            // A null dictionary value is skipped rather than written.
                            if (fromValue != null)
                            {
                                object toValue = null;
                                // The value's own runtime type is passed as fromType, so no
                                // conversion to the property's type takes place, and the value
                                // must already be assignable to the property or SetValue throws.
                                // TryToConvertValue always returns true, so the property is always
                                // written, with null when none of its branches matched.
                                if (ClassValueCopier.TryToConvertValue(fromValue.GetType(), fromValue, out toValue))
                                {
                                    fInfo.SetValue(dest, toValue, null);
                                }
                            }
                        }
                    }
                    else if (item.MemberType == MemberTypes.Field)
                    {
                        if (dict.ContainsKey(pname))
                        {
                            FieldInfo fInfo = item as FieldInfo;
                            object fromValue = dict[pname];
                            if (fromValue != null)
                            {
                                object toValue = null;
                                // Fields follow the same rules as properties above: the key must
                                // be present, the value must be non-null, and the value's own type
                                // is passed as fromType.
                                if (ClassValueCopier.TryToConvertValue(fromValue.GetType(), fromValue, out toValue))
                                {
                                    fInfo.SetValue(dest, toValue);
                                }
                            }
                        }
                    }
                }
            }
            // The result is true whenever the loop finishes; nothing here reports skipped names.
            return true;
        }

        /// <summary>
        /// 内部字段清理
        /// </summary>
        /// <param name="value"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void InternalClearFieldAndProps(object value)
        {
            // A null object is ignored instead of throwing.
            if (value == null) return;

            Type type = value.GetType();
            // GetMembersEx limits clearing to public properties and to public fields marked
            // AcCalcVariableAttribute, so an unmarked public field is not cleared even when it
            // carries AcClearAttribute.
            var mbs = GetMembersEx(type);
            foreach (var item in mbs)
            {
                if (item.MemberType == MemberTypes.Property)
                {
                    var fInfo = item as PropertyInfo;
                    if (fInfo.GetCustomAttributes(typeof(AcClearAttribute), true).Any() == false) continue;//没有定义清理特性
                    // Properties named Item, the name C# gives indexers by default, are passed
                    // over, so SetValue is not called on them without index arguments.
                    if (fInfo.Name == "Item") continue;//Item特性的属性?

                    fInfo.SetValue(value, null);
                }
                else if (item.MemberType == MemberTypes.Field)
                {
                    var fInfo = item as FieldInfo;
                    if (fInfo.GetCustomAttributes(typeof(AcClearAttribute), true).Any() == false) continue;//没有定义清理特性
                    // Fields marked AcClearAttribute are set to null with no name check, since a
                    // field cannot be an indexer.
                    fInfo.SetValue(value, null);
                }
            }
        }

        /// <summary>
        /// 属性或字段值清空
        /// </summary>
        /// <param name="source"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ClearFieldAndPropsEx(this object source)
        {
            // Only members carrying AcClearAttribute are reset; all others keep their values.
            // InternalCopy skips AcClearAttribute members as well, so these members are never
            // copied either.
            InternalClearFieldAndProps(source);
        }

        /// <summary>
        /// 从指定對象 obj 中檢索字段和屬性的值。
        /// </summary>
        /// <param name="source"></param>
        /// <param name="names"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Dictionary<string, object> GetPropValues(this object source,
            IEnumerable<string> names)
        {
            // Each name becomes a key whose value comes from GetPropValue, called once per name in
            // the order given; a repeated name overwrites its own entry.
            Dictionary<string, object> dict = new Dictionary<string, object>();
            foreach (var item in names)
            {
                dict[item] = source.GetPropValue(item);
            }

            return dict;
        }

        /// <summary>
        /// Runs once, before the class is first used, and fills the cache with empty member lists
        /// for the listed primitive types and string, so GetMembers and GetMembersEx return nothing
        /// for them without reflecting.
        /// </summary>
        static Obj2Extension()
        {
            _propDictionary = new Dictionary<Type, List<MemberInfo>>();

            _propDictionary[typeof(System.Double)] = new List<MemberInfo>();
            _propDictionary[typeof(System.Int32)] = new List<MemberInfo>();
            _propDictionary[typeof(System.String)] = new List<MemberInfo>();
            _propDictionary[typeof(System.Decimal)] = new List<MemberInfo>();
            _propDictionary[typeof(System.Byte)] = new List<MemberInfo>();
            _propDictionary[typeof(System.SByte)] = new List<MemberInfo>();
            _propDictionary[typeof(System.Int16)] = new List<MemberInfo>();
            _propDictionary[typeof(System.UInt16)] = new List<MemberInfo>();
            _propDictionary[typeof(System.Int32)] = new List<MemberInfo>();
            _propDictionary[typeof(System.UInt32)] = new List<MemberInfo>();
            _propDictionary[typeof(System.Int64)] = new List<MemberInfo>();
            _propDictionary[typeof(System.UInt64)] = new List<MemberInfo>();
            _propDictionary[typeof(System.Single)] = new List<MemberInfo>();
            _propDictionary[typeof(System.Double)] = new List<MemberInfo>();
            _propDictionary[typeof(System.Decimal)] = new List<MemberInfo>();
            _propDictionary[typeof(System.Boolean)] = new List<MemberInfo>();
            _propDictionary[typeof(System.Char)] = new List<MemberInfo>();
            // The Ex cache starts as a copy of the same entries. The dictionary copy constructor
            // copies references, so both caches hold the same empty list objects for these types.
            _propDictionaryEx = new Dictionary<Type, List<MemberInfo>>(_propDictionary);
        }

        /// <summary>
        /// Holds the recursive copy logic. Its Copy overloads take the destination first and the
        /// source second, while the Internal methods take the source first.
        /// </summary>
        internal class ClassValueCopier
        {
            /// <summary>
            /// 深度拷贝
            /// </summary>
            /// <param name="destination"></param>
            /// <param name="source"></param>
            /// <returns></returns>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public static bool Copy(object destination, object source)
            {
                // Switches to source-first order for InternalCopy, with no exclusions and
                // skipSerializer false.
                return InternalCopy(source, destination, null);
            }

            /// <summary>
            /// 深度拷贝(目标对象被序列化 7C84772A-1A88-46FA-9533-8F24E96B05DA)
            /// </summary>
            /// <param name="destination"></param>
            /// <param name="source"></param>
            /// <param name="excludeName">排除属性名称的拷贝</param>
            /// <returns></returns>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public static bool Copy(object destination, object source, IEnumerable<string> excludeName, bool skipSerializer = false)
            {
                return InternalCopy(source, destination, excludeName, skipSerializer);
            }

            /// <summary>
            /// 内部拷贝集合
            /// </summary>
            /// <param name="source"></param>
            /// <param name="target"></param>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void InternalCopyDictionary(System.Collections.IDictionary source, System.Collections.IDictionary target, bool skipSerializer = false)
            {
                // Only keys already in target are touched: keys found only in source are not
                // added, and keys found only in target keep their values. Each source value picks
                // a branch in this order: IAcObject, then IDictionary, then IList, then plain
                // assignment, so an IAcObject that is also a dictionary is copied member by
                // member.
                System.Type typeVlaue = typeof(IAcObject);

                foreach (var item in source.Keys)
                {
                    if (target.Contains(item))
                    {
                        var val1 = source[item];
                        var val2 = target[item];

                        // A nested IAcObject is copied onto the target's value only when that
                        // value is also a non-null IAcObject; otherwise the entry is left alone,
                        // not replaced.
                        if (val1 != null && typeVlaue.IsAssignableFrom(val1.GetType()))
                        {
                            //递归
                            if (val2 != null && typeVlaue.IsAssignableFrom(val2.GetType()))
                            {
                                object val11 = val1 as object;
                                object val22 = val2 as object;
                                Copy(val22, val11, null, skipSerializer);
                            }
                        }
                        else if (val1 is System.Collections.IDictionary)
                        {
                            if (val2 is System.Collections.IDictionary)
                            {
                                System.Collections.IDictionary dic1 = val1 as System.Collections.IDictionary;
                                System.Collections.IDictionary dic2 = val2 as System.Collections.IDictionary;

                                // When the target's nested dictionary has a "value" key,
                                // CopyValueFrom writes into its receiver, so the members of the
                                // object stored under that key are copied onto the source's nested
                                // dictionary dic1. Without that key the two nested dictionaries
                                // are merged recursively by these same rules.
                                if (dic2.Contains("value"))
                                {
                                    dic1.CopyValueFrom(dic2["value"]);
                                }
                                else
                                {
                                    InternalCopyDictionary(dic1, dic2, skipSerializer);
                                }
                            }
                        }
                        else if (val1 is System.Collections.IList)
                        {
                            if (val2 is System.Collections.IList)
                            {
                                System.Collections.IList dic1 = val1 as System.Collections.IList;
                                System.Collections.IList dic2 = val2 as System.Collections.IList;

                                // Nested lists are merged element by element only when both sides
                                // are lists; a list facing anything else leaves the entry
                                // unchanged.
                                InternalCopyList(dic1, dic2, skipSerializer);
                            }
                        }
                        else
                        {
                            // A null source value also lands here, since null matches none of the
                            // type tests, so it overwrites the target's entry with null.
                            target[item] = source[item];
                        }
                    }
                }
            }

            /// <summary>
            /// 内部拷贝集合
            /// </summary>
            /// <param name="source"></param>
            /// <param name="target"></param>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void InternalCopyList(System.Collections.IList source, System.Collections.IList target, bool skipSerializer = false)
            {
                System.Type typeVlaue = typeof(IAcObject);
                // Only indices present in both lists are visited: with 3 source items and 5 target
                // items, indices 0 to 2 are copied and 3 and 4 stay as they were. The length of
                // neither list changes.
                var commons = Math.Min(source.Count, target.Count);
                for (int i = 0; i < commons; i++)
                {
                    var val1 = source[i];
                    var val2 = target[i];

                    // Pairs where the source element is null fall through every branch, so a null
                    // source element never overwrites a target element.
                    if (val1 != null && val2 != null)
                    {
                        // Elements whose runtime types differ are skipped entirely, plain values
                        // included.
                        if (val1.GetType() != val2.GetType()) continue;

                        if (typeVlaue.IsAssignableFrom(val1.GetType()))
                        {
                            //递归
                            if (typeVlaue.IsAssignableFrom(val2.GetType()))
                            {
                                // An IAcObject element is merged member by member into the target
                                // element, with no exclusion list.
                                Copy(val2, val1, null, skipSerializer);
                            }
                        }
                        else if (val1 is System.Collections.IDictionary)
                        {
                            if (val2 is System.Collections.IDictionary)
                            {
                                System.Collections.IDictionary dic1 = val1 as System.Collections.IDictionary;
                                System.Collections.IDictionary dic2 = val2 as System.Collections.IDictionary;

                                if (dic2.Contains("value"))
                                {
                                    // Same "value"-key rule as in InternalCopyDictionary:
                                    // CopyValueFrom writes the members of dic2["value"] onto dic1.
                                    dic1.CopyValueFrom(dic2["value"]);
                                }
                                else
                                {
                                    InternalCopyDictionary(dic1, dic2, skipSerializer);
                                }
                            }
                        }
                        else if (val1 is System.Collections.IList)
                        {
                            if (val2 is System.Collections.IList)
                            {
                                System.Collections.IList dic1 = val1 as System.Collections.IList;
                                System.Collections.IList dic2 = val2 as System.Collections.IList;

                                InternalCopyList(dic1, dic2, skipSerializer);
                            }
                        }
                        else
                        {
                            // A plain element of the same type replaces the target element with
                            // the source element.
                            target[i] = source[i];
                        }
                    }
                    else if (val1 != null && val2 == null)
                    {
                        //支持 listValue 为null 的情况优化反序列化 
                        if (target[i] == null)
                            target[i] = source[i];
                    }
                }
            }

            /// <summary>
            /// 内部拷贝
            /// </summary>
            /// <param name="source"></param>
            /// <param name="target"></param>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool InternalCopy(object source, object target, IEnumerable<string> excludeName, bool skipSerializer = false)
            {
                // source must not be null. The member list comes from source's type, so target
                // must be of that type or derived from it; reflection throws when reading or
                // writing a member on an object that lacks it.
                Type type = source.GetType();
                {
                    var mbs = GetMembers(type);
                    foreach (var item in mbs)
                    {
                        var pname = item.Name;

                        // Exclusion is checked before any attribute, so an excluded name is
                        // skipped whatever it is marked with.
                        if (excludeName != null && excludeName.Contains(pname)) continue;

                        if (item.MemberType == MemberTypes.Property)
                        {
                            // The checks run in a fixed order. IgnoreCopyProperyAttribue and
                            // AcClearAttribute both skip the member, AcCopyAttribute is tested
                            // before AcDeepCopyAttribute, and only members with none of these
                            // reach the plain copy at the end.
                            if (item.GetCustomAttributes(typeof(IgnoreCopyProperyAttribue), false).Any())
                            {
                                continue;
                            }

                            if (item.GetCustomAttributes(typeof(AcClearAttribute), false).Any())
                            {
                                continue;
                            }
                            else if (item.GetCustomAttributes(typeof(AcCopyAttribute), false).Any())
                            {
                                Type typeInit = (item as PropertyInfo).PropertyType;
                                Type typeValue = null;


                                // A generic declared type is passed to the helper: when it returns
                                // a type, that type drives the checks below; when it returns null,
                                // the declared type is used.
                                if (typeInit.IsGenericType)
                                {
                                    var nullType = U8ObjectEqualityComparer.GetNullableTypeUnderlyingType(typeInit);
                                    if (nullType == null)
                                    {
                                        typeValue = typeInit;
                                    }
                                    else
                                    {
                                        typeValue = nullType;
                                    }
                                }
                                else
                                {
                                    typeValue = typeInit;
                                }

                                // An AcObject member is copied into the target's existing object
                                // rather than replaced. This happens only when both objects exist
                                // and the target's is of the same type as the source's or derived
                                // from it; if either side is null the member is left untouched and
                                // no new object is created.
                                if (typeof(AcObject).IsAssignableFrom(typeValue))
                                {
                                    var oa = (item as PropertyInfo).GetValue(source, null);
                                    var ot = (item as PropertyInfo).GetValue(target, null);

                                    if (oa != null && ot != null)
                                    {
                                        if (ot.GetType() == oa.GetType() || ot.GetType().IsSubclassOf(oa.GetType()))
                                        {
                                            // Arguments are destination then source, so the
                                            // target's existing object ot receives the values of
                                            // oa.
                                            Copy(ot, oa, excludeName, skipSerializer);
                                        }
                                    }
                                }
                                else if (typeValue.GetInterface(typeof(IDictionary).FullName) != null)
                                {
                                    var oa = (item as PropertyInfo).GetValue(source, null);
                                    var ot = (item as PropertyInfo).GetValue(target, null);

                                    if (oa != null && ot != null)
                                    {
                                        if (ot.GetType() == oa.GetType() || ot.GetType().IsSubclassOf(oa.GetType()))
                                        {
                                            InternalCopyDictionary((IDictionary)oa, (IDictionary)ot, skipSerializer);
                                        }
                                    }

                                }
                                else if (typeValue.GetInterface(typeof(IList).FullName) != null)
                                {
                                    var oa = (item as PropertyInfo).GetValue(source, null);
                                    var ot = (item as PropertyInfo).GetValue(target, null);

                                    if (oa != null && ot != null)
                                    {
                                        if (ot.GetType() == oa.GetType() || ot.GetType().IsSubclassOf(oa.GetType()))
                                        {
                                            InternalCopyList((IList)oa, (IList)ot, skipSerializer);
                                        }
                                    }
                                }
                                else
                                {
                                    // Any other marked member is converted with its declared type
                                    // as fromType and then set. TryToConvertValue always returns
                                    // true, so the target is always written, with null when no
                                    // conversion branch matched.
                                    var sVal = (item as PropertyInfo).GetValue(source, null);
                                    object toValue;
                                    if (ClassValueCopier.TryToConvertValue((item as PropertyInfo).PropertyType, sVal, out toValue))
                                    {
                                        (item as PropertyInfo).SetValue(target, toValue, null);
                                    }
                                }
                            }
                            else if (item.GetCustomAttributes(typeof(AcDeepCopyAttribute), false).Any())
                            {
                                Type typeInit = (item as PropertyInfo).PropertyType;
                                Type typeValue = null;


                                if (typeInit.IsGenericType)
                                {
                                    var nullType = U8ObjectEqualityComparer.GetNullableTypeUnderlyingType(typeInit);
                                    if (nullType == null)
                                    {
                                        typeValue = typeInit;
                                    }
                                    else
                                    {
                                        typeValue = nullType;
                                    }
                                }
                                else
                                {
                                    typeValue = typeInit;
                                }

                                if (typeof(AcObject).IsAssignableFrom(typeValue))
                                {
                                    var oa = (item as PropertyInfo).GetValue(source, null);
                                    var ot = (item as PropertyInfo).GetValue(target, null);

                                    if (oa != null && ot != null)
                                    {
                                        if (ot.GetType() == oa.GetType() || ot.GetType().IsSubclassOf(oa.GetType()))
                                        {
                                            Copy(ot, oa, excludeName, skipSerializer);
                                        }
                                    }
                                }
                                else if (typeValue.GetInterface(typeof(IDictionary).FullName) != null)
                                {
                                    var oa = (item as PropertyInfo).GetValue(source, null);
                                    var ot = (item as PropertyInfo).GetValue(target, null);

                                    if (oa != null && ot != null)
                                    {
                                        if (ot.GetType() == oa.GetType() || ot.GetType().IsSubclassOf(oa.GetType()))
                                        {
                                            InternalCopyDictionary((IDictionary)oa, (IDictionary)ot, skipSerializer);
                                        }
                                    }

                                }
                                else if (typeValue.GetInterface(typeof(IList).FullName) != null)
                                {
                                    var oa = (item as PropertyInfo).GetValue(source, null);
                                    var ot = (item as PropertyInfo).GetValue(target, null);

                                    if (oa != null && ot != null)
                                    {
                                        if (ot.GetType() == oa.GetType() || ot.GetType().IsSubclassOf(oa.GetType()))
                                        {
                                            InternalCopyList((IList)oa, (IList)ot, skipSerializer);
                                        }
                                    }
                                }
                                else
                                {
                                    var sVal = (item as PropertyInfo).GetValue(source, null);
                                    object toValue;
                                    if (ClassValueCopier.TryToConvertValue((item as PropertyInfo).PropertyType, sVal, out toValue))
                                    {
                                        (item as PropertyInfo).SetValue(target, toValue, null);
                                    }
                                }
                            }
                            else
                            {
                                // Plain properties named Item, the default name C# gives an
                                // indexer, are skipped, because GetValue cannot read them without
                                // index arguments. Marked members go through the branches above
                                // without this check.
                                if (pname == "Item")
                                {
                                    continue;
                                }

                                var oa = (item as PropertyInfo).GetValue(source, null);

                                // With skipSerializer the value is set as is, so reference-typed
                                // members end up shared between source and target.
                                if (skipSerializer)
                                {
                                    (item as PropertyInfo).SetValue(target, oa, null);
                                }
                                else
                                {
                                    object toValue;
                                    // Otherwise the declared type goes to TryToConvertValue, and
                                    // its result is set whatever it is. For example, a null source
                                    // value leaves toValue null, and the target property is then
                                    // cleared.
                                    if (ClassValueCopier.TryToConvertValue((item as PropertyInfo).PropertyType, oa, out toValue))
                                    {
                                        (item as PropertyInfo).SetValue(target, toValue, null);
                                    }
                                }
                            }
                        }
                        else if (item.MemberType == MemberTypes.Field)
                        {
                            // Fields go through the same sequence of attribute checks and branches
                            // as properties above, except that no name is skipped in the plain
                            // case.
                            if (item.GetCustomAttributes(typeof(IgnoreCopyProperyAttribue), false).Any())
                            {
                                continue;
                            }

                            if (item.GetCustomAttributes(typeof(AcClearAttribute), false).Any())
                            {
                                continue;
                            }
                            else if (item.GetCustomAttributes(typeof(AcCopyAttribute), false).Any())
                            {
                                Type typeInit = (item as FieldInfo).FieldType;
                                Type typeValue = null;


                                if (typeInit.IsGenericType)
                                {
                                    var nullType = U8ObjectEqualityComparer.GetNullableTypeUnderlyingType(typeInit);
                                    if (nullType == null)
                                    {
                                        typeValue = typeInit;
                                    }
                                    else
                                    {
                                        typeValue = nullType;
                                    }
                                }
                                else
                                {
                                    typeValue = typeInit;
                                }


                                if (typeof(AcObject).IsAssignableFrom(typeValue))
                                {
                                    var oa = (item as FieldInfo).GetValue(source);
                                    var ot = (item as FieldInfo).GetValue(target);

                                    if (oa != null && ot != null)
                                    {
                                        if (ot.GetType() == oa.GetType() || ot.GetType().IsSubclassOf(oa.GetType()))
                                        {
                                            Copy(ot, oa, excludeName, skipSerializer);
                                        }
                                    }
                                }
                                else if (typeValue.GetInterface(typeof(IDictionary).FullName) != null)
                                {
                                    var oa = (item as FieldInfo).GetValue(source);
                                    var ot = (item as FieldInfo).GetValue(target);

                                    if (oa != null && ot != null)
                                    {
                                        if (ot.GetType() == oa.GetType() || ot.GetType().IsSubclassOf(oa.GetType()))
                                        {
                                            InternalCopyDictionary((IDictionary)oa, (IDictionary)ot, skipSerializer);
                                        }
                                    }
                                }
                                else if (typeValue.GetInterface(typeof(IList).FullName) != null)
                                {
                                    var oa = (item as FieldInfo).GetValue(source);
                                    var ot = (item as FieldInfo).GetValue(target);

                                    if (oa != null && ot != null)
                                    {
                                        if (ot.GetType() == oa.GetType() || ot.GetType().IsSubclassOf(oa.GetType()))
                                        {
                                            InternalCopyList((IList)oa, (IList)ot, skipSerializer);
                                        }
                                    }
                                }
                                else
                                {
                                    var sVal = (item as FieldInfo).GetValue(source);
                                    object toValue;
                                    if (ClassValueCopier.TryToConvertValue((item as FieldInfo).FieldType, sVal, out toValue))
                                    {
                                        (item as FieldInfo).SetValue(target, toValue);

                                    }
                                }
                            }
                            else if (item.GetCustomAttributes(typeof(AcDeepCopyAttribute), false).Any())
                            {
                                Type typeInit = (item as FieldInfo).FieldType;
                                Type typeValue = null;


                                if (typeInit.IsGenericType)
                                {
                                    var nullType = U8ObjectEqualityComparer.GetNullableTypeUnderlyingType(typeInit);
                                    if (nullType == null)
                                    {
                                        typeValue = typeInit;
                                    }
                                    else
                                    {
                                        typeValue = nullType;
                                    }
                                }
                                else
                                {
                                    typeValue = typeInit;
                                }


                                if (typeof(AcObject).IsAssignableFrom(typeValue))
                                {
                                    var oa = (item as FieldInfo).GetValue(source);
                                    var ot = (item as FieldInfo).GetValue(target);

                                    if (oa != null && ot != null)
                                    {
                                        if (ot.GetType() == oa.GetType() || ot.GetType().IsSubclassOf(oa.GetType()))
                                        {
                                            Copy(ot, oa, excludeName, skipSerializer);
                                        }
                                    }
                                }
                                else if (typeValue.GetInterface(typeof(IDictionary).FullName) != null)
                                {
                                    var oa = (item as FieldInfo).GetValue(source);
                                    var ot = (item as FieldInfo).GetValue(target);

                                    if (oa != null && ot != null)
                                    {
                                        if (ot.GetType() == oa.GetType() || ot.GetType().IsSubclassOf(oa.GetType()))
                                        {
                                            InternalCopyDictionary((IDictionary)oa, (IDictionary)ot, skipSerializer);
                                        }
                                    }
                                }
                                else if (typeValue.GetInterface(typeof(IList).FullName) != null)
                                {
                                    var oa = (item as FieldInfo).GetValue(source);
                                    var ot = (item as FieldInfo).GetValue(target);

                                    if (oa != null && ot != null)
                                    {
                                        if (ot.GetType() == oa.GetType() || ot.GetType().IsSubclassOf(oa.GetType()))
                                        {
                                            InternalCopyList((IList)oa, (IList)ot, skipSerializer);
                                        }
                                    }
                                }
                                else
                                {
                                    var sVal = (item as FieldInfo).GetValue(source);
                                    object toValue;
                                    if (ClassValueCopier.TryToConvertValue((item as FieldInfo).FieldType, sVal, out toValue))
                                    {
                                        (item as FieldInfo).SetValue(target, toValue);

                                    }
                                }
                            }
                            else
                            {
                                // As for properties: the raw value is set when skipSerializer is
                                // true, and the converted value otherwise.
                                var oa = (item as FieldInfo).GetValue(source);

                                if (skipSerializer)
                                {
                                    (item as FieldInfo).SetValue(target, oa);
                                }
                                else
                                {
                                    object toValue;
                                    if (ClassValueCopier.TryToConvertValue((item as FieldInfo).FieldType, oa, out toValue))
                                    {
                                        (item as FieldInfo).SetValue(target, toValue);
                                    }
                                }
                            }
                        }
                    }
                }
                return true;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object InternalCopyObject(object source, bool skipSerializer = false)
            {
                // source must not be null. The new object is created by its full type name in the
                // source type's own assembly with ignoreCase true, which needs a public
                // parameterless constructor.
                Type type = source.GetType();
                object target = type.Assembly.CreateInstance(type.FullName, true);
                Type typeVlaue = typeof(AcObject);
                // typeVal2 is the type with the same full name in the assembly that defines
                // AcObject. Members are copied only when the new object is an AcObject and source
                // is assignable to that type.
                Type typeVal2 = typeVlaue.Assembly.GetType(type.FullName);

                if (typeVlaue.IsAssignableFrom(target.GetType()))
                {
                    //递归
                    if (typeVal2.IsAssignableFrom(source.GetType()))
                    {
                        object val11 = source as object;
                        object val22 = target as object;
                        // Copy takes the destination first, so the new target receives source's
                        // members with no exclusions.
                        Copy(val22, val11, null, skipSerializer);
                    }
                }
                else if (source is System.Collections.IDictionary)
                {
                    // Dictionaries and lists are merged into the freshly created target by the
                    // same rules as nested collections, which update only keys or indices the
                    // target already holds.
                    InternalCopyDictionary((IDictionary)source, (IDictionary)target, skipSerializer);
                }
                else if (source is System.Collections.IList)
                {
                    InternalCopyList((IList)source, (IList)target, skipSerializer);
                }

                // Sources that are neither an AcObject, a dictionary nor a list come back as a new
                // default instance with no values copied.
                return target;
            }

            #region v8 int16 与int32 等 类型难题。

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool TryToConvertValue(System.Type fromType, object fromValue, out object toValue)
            {
                // toValue stays null unless a branch below sets it; a null fromValue skips every
                // branch and yields null.
                toValue = null;

                if (fromValue != null)
                {
                    // toType is the runtime type of the value, while fromType is the type the
                    // caller passed: the member's declared type in InternalCopy, or the value's
                    // own type in InternalAssignProps. Both are classified by GetTypeSizeEx, and
                    // the branches below test the two results.
                    Type toType = fromValue.GetType();
                    int sizeFrom = fromType.GetTypeSizeEx();
                    int sizeTo = toType.GetTypeSizeEx();

                    // When GetTypeSizeEx returns 9100 for both, the value is passed through
                    // unchanged only if fromType's full name is one of those listed; any other
                    // name leaves toValue null.
                    if (sizeFrom == 9100 && sizeTo == 9100)
                    {
                        switch (fromType.FullName)
                        {
                            case "System.Double":
                            case "System.String":
                            case "System.Int32":
                            case "System.Decimal":
                            case "System.Single":
                            case "System.Boolean":
                            case "System.Char":
                            case "System.Byte":
                            case "System.SByte":
                            case "System.Int16":
                            case "System.UInt16":
                            case "System.UInt32":
                            case "System.Int64":
                            case "System.UInt64":
                                {
                                    toValue = fromValue;
                                }
                                break;
                        }
                    }
                    else if (sizeFrom == 9200 && sizeTo == 9200)
                    {
                        // When both return 9200, a public op_Implicit defined on the value's
                        // runtime type and taking that same type is looked up. If found, it is
                        // invoked on the value and its result is used. Otherwise the value's
                        // ToString text is deserialized as fromType through
                        // Serializer.XmlDeserialize, which returns a new default instance of
                        // fromType when deserialization fails.
                        System.Reflection.MethodInfo func = toType.GetMethod("op_Implicit", new Type[] { toType });

                        if (func != null)
                        {
                            toValue = func.Invoke(null, new object[] { fromValue });
                        }
                        else
                        {
                            toValue = Serializer.XmlDeserialize(fromType, fromValue.ToString());
                        }
                    }
                    else if (fromType.IsEnum && toType.IsEnum)
                    {
                        // Enums on both sides are rebuilt from the value's ToString text by
                        // XmlDeserialize, using fromType as the target type.
                        toValue = Serializer.XmlDeserialize(fromType, fromValue.ToString());
                    }
                    else if (typeof(IList).IsAssignableFrom(fromType))
                    {
                        //数组直接拷贝
                        toValue = fromValue;
                    }
                    else if (typeof(IDictionary).IsAssignableFrom(fromType))
                    {
                        //dictionary直接拷贝
                        toValue = fromValue;
                    }
                }

                // The result is always true, so every caller's check on it passes; whether a
                // usable value came out shows only in toValue, which any unmatched combination of
                // types leaves null.
                return true;
            }

            #endregion v8 int16 与int32 等 类型难题。
        }
    }
}
