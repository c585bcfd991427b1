/*
 * Cache of computed fee amounts keyed by a (project, fee item) tuple. It is held in a concurrent
 * dictionary so several threads can read and write it. Tuples compare by their components'
 * equality, so two keys built from the same pair reach the same entry.
 */
using System;
using System.Collections.Concurrent;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 项目费用项的计算值缓存：键为（项目，费用项）；没有缓存值时读为 0
    /// </summary>
    public class FyItemCostCache
    {
        public ConcurrentDictionary<Tuple<XmItem, FyItem>, double> Inner { get; } =
            new ConcurrentDictionary<Tuple<XmItem, FyItem>, double>();

        public Tuple<XmItem, FyItem> CreateKey(XmItem xm, Func<FyItem> fyItem)
        {
            // The fee item delegate is called each time a key is created.
            return Tuple.Create(xm, fyItem());
        }

        public double this[Tuple<XmItem, FyItem> key]
        {
            get
            {
                double value;
                return Inner.TryGetValue(key, out value) ? value : 0;
            }
            set { Inner[key] = value; }
        }

        public void Clear()
        {
            Inner.Clear();
        }
    }
}
