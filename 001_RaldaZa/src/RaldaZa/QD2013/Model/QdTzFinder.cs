/*
 * Finds, among the given items, those that have at least one descendant whose feature texts
 * contain a name key or a name_spec key.
 */
using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    public class QdTzFinder
    {
        private readonly IEnumerable<XmItem> _xmItems;

        public QdTzFinder(IEnumerable<XmItem> xmItems)
        {
            this._xmItems = xmItems;
        }

        private bool IsMatch(string key, string tzValue)
        {
            return !string.IsNullOrEmpty(tzValue) && tzValue.Contains(key);
        }

        public IEnumerable<XmItem> FindByMcOrGg(string mc, string gg)
        {
            string key;
            // When both parts are given, the key is name, underscore, spec (A and B give "A_B");
            // otherwise it is the name alone.
            if (!string.IsNullOrEmpty(mc) && !string.IsNullOrEmpty(gg))
            {
                key = string.Concat(mc,"_", gg);
            }
            else
            {
                key = mc;
            }
            // This is lazy: it runs on each enumeration, in the order of the given items. The
            // break yields each item at most once. Matching is an ordinal substring test.
            foreach (var xmItem in this._xmItems)
            {
                foreach (var item in xmItem.GetDescendantFirsts())
                {
                    if (IsMatch(key, item.GlTZ)
                        || IsMatch(key, item.RgTZ)
                        || IsMatch(key, item.ClTZ)
                        || IsMatch(key, item.JxTZ)
                        || IsMatch(key, item.ZhTZ)
                        || IsMatch(key, item.ZcclfyTZ)
                        )
                    {
                        yield return xmItem;
                        break;
                    }
                }
            }
        }
    }
}
