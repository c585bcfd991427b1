/*
 * LINQ extensions that apply a Where filter only when a flag is set; otherwise the source is
 * returned unchanged and unwrapped.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// 按条件过滤的枚举扩展
    /// </summary>
    public static class EnumerableWhereExtensions
    {
        /// <summary>
        /// condition 为真时只留 predicate 为真的元素，否则全部留下
        /// </summary>
        public static IEnumerable<T> WhereWhen<T>(this IEnumerable<T> source, bool condition, Func<T, bool> predicate)
        {
            // When condition is false the predicate is never called; when true, filtering is
            // deferred until the result is enumerated.
            return condition ? source.Where(predicate) : source;
        }

        /// <summary>
        /// 同 <see cref="WhereWhen{T}"/>
        /// </summary>
        public static IEnumerable<T> WhereIf1<T>(this IEnumerable<T> source, bool condition, Func<T, bool> predicate)
        {
            return source.WhereWhen(condition, predicate);
        }
    }
}
