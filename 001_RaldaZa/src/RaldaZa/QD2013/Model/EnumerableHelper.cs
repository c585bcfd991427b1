/*
 * Sequence helpers: ForEach hands each item to an action along with its zero-based position, and
 * IsIn checks a value against a list using object.Equals.
 */
using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 序列的遍历工具
    /// </summary>
    public static class EnumerableHelper
    {
        /// <summary>
        /// 按顺序对每一项调用 action，第二个参数是该项的序号（从 0 起）
        /// </summary>
        public static void ForEach<T>(IEnumerable<T> source, Action<T, int> action)
        {
            // An empty source never calls action, and the third item gets index 2.
            int index = 0;
            foreach (T item in source)
            {
                action(item, index);
                index++;
            }
        }

        /// <summary>
        /// value 是否等于 values 中的某一项（按 Equals 比较）
        /// </summary>
        public static bool IsIn(this object value, params object[] values)
        {
            foreach (object item in values)
            {
                // The static Equals treats two nulls as equal.
                if (Equals(value, item))
                    return true;
            }
            return false;
        }
    }
}
