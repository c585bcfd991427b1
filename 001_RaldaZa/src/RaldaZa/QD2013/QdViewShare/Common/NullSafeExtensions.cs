using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.QdViewShare.Common
{
    /// <summary>
    /// 空值安全的取值：对象为 null 时不取值，得到默认值
    /// </summary>
    public static class NullSafeExtensions
    {
        /// <summary>
        /// 对象本身（可接着取值）
        /// </summary>
        public static T _<T>(this T obj) where T : class
        {
            return obj;
        }

        /// <summary>
        /// 对象不为 null 时为 select(对象)，否则为默认值
        /// </summary>
        public static TResult _<T, TResult>(this T obj, Func<T, TResult> select) where T : class
        {
            return obj == null ? default(TResult) : select(obj);
        }

        /// <summary>
        /// 列表中满足条件的项
        /// </summary>
        public static List<T> _should<T>(this IEnumerable<T> items, Func<T, bool> predicate)
        {
            return items.Where(predicate).ToList();
        }
    }
}
