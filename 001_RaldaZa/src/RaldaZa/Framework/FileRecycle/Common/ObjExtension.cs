/*
 * Converts loosely typed values into requested types and reads property metadata by reflection.
 * The generic To, ToOrDefault, ToOrOther and ToOrNull helpers on IConvertible all call
 * Convert.ChangeType. The Nullable-aware ones first ask IsNullable whether the target is
 * Nullable<X>, so the conversion aims at X. The variants differ only in what a failure yields: an
 * exception, the default, a supplied fallback, null, or false with an out value. ToFloat and ToInt
 * turn any object into text and then reuse ToOrDefault. ConvertBasicType is a separate switch over
 * seven primitive targets that hands DateTime text to ParseDateTimeTimeZoneSafe, and the property
 * helpers list read/write public properties or fetch a DescriptionAttribute through
 * TypeDescriptor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace RaldaZa.Framework.FileRecycle.Common
{
    /// <summary>
    /// 包含转换扩展方法
    /// </summary>
    internal static class ObjExtension
    {
        /// <summary>
        /// 转换目标对象,如果转换失败,则抛出异常(和强制类型转换效果一样)</summary>
        /// <typeparam name="T">对象转换后的类型</typeparam>
        /// <param name="obj">需要转换的对象</param>
        /// <returns>转换后的类型</returns>
        public static T To<T>(this IConvertible obj)
        {
            Type type = typeof(T);
            Type valueType;
            // ChangeType cannot target the Nullable wrapper itself, so conversion is aimed at the
            // underlying X and the boxed result unboxes into T; e.g. T = int? and obj "5" converts
            // to int 5 and returns as int? 5.
            if (IsNullable(type, out valueType))
            {
                if (obj == null)
                {
                    return default(T);
                }
                return (T)Convert.ChangeType(obj, valueType);
            }

            // On this non-nullable path any ChangeType failure (bad format, overflow, unsupported
            // cast) propagates to the caller.
            return (T)Convert.ChangeType(obj, type);
        }

        /// <summary>
        /// 转换目标对象,如果转换失败,则返回转换后类型的默认值</summary>
        /// <typeparam name="T">对象转换后的类型</typeparam>
        /// <param name="obj">需要转换的对象</param>
        /// <returns>转换后的类型或默认值</returns>
        public static T ToOrDefault<T>(this IConvertible obj)
        {
            var type = typeof(T);
            Type valueType;
            if (IsNullable(type, out valueType))
            {
                if (obj == null)
                {
                    return default(T);
                }
                type = valueType;
            }

            // Every exception is swallowed, so "abc" converted to int yields 0 and to int? yields
            // null.
            try
            {
                return (T)Convert.ChangeType(obj, type);
            }
            catch
            {
                return default(T);
            }
        }

        /// <summary>
        /// Same conversion as above, but it reports success as a bool. Unlike the single-result
        /// overload, a null obj is not short-circuited: it goes to ChangeType with T itself, so the
        /// bool comes from ChangeType's own handling of null.
        /// </summary>
        public static bool ToOrDefault<T>(this IConvertible obj, out T newObj)
        {
            var type = typeof(T);
            Type valueType;
            if (IsNullable(type, out valueType))
            {
                if (obj != null)
                    type = valueType;
            }

            try
            {
                newObj = (T)Convert.ChangeType(obj, type);
                return true;
            }
            catch
            {
                newObj = default(T);
                return false;
            }
        }

        /// <summary>
        /// 转换目标对象,如果转换失败,则返回指定的默认值</summary>
        /// <typeparam name="T">对象转换后的类型</typeparam>
        /// <param name="obj">需要转换的对象</param>
        /// <param name="other">如果转换失败的情况下需要返回的默认对象</param>
        /// <returns>转换后的类型或指定的默认值</returns>
        public static T ToOrOther<T>(this IConvertible obj, T other)
        {
            var type = typeof(T);
            Type valueType;
            if (IsNullable(type, out valueType))
            {
                // For a Nullable T, a null obj returns other rather than null, letting callers
                // substitute their own placeholder.
                if (obj == null)
                {
                    return other;
                }
                type = valueType;
            }

            try
            {
                return (T)Convert.ChangeType(obj, type);
            }
            catch
            {
                return other;
            }
        }

        /// <summary>
        /// Mirrors the out-variant of ToOrDefault, except that other, not default, is assigned to
        /// newObj when conversion throws.
        /// </summary>
        public static bool ToOrOther<T>(this IConvertible obj, out T newObj, T other)
        {
            var type = typeof(T);
            Type valueType;
            if (IsNullable(type, out valueType))
            {
                if (obj != null)
                    type = valueType;
            }

            try
            {
                newObj = (T)Convert.ChangeType(obj, type);
                return true;
            }
            catch
            {
                newObj = other;
                return false;
            }
        }

        /// <summary>
        /// 转换目标对象,如果转换失败,则返回 null,该方法仅支持可空类型</summary>
        /// <typeparam name="T">对象转换后的类型</typeparam>
        /// <param name="obj">需要转换的对象</param>
        /// <returns>转换后的类型或 null</returns>
        public static T ToOrNull<T>(this IConvertible obj) where T : class
        {
            // Because T is restricted to reference types, no Nullable unwrapping is needed; any
            // exception becomes null.
            try
            {
                return (T)Convert.ChangeType(obj, typeof(T));
            }
            catch
            {
                return null;
            }
        }

        public static bool ToOrNull<T>(this IConvertible obj, out T newObj) where T : class
        {
            try
            {
                newObj = (T)Convert.ChangeType(obj, typeof(T));
                return true;
            }
            catch
            {
                newObj = null;
                return false;
            }
        }

        /// <summary>
        /// 转换为字符串,如果对象为 null 则返回空字符串</summary>
        /// <param name="obj">需要转换的对象</param>
        /// <returns>转换后的字符串，如果字符串为 null，则返回空字符串</returns>
        public static string ToStr(this object obj)
        {
            return obj == null ? string.Empty : obj.ToString();
        }


        /// <summary>
        ///  判断数据是否相等
        /// <param name="obj">对象1</param>
        /// <param name="obj1">字符串</param>
        /// <returns>如果相等 返回Ture </returns>
        /// </summary>
        public static bool IsEqual(this string obj, string obj1)
        {
            // Ordinal, case-sensitive comparison. A null obj throws NullReferenceException because
            // Equals is called on it, while a null obj1 just gives false.
            return (obj.Equals(obj1));
        }


        /// <summary>
        ///  转换为浮点数
        ///  <param name="obj">对象</param>
        ///  <returns>转换失败返回 0.0（值类型默认值）</returns>
        /// </summary>
        public static double ToFloat(this object obj)
        {
            // The object is turned into text first, so ChangeType parses that text with the
            // current culture; unparsable text such as "abc" gives 0.0.
            return obj == null ? 0.0 : obj.ToString().ToOrDefault<double>();
             
        }

        /// <summary>
        ///  转换为32位整数
        ///  <param name="obj">对象</param>
        ///  <returns>转换失败返回 0（值类型默认值 ）</returns>
        /// </summary>
        public static int ToInt(this object obj)
        {
            // Parsing goes through the text, so "3.7" fails integer parsing and returns 0, whereas
            // ConvertBasicType would truncate it to 3.
            return obj == null ? 0 : obj.ToString().ToOrDefault<int>();
             
        }

        /// <summary>
        /// 判断 System.Type 类型是否为可空类型,如果是可空类型则返回 true
        /// </summary>
        /// <param name="type">要处理的类型</param>
        /// <param name="valueType">可空类型中所封装的类型(仅当返回值为true是才有效)</param>
        /// <returns>指定的类型是可空类型则返回 true ,否则返回 false</returns>
        public static bool IsNullable(Type type, out Type valueType)
        {
            // Reference types are never Nullable<T>. valueType is set to the input type on every
            // false path, so callers can use it unconditionally.
            if (!type.IsValueType)
            {
                valueType = type;
                return false; // ref-type
            }
            // Examples: string gives false with string, int gives false with int, and int? gives
            // true with int.
            Type nullableType = Nullable.GetUnderlyingType(type);
            if (nullableType == null)
            {
                valueType = type;
                return false; // value-type
            }
            valueType = nullableType;
            return true; // Nullable<T>
        }

        /// <summary>
        /// Parses the sortable "s" pattern (yyyy-MM-ddTHH:mm:ss). Only ConvertBasicType calls it,
        /// passing the current culture.
        /// </summary>
        private static DateTime ParseDateTimeTimeZoneSafe(string str, IFormatProvider formatProvider)
        {
            // Any exception from the first parse or the conversion lands in the catch, whose retry
            // with the provider can itself throw to the caller.
            try
            {
                var value = DateTime.ParseExact(str, "s", CultureInfo.InvariantCulture);

                // A non-UTC result is parsed again with the supplied provider and returned as it
                // is.
                if (value.Kind != DateTimeKind.Utc)
                    return DateTime.ParseExact(str, "s", formatProvider);

                // time is in UTC - consider native timezone
                // value.Kind is not important - value type is not same as value kind

                var converted = System.TimeZone.CurrentTimeZone.ToLocalTime(value);
                // Subtracting Millisecond * TicksPerMillisecond drops the whole-millisecond part
                // of the local time, e.g. 10:00:00.123 becomes 10:00:00.000 plus any leftover
                // sub-millisecond ticks.
                converted = new DateTime(converted.Ticks -
                                         (converted.Millisecond * TimeSpan.TicksPerMillisecond),
                                         converted.Kind);
                return converted;

            }
            catch
            {
                // fallback
                return DateTime.ParseExact(str, "s", formatProvider);
            }
        }

        /// <summary>
        /// 获取 System.Type 类型的默认值,如果指定的类型为可空类型,则返回 null </summary>
        /// <param name="type">要处理的类型</param>
        /// <returns>类型的默认值(如果指定的类型为可空类型则始终返回 null)</returns>
        public static object GetDefaultValue(Type type)
        {
            if (type == null) throw new ArgumentNullException("type");

            // Activator creates the zeroed value for value types. For Nullable<X> the boxed empty
            // value is null, matching the summary.
            return type.IsValueType ? Activator.CreateInstance(type) : (object)null;
        }

        /// <summary>
        /// 将对象转换为基础类型,并处理 int、double、string、float、decimal、DateTime、bool 七种类型,如果基础类型没有定义在此方法内部,则直接返回原始对象</summary>
        /// <param name="value">原始对象</param>
        /// <param name="dstType">目标类型</param>
        /// <returns>转换后的基础类型</returns>
        public static object ConvertBasicType(this object value, Type dstType)
        {
            // Each target is matched by exact type equality, so a target such as int? matches no
            // branch and the value comes back unchanged from the final return.
            if (dstType == typeof(int))
            {
                // Additionally handle double-string conversions
                double v;
                var str = value as string;
                // Strings go through double first, so "3.7" becomes 3 and "-2.9" becomes -2 by
                // truncation toward zero. Non-strings use Convert.ToInt32, which rounds, so 3.7
                // becomes 4.
                if (str != null && double.TryParse(str, out v))
                    return (int)v;

                return Convert.ToInt32(value);
            }

            if (dstType == typeof(double))
            {
                var str = value as string;
                if (str != null)
                {
                    // double.Parse throws FormatException on text such as "abc" rather than
                    // returning a default.
                    return double.Parse(str);
                }
                return Convert.ToDouble(value);
            }

            if (dstType == typeof(string))
            {
                return Convert.ToString(value);
            }

            if (dstType == typeof(float))
            {
                return Convert.ToSingle(value);
            }

            if (dstType == typeof(decimal))
            {
                return Convert.ToDecimal(value);
            }

            if (dstType == typeof(DateTime))
            {
                // Values already of type DateTime pass through. Anything else is turned into text,
                // so only text in the sortable pattern parses.
                if (!(value is DateTime))
                {
                    return ParseDateTimeTimeZoneSafe(value.ToString(), CultureInfo.CurrentCulture);
                }
                return value;
            }

            if (dstType == typeof(bool))
            {
                // Lowercasing makes "True" and "TRUE" match. An integer string counts as true only
                // when positive, so "1" and "42" give true while "0", "-1" and "yes" give false.
                var strVal = value.ToString().ToLower();
                int intVal;

                var isIntVal = int.TryParse(strVal, out intVal);

                return intVal > 0 || strVal == "true";
            }
            // Any other target type returns the input unconverted.
            return value;
        }

        /// <summary>
        /// 获取传入对象的所有属性名称</summary>
        /// <param name="source">获取属性名称的类</param>
        /// <returns>属性名称集合</returns>
        public static List<string> GetPropertyNames(this object source)
        {
            // The object overload keeps reflection order while the Type overload sorts
            // alphabetically, so the two can list the same names in different orders.
            return source.GetType().GetPropertyNames(true);
        }

        /// <summary>
        /// 获取传入类型的所有属性名称</summary>
        /// <param name="source">获取属性名称的类型</param>
        /// <returns>属性名称集合</returns>
        public static List<string> GetPropertyNames(this Type source)
        {
            return source.GetPropertyNames(false);
        }

        /// <summary>
        /// 获取传入类型的所有属性名称</summary>
        /// <param name="source">获取属性名称的类型</param>
        /// <param name="declarationOrder">true 表示按定义顺序返回数据，false 表示按字母排序返回数据</param>
        /// <returns>属性名称集合</returns>
        public static List<string> GetPropertyNames(this Type source, bool declarationOrder)
        {
            // Only public instance properties with both a getter and a setter are included;
            // read-only or write-only ones are skipped.
            var properties = source.GetProperties(BindingFlags.Public | BindingFlags.Instance)
           .Where(p => p.CanRead && p.CanWrite);

            var propertyNames = properties.Select(p => p.Name);

            // true keeps the sequence GetProperties returned; false sorts with the default string
            // comparer.
            return declarationOrder ? propertyNames.ToList() : propertyNames.OrderBy(p => p).ToList();
        }

        /// <summary>
        /// 获取 <see cref="T:System.ComponentModel.DescriptionAttribute" /> 属性描述</summary>
        /// <param name="obj">当前对象</param>
        /// <param name="name">属性名称</param>
        /// <returns>返回 <see cref="T:System.ComponentModel.DescriptionAttribute" /> 属性描述</returns>
        public static DescriptionAttribute GetPropertyDescriptionAttribute(this object obj, string name)
        {
            var products = TypeDescriptor.GetProperties(obj);
            // A name with no matching property yields null here, and the next line then throws
            // NullReferenceException.
            var product = products[name];

            return (DescriptionAttribute)product.Attributes[typeof(DescriptionAttribute)];
        }

        /// <summary>
        /// 获取 <see cref="T:System.ComponentModel.DescriptionAttribute" /> 属性描述的 <see cref="T:System.ComponentModel.DescriptionAttribute.Description" /> 描述信息</summary>
        /// <param name="obj">当前对象</param>
        /// <param name="name">属性名称</param>
        /// <returns>返回 <see cref="T:System.ComponentModel.DescriptionAttribute" /> 属性描述的 <see cref="T:System.ComponentModel.DescriptionAttribute.Description" /> 描述信息</returns>
        public static string GetPropertyDescription(this object obj, string name)
        {
            // Relies on GetPropertyDescriptionAttribute, so an unknown property name throws rather
            // than returning a description.
            return obj.GetPropertyDescriptionAttribute(name).Description;
        }
    }
}
