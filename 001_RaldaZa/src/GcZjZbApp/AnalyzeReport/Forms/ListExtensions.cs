/*
 * Searches a tree held as nested lists and returns the matching nodes from every depth in one flat
 * list.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace GcZjZbApp.AnalyzeReport.Forms
{
    /// <summary>
    /// 列表扩展类
    /// </summary>
    public static class ListExtensions
    {
        /// <summary>
        /// 查找所有的节点。具体思想，先按条件查找，然后循环查找子节点中满足条件的节点
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static List<T> FindAllRecursive<T>(this List<T> list, Func<T, bool> predicate, Func<T, List<T>> childrenSelector)
        {
            List<T> findList = list.FindAll(a => predicate(a));
            // Matches at this level come first, then each item's descendants in item order,
            // whether or not the item matched; e.g. A (match, with child C matching) and B (match)
            // give [A, B, C]. childrenSelector must return a list for every item, because a null
            // list makes the recursive FindAll call throw.
            foreach (T item in list)
            {
                findList.AddRange(childrenSelector(item).FindAllRecursive(predicate, childrenSelector));
            }
            return findList;
        }
    }
}
