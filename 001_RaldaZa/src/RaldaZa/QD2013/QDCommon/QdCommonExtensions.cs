/*
 * Extension helpers for reading configuration data: XML attribute and child-element values with
 * fallback defaults, null and empty tests, null-guarded callbacks, string conversions, and
 * dictionary and collection helpers. The double and int child readers build on getXmlValue, so a
 * missing child becomes "" and then fails to parse to 0. Most converters swallow bad input and
 * return a default instead of throwing. As a result, callers cannot tell a missing value from one
 * that equals the default.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 配置读取用的扩展方法：XML 取值、空判断、字典取值
    /// </summary>
    public static class QdCommonExtensions
    {
        #region XML

        /// <summary>
        /// 元素的本地名
        /// </summary>
        public static string name(this XElement element)
        {
            // Uses LocalName, so an element in any XML namespace still matches a plain name such
            // as "FYITEM".
            return element.Name.LocalName;
        }

        /// <summary>
        /// 属性值转为 T；没有该属性或转不了时为 defaultValue
        /// </summary>
        public static T val<T>(this XElement element, string attributeName, T defaultValue)
        {
            var attribute = element.Attribute(attributeName);
            if (attribute == null)
                return defaultValue;
            try
            {
                // InvariantCulture makes "1.5" read as 1.5 whatever the machine locale is. For
                // example, "abc" with T int throws FormatException and returns defaultValue. A
                // value too large for T, such as "99999999999" for int, raises OverflowException,
                // which is not caught here and reaches the caller.
                return (T)Convert.ChangeType(attribute.Value, typeof(T), CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                return defaultValue;
            }
            catch (InvalidCastException)
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// 子元素的文字；没有该子元素时为空串
        /// </summary>
        public static string getXmlValue(this XElement element, string childName)
        {
            var child = element.Element(childName);
            // XElement.Value joins the text of all descendants, so a child with nested elements
            // returns their text run together.
            return child == null ? "" : child.Value;
        }

        /// <summary>
        /// 子元素的数值；没有或不是数时为 0
        /// </summary>
        public static double getXmlValueDouble(this XElement element, string childName)
        {
            double value;
            // NumberStyles.Any accepts group separators, exponents and surrounding spaces, so
            // "1,234.5" gives 1234.5. An empty string from a missing child gives 0.
            return double.TryParse(element.getXmlValue(childName), NumberStyles.Any, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        /// <summary>
        /// 子元素的整数；没有或不是整数时为 0
        /// </summary>
        public static int getXmlValueInt(this XElement element, string childName)
        {
            int value;
            // This parse uses the current culture and the default integer style, so "1,000" or
            // "2.0" gives 0.
            return int.TryParse(element.getXmlValue(childName), out value) ? value : 0;
        }

        #endregion

        #region 空判断

        /// <summary>
        /// This works on a null reference because an extension call is a static call. It is true
        /// for null, "" or text that is only whitespace.
        /// </summary>
        public static bool IsNullOrWhiteSpace(this string value)
        {
            return string.IsNullOrWhiteSpace(value);
        }

        /// <summary>
        /// 字符串为 null 或空串
        /// </summary>
        public static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }

        /// <summary>
        /// 字符串有非空白的内容
        /// </summary>
        public static bool IsNotNullOrEmptyPlus(this string value)
        {
            // This is the opposite of IsNullOrWhiteSpace, so "  " gives false even though it is
            // not empty.
            return !string.IsNullOrWhiteSpace(value);
        }

        /// <summary>
        /// 非空：字符串不为空串，集合至少有一项，其他对象不为 null
        /// </summary>
        public static bool IsNotNullOrEmpty(this object value)
        {
            if (value == null)
                return false;
            var text = value as string;
            // A string is tested before IEnumerable because a string is itself enumerable.
            // Checking Length avoids creating an enumerator.
            if (text != null)
                return text.Length > 0;
            var list = value as IEnumerable;
            // Only the first item is requested, so a lazy sequence is started but not walked in
            // full.
            if (list != null)
                return list.GetEnumerator().MoveNext();
            // Any other non-null object, including a boxed 0, counts as non-empty.
            return true;
        }

        /// <summary>
        /// 列表不为 null 时对每一项执行
        /// </summary>
        public static void IfNotListNullDo<T>(this List<T> list, Action<T> action)
        {
            // A null list does nothing. A non-null list with a null action makes ForEach throw.
            if (list != null)
                list.ForEach(action);
        }

        /// <summary>
        /// 序列不为 null 且有项时，对整个列表执行
        /// </summary>
        public static void IfNotListNullDo<T>(this IEnumerable<T> source, Action<List<T>> action)
        {
            if (source == null)
                return;
            // ToList always builds a new list, so the source is enumerated once and the action may
            // change the list without touching the source.
            var list = source.ToList();
            if (list.Count > 0)
                action(list);
        }

        /// <summary>
        /// 对象不为 null 时执行
        /// </summary>
        public static void IfNotNullDo<T>(this T value, Action<T> action) where T : class
        {
            if (value != null)
                action(value);
        }

        /// <summary>
        /// 对象不为 null 时取 selector 的结果，否则为 defaultValue
        /// </summary>
        public static TResult IfNotNullReturn<T, TResult>(this T value, Func<T, TResult> selector, TResult defaultValue) where T : class
        {
            // The selector runs only for a non-null value.
            return value != null ? selector(value) : defaultValue;
        }

        /// <summary>
        /// "true"/"false"（不分大小写）转为 bool，其他为 false
        /// </summary>
        public static bool StrToBool(this string value)
        {
            bool result;
            // A failed parse leaves result false, so "yes", "1" and null all give false.
            // Surrounding whitespace is accepted.
            bool.TryParse(value, out result);
            return result;
        }

        /// <summary>
        /// 转为整数，不是整数时为 defaultValue
        /// </summary>
        public static int StrToInt(this string value, int defaultValue)
        {
            int result;
            return int.TryParse(value, out result) ? result : defaultValue;
        }

        /// <summary>
        /// 转为日期时间，不是日期时为 defaultValue
        /// </summary>
        public static DateTime StrToDateTime(this string value, DateTime defaultValue)
        {
            DateTime result;
            // Parsing follows the current culture, so the same day-month text can read differently
            // on machines with different regional settings.
            return DateTime.TryParse(value, out result) ? result : defaultValue;
        }

        /// <summary>
        /// 去除：删去字符串里出现的 part；null 视为空串
        /// </summary>
        public static string Quchu(this string value, string part)
        {
            // A null or empty part returns the input unchanged, with null turned into "", because
            // string.Replace rejects an empty old value. Example: "a-b-c" with "-" gives "abc".
            if (string.IsNullOrEmpty(value) || string.IsNullOrEmpty(part))
                return value ?? string.Empty;
            return value.Replace(part, string.Empty);
        }

        #endregion

        #region 集合

        /// <summary>
        /// 名称里最大的整数编号；没有整数名称时为 0(新编号取它加一)
        /// </summary>
        public static int AutoMaxByName(this IEnumerable<string> names)
        {
            int max = 0;
            foreach (var name in names)
            {
                int number;
                // Names that are not integers, such as "A1" or "1.5", are skipped, and negatives
                // never beat the starting 0. Example: "3", "x", "10" gives 10.
                if (int.TryParse(name, out number) && number > max)
                    max = number;
            }
            return max;
        }

        /// <summary>
        /// 取键对应的值；没有该键时为默认值
        /// </summary>
        public static TValue TryGetValue<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key)
        {
            TValue value;
            // The bool result is ignored, so a missing key returns default(TValue): 0 for int or
            // null for a reference type. That cannot be told apart from a stored default.
            dictionary.TryGetValue(key, out value);
            return value;
        }

        /// <summary>
        /// 按键排序的列表（键重复时后者覆盖前者）
        /// </summary>
        public static SortedList ToSortedList<T>(this IEnumerable<T> source, Func<T, object> keySelector, Func<T, object> valueSelector)
        {
            var sorted = new SortedList();
            foreach (var item in source)
            {
                // The indexer overwrites on a repeated key, so the last item wins. SortedList
                // throws if a key is null or keys are not comparable with each other.
                sorted[keySelector(item)] = valueSelector(item);
            }
            return sorted;
        }

        #endregion

        /// <summary>
        /// 以 owner 为父窗口显示错误消息框
        /// </summary>
        public static void ShowErrorDialog(this System.Windows.Forms.IWin32Window owner, string message)
        {
            // Blocks until the user closes the box. The caption is always 提示.
            System.Windows.Forms.MessageBox.Show(owner, message, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
        }
    }
}
