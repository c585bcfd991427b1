/*
 * Turns an XML element into a list of TResult objects. Public properties are indexed by the key
 * field2PropFunc gives for their name. The list is filled through AltName and Set, which receive
 * the element, that property lookup and the same mapping. Null entries are then removed, and
 * isCanAddFunc, when given, keeps only the items it accepts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Linq;

namespace RaldaZa.Framework.Extension
{
    /// <summary>
    /// Xml元素读取器扩展方法类
    /// </summary>
    public static class XElementReaderExtensions
    {
        /// <summary>
        /// 将Xml元素读取为对象列表
        /// </summary>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="dataElement"></param>
        /// <param name="field2PropFunc"></param>
        /// <param name="isCanAddFunc"></param>
        /// <returns></returns>
        public static List<TResult> ToSimpleList<TResult>(this XElement dataElement, Func<string, string> field2PropFunc = null, Func<TResult, bool> isCanAddFunc = null) where TResult : new()
        {
            field2PropFunc = field2PropFunc ?? (p => p);

            var resultList = new List<TResult>();

            // ToDictionary throws if two properties map to the same key. The lookup passed on
            // throws KeyNotFoundException for a name with no matching property.
            var props = typeof(TResult).GetProperties().ToDictionary(p => field2PropFunc(p.Name));

            resultList.AltName(ele => ele.Set(dataElement, name => props[name], field2PropFunc));

            // Nulls are removed before filtering, so isCanAddFunc never receives null.
            resultList.RemoveAll(info => info == null);

            if (isCanAddFunc != null)
                resultList.RemoveAll(info => !isCanAddFunc(info));

            return resultList;
        }
    }
}
