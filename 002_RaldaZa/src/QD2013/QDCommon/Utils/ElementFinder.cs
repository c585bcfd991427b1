/*
 * Generic element finder that stores elements in a string-keyed dictionary, holds a delegate that
 * reads each element's string ID, and shares a static lock object.
 */
using RaldaZa.QD2013.Model;
using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013.QDCommon.Utils
{
    /// <summary>
    /// 元素查找器:通过字符串的GUID寻找和设置元素，提高效率
    /// </summary>
    /// <typeparam name="TElement"></typeparam>
    public partial class ElementFinder<TElement> : IElementFinder<TElement>
    {
        internal static object _lock;
        private readonly Dictionary<string, TElement> _elementDictionary;
        private readonly Func<TElement, string> _getId;
    }
}
