/*
 * Extension methods that group values into dictionaries of lists. Each overload appends a value to
 * the list stored under a key, and creates that list when the key gets its first value. The
 * overloads differ only in key type (string or decimal) and in the third one's value type. That
 * value type is itself a string-keyed grouping dictionary, so groupings can be nested one level.
 */
using System.Collections.Generic;

namespace QB.Core.Extend
{
    /// <summary>
    /// 扩展分组
    /// </summary>
    public static class ExtendGroupBy
    {
        /// <summary>
        /// 字典尝试添加键值对
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dict"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public static void TryAddKeyValue<T>(this Dictionary<string, List<T>> dict, string key, T value)
            where T : class
        {
            dict = dict ?? new Dictionary<string, List<T>>();

            // A new key gets a fresh list holding just this value; a key already present gets the
            // value appended, so repeated calls with the same value keep the duplicates in call
            // order.
            if (!dict.ContainsKey(key))
            {
                dict.Add(key, new List<T>() { value });
            }
            else
            {
                dict[key].Add(value);
            }
        }

        /// <summary>
        /// 字典尝试添加键值对
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dict"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public static void TryAddKeyValue<T>(this Dictionary<decimal, List<T>> dict, decimal key, T value)
            where T : class
        {
            dict = dict ?? new Dictionary<decimal, List<T>>();

            // Same flow as the string overload; equal decimal keys share one list.
            if (!dict.ContainsKey(key))
            {
                dict.Add(key, new List<T>() { value });
            }
            else
            {
                dict[key].Add(value);
            }
        }

        /// <summary>
        /// 字典尝试添加键值对
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dict"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public static void TryAddKeyValue<T>(this Dictionary<string, List<Dictionary<string, List<T>>>> dict, string key, Dictionary<string, List<T>> value)
            where T : class
        {
            dict = dict ?? new Dictionary<string, List<Dictionary<string, List<T>>>>();

            // Same flow again, except that the value is a whole inner grouping, e.g. two calls
            // with key "k" leave a list of two inner dictionaries under "k".
            if (!dict.ContainsKey(key))
            {
                dict.Add(key, new List<Dictionary<string, List<T>>>() { value });
            }
            else
            {
                dict[key].Add(value);
            }
        }
    }
}
