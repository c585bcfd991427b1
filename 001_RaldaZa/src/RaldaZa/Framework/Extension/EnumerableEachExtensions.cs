/*
 * Iteration helpers that differ in how they handle stopping, null and changes to the source.
 * Foreach with index takes a fixed count up front and stops when the action returns false. Do
 * tolerates a null collection and iterates a snapshot. Each returns the same sequence for
 * chaining. DoWithFirst touches only the first item.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.Framework.Extension
{
    /// <summary>
    /// 遍历集合的扩展方法
    /// </summary>
    public static class EnumerableEachExtensions
    {
        /// <summary>
        /// 带序号和总数遍历；action 返回 false 时停止
        /// </summary>
        public static void Foreach<T>(this IEnumerable<T> items, Func<T, int, int, bool> action)
        {
            // An IList is indexed directly; any other sequence is copied once, so the count passed
            // to the action is known before the first call.
            var list = items as IList<T> ?? items.ToList();
            int count = list.Count;
            for (int i = 0; i < count; i++)
            {
                if (!action(list[i], i, count)) break;
            }
        }

        /// <summary>
        /// 对每一项执行 action
        /// </summary>
        public static void Foreach<T>(this IEnumerable<T> items, Action<T> action)
        {
            // Unlike Do, a null collection throws here, and changing the source inside the action
            // breaks the enumeration.
            foreach (T item in items)
            {
                action(item);
            }
        }

        /// <summary>
        /// 对每一项执行 action；返回原集合以便继续链式调用
        /// </summary>
        public static IEnumerable<T> Each<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (T item in items)
            {
                action(item);
            }
            // The same sequence is returned, not a copy; a lazy query will be evaluated again by
            // whoever enumerates it next.
            return items;
        }

        /// <summary>
        /// 对每一项执行 action；集合为 null 时不做任何事
        /// </summary>
        public static void Do<T>(this IEnumerable<T> items, Action<T> action)
        {
            if (items == null) return;
            // ToList takes a snapshot, so the action may add items to the source collection or
            // remove them without breaking the loop.
            foreach (T item in items.ToList())
            {
                action(item);
            }
        }

        /// <summary>
        /// 只对第一项执行 action；没有项时不做任何事
        /// </summary>
        public static void DoWithFirst<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (T item in items)
            {
                action(item);
                // Returning right after the first action ends the enumeration, so later items are
                // never produced.
                return;
            }
        }
    }
}
