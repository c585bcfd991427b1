using RaldaZa.QD2013.Model;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.QDBusiness
{
    /// <summary>
    /// The sub-numbers (亚编号) of the project in Document: a bill code's sub-number lists the ration
    /// codes under the project's bills of that code, numbered by their chapter (the code's part before
    /// the first '-').
    /// </summary>
    public class QDBusinessHelper
    {
        private static readonly QDBusinessHelper _instance = new QDBusinessHelper();

        public static QDBusinessHelper Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// The project read; null gives no entries.
        /// </summary>
        public Document Document { get; set; }

        public YbhEntries 亚编号According(string ybh)
        {
            var entries = new List<YbhEntry>();
            if (this.Document != null && !string.IsNullOrEmpty(ybh))
            {
                var bills = new List<XmItem>();
                this.Document.ForEachDescendants(catalog => bills.AddRange(catalog.XmItems.Cast<XmItem>().Where(p => !p.Deleted && p.BH == ybh)));
                foreach (string code in bills.Distinct().SelectMany(b => b.XmItems.Cast<XmItem>().Where(p => !p.Deleted).Select(p => p.BH ?? "")).Distinct())
                {
                    entries.Add(new YbhEntry(code.Split('-')[0], code));
                }
            }
            return new YbhEntries(entries);
        }
    }

    /// <summary>
    /// One entry of a sub-number: its number (编号) and the entry text.
    /// </summary>
    public class YbhEntry
    {
        public YbhEntry(string number, string entry)
        {
            this.编号 = number;
            this.Entry = entry;
        }

        public string 编号 { get; private set; }

        public string Entry { get; private set; }
    }

    /// <summary>
    /// The entries of a sub-number; grouping them by a key gives groups of entry texts.
    /// </summary>
    public class YbhEntries : IEnumerable<YbhEntry>
    {
        private readonly List<YbhEntry> _entries;

        public YbhEntries(List<YbhEntry> entries)
        {
            this._entries = entries;
        }

        public IEnumerable<IdentifierGroup<TKey>> GroupBy<TKey>(Func<YbhEntry, TKey> key)
        {
            return Enumerable.GroupBy(this._entries, key).Select(g => new IdentifierGroup<TKey>(g.Key, g.Select(e => e.Entry))).ToList();
        }

        public IEnumerator<YbhEntry> GetEnumerator()
        {
            return this._entries.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }

    /// <summary>
    /// The entry texts of one key.
    /// </summary>
    public class IdentifierGroup<TKey> : IEnumerable<string>
    {
        private readonly List<string> _entries;

        public IdentifierGroup(TKey key, IEnumerable<string> entries)
        {
            this.Key = key;
            this._entries = entries.ToList();
        }

        public TKey Key { get; private set; }

        public IEnumerator<string> GetEnumerator()
        {
            return this._entries.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
