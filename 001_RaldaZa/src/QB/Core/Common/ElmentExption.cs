/*
 * Filters a catalog list by element type, and ElementType.All yields every catalog in list order.
 * Because the method uses yield, nothing runs and a null list is not detected until the result is
 * enumerated.
 */
using QB.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
namespace QB.Core.Common
{
    [ComVisible(false)]
    public static class ElmentExption
    {
        /// <summary>
        /// 代码根据elmenttype分类加载
        /// </summary>
        /// <param name="catalogs"></param>
        /// <param name="elementType"></param>
        public static IEnumerable<Catalog> GetByType(List<Catalog> catalogs, ElementType elementType)
        {
            foreach (var item in catalogs.Where(a => a.ElementType == elementType || elementType == ElementType.All))
                yield return item;
        }
    }
}
