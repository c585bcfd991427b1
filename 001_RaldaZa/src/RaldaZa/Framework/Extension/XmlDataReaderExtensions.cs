/*
 * Builds a list of TResult from an XmlReader by advancing it node by node. Each node is turned
 * into an object by ToDrel and handed to AltName and Set, together with a property lookup keyed by
 * field2PropFunc. Afterwards null entries and the items isCanAddFunc rejects are removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml;

namespace RaldaZa.Framework.Extension
{
    /// <summary>
    /// XmlReader读取器扩展方法类
    /// </summary>
    public static class XmlDataReaderExtensions
    {
        /// <summary>
        /// 将XmlReader读取为对象列表
        /// </summary>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="dr"></param>
        /// <param name="field2PropFunc"></param>
        /// <param name="isCanAddFunc"></param>
        /// <returns></returns>
        public static List<TResult> ToSimpleList<TResult>(this XmlReader dr, Func<string, string> field2PropFunc = null, Func<TResult, bool> isCanAddFunc = null) where TResult : new()
        {
            field2PropFunc = field2PropFunc ?? (p => p);
            var resultList = new List<TResult>();
            // ToDictionary throws if two property names map to the same key, and the lookup below
            // throws for an unknown name.
            var props = typeof(TResult).GetProperties().ToDictionary(p => field2PropFunc(p.Name));
            // Reads until the end, so the reader is fully consumed when the method returns.
            while (dr.Read())
            {
                var drel = dr.ToDrel();
                resultList.AltName(ele => ele.Set(drel, name => props[name], field2PropFunc));
            }
            resultList.RemoveAll(info => info == null);
            if (isCanAddFunc != null)
                resultList.RemoveAll(info => !isCanAddFunc(info));
            return resultList;
        }
    }
}
