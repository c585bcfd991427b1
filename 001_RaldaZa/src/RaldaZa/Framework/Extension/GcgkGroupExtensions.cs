using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.Framework.Extension
{
    /// <summary>
    /// The overview groups through a function of their elements.
    /// </summary>
    public static class GcgkGroupExtensions
    {
        public static IEnumerable<T> ConvertFun<T>(this IEnumerable<GcgkGroup> groups, Func<XElement, T> fun)
        {
            return groups.Select(g => fun(g.XElement));
        }
    }
}
