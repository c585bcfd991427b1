/*
 * Wraps a sequence of template entries in a new ZbGsTemplates.
 */
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model
{
    public static class ZbGsTemplatesExtensions
    {
        /// <summary>
        /// The entries as one template.
        /// </summary>
        public static ZbGsTemplates ToZbGsTemplates(this IEnumerable<ZbGsxItem> items)
        {
            // ToList enumerates the source once into a new list, so later changes to the source do
            // not reach the template.
            return new ZbGsTemplates { ZbGsxItems = items.ToList() };
        }
    }
}
