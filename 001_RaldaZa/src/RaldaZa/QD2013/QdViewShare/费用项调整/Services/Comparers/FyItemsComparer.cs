using ObjectsComparer;
using System.Collections.Generic;
using System.Linq;
using QB.Core.Services.Comparers;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QdViewShare.费用项调整.FX;

namespace RaldaZa.QD2013.QdViewShare.费用项调整.Services.Comparers
{
    public class FyItemsComparer : FX.Comparer.AbstractComparer<IList<FyItem>>
    {
        private CustomSetting _settings;
        /// <summary>
        /// Null lists count as empty. With 3 items against null, Count yields 3 and 0. The Count
        /// entry is yielded on every call, even when both counts are equal. The base comparison
        /// (the general member-by-member comparer for the list type) still receives the original, possibly null, lists, and null differences from it are
        /// dropped.
        /// </summary>
        public override IEnumerable<Difference> CalculateDifferences(IList<FyItem> obj1, IList<FyItem> obj2)
        {
            var items1 = new List<FyItem>(); if (obj1 != null) { items1.AddRange(obj1); }
            var items2 = new List<FyItem>(); if (obj2 != null) { items2.AddRange(obj2); }
            int c1 = items1.Count; int c2 = items2.Count;
            {
                string prop = "Count";
                yield return Settings.DifferenceCreator(prop, c1, c2);
            }
            foreach (var item in Factory.GetObjectsComparer<IList<FyItem>>(Settings, this).CalculateDifferences(obj1, obj2).Where(d => d != null))
            {
                yield return item;
            }
        }
    }

}
