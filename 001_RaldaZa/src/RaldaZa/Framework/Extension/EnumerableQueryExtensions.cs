using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.Framework.Extension
{
    /// <summary>
    /// 集合查询和添加的扩展方法
    /// </summary>
    public static class EnumerableQueryExtensions
    {
        /// <summary>
        /// 平均值；zeroWhenEmpty 为 true 时空集合得 0（不抛异常）
        /// </summary>
        public static double Average<T>(this IEnumerable<T> items, Func<T, double> selector, bool zeroWhenEmpty)
        {
            var values = items.Select(selector).ToList();
            if (values.Count == 0 && zeroWhenEmpty)
                return 0;
            return values.Average();
        }

        /// <summary>
        /// 按 keySelector 去重，每个键只留第一项，顺序不变
        /// </summary>
        public static IEnumerable<T> DistinctBy<T, TKey>(this IEnumerable<T> items, Func<T, TKey> keySelector)
        {
            var keys = new HashSet<TKey>();
            foreach (T item in items)
            {
                if (keys.Add(keySelector(item))) yield return item;
            }
        }

        /// <summary>
        /// 只留类型为 TResult 的项
        /// </summary>
        public static IEnumerable<TResult> WhereType<TResult>(this IEnumerable items)
        {
            return items.OfType<TResult>();
        }

        /// <summary>
        /// 去掉 null 项
        /// </summary>
        public static IEnumerable<T> NotNull<T>(this IEnumerable<T> items) where T : class
        {
            return items.Where(x => x != null);
        }

        /// <summary>
        /// 每项映射成另一值（同 Select）
        /// </summary>
        public static IEnumerable<TResult> Map<T, TResult>(this IEnumerable<T> items, Func<T, TResult> selector)
        {
            return items.Select(selector);
        }

        /// <summary>
        /// 第一项；集合为 null 或空时得 default(T)
        /// </summary>
        public static T CxFirst<T>(this IEnumerable<T> items)
        {
            return items == null ? default(T) : items.FirstOrDefault();
        }

        /// <summary>
        /// 集合为 null 或没有项
        /// </summary>
        public static bool IsNullOrEmptyList<T>(this IEnumerable<T> items)
        {
            return items == null || !items.Any();
        }

        /// <summary>
        /// 集合为 null 或没有项
        /// </summary>
        public static bool IsEmpty<T>(this ICollection<T> items)
        {
            return items == null || items.Count == 0;
        }

        /// <summary>
        /// item 不为 null 时才加入
        /// </summary>
        public static void AddNotNull<T>(this ICollection<T> items, T item)
        {
            if (item != null) items.Add(item);
        }

        /// <summary>
        /// 集合中还没有 item 时才加入；返回是否加入了
        /// </summary>
        public static bool AddUnique<T>(this ICollection<T> items, T item)
        {
            if (items.Contains(item)) return false;
            items.Add(item);
            return true;
        }
    }
}
