using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model.工具类
{
    /// <summary>
    /// A unit's bills and the material lines of their rations, from which 材料指引窗口 builds its keywords.
    /// </summary>
    public class ClGfjsContext
    {
        private readonly Dwgc _dwgc;
        private readonly List<XmItem> _fbItems;

        public ClGfjsContext(Dwgc dwgc, List<XmItem> fbItems = null)
        {
            _dwgc = dwgc;
            _fbItems = fbItems;
        }

        /// <summary>The unit's bill items (the items of its catalogs).</summary>
        public List<XmItem> GetFbItems()
        {
            return _dwgc == null ? new List<XmItem>() : _dwgc.GetSelfAndChildby(c => true).SelectMany(c => c.XmItems).ToList();
        }

        /// <summary>The names of the unit's lines of the categories, once each.</summary>
        public List<string> AcquireFirstProp(object key, List<string> categories)
        {
            return Names(JgclMatchHelper.GetRationLines(_dwgc).Select(x => x.Item2), categories);
        }

        /// <summary>The names of the lines of the categories in the given bills, once each.</summary>
        public List<string> AcquireLastProp(object key, List<string> categories)
        {
            var items = _fbItems ?? GetFbItems();
            var lines = new List<HLItem>();
            void Walk(IEnumerable<XmItem> list)
            {
                foreach (var xm in list)
                {
                    lines.AddRange(xm.HLItems);
                    Walk(xm.XmItems);
                }
            }
            Walk(items);
            return Names(lines, categories);
        }

        private static List<string> Names(IEnumerable<HLItem> lines, List<string> categories)
        {
            return lines.Where(l => categories.Contains(l.LB) || (categories.Contains("甲供") && l.ClTsbz == "甲供"))
                .Select(l => l.MC).Where(n => !string.IsNullOrEmpty(n)).Distinct().ToList();
        }
    }
}
