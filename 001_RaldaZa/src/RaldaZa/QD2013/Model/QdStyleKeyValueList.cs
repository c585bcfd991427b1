using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// An entry of a QdStyleKeyValueList that gives its own key (for Add(data)) and its own line
    /// of text (for ToString).
    /// </summary>
    public interface IQdStyleEntry<TKey>
    {
        TKey StyleKey { get; }

        /// <summary>
        /// The entry's line: name + divChar + value, or the name alone when noValue is true;
        /// null for an entry that gives no line.
        /// </summary>
        string StyleText(string divChar, bool noValue);
    }

    /// <summary>
    /// A keyed list that keeps the order in which entries were added (项目特征的层级列表).
    /// </summary>
    public class QdStyleKeyValueList<TKey, TData> : IEnumerable<KeyValuePair<TKey, TData>>
    {
        private readonly List<KeyValuePair<TKey, TData>> _entries = new List<KeyValuePair<TKey, TData>>();

        /// <summary>
        /// When true, ToString writes each entry's name without its value.
        /// </summary>
        public bool NoValueStringify { get; set; }

        public int Count { get { return _entries.Count; } }

        /// <summary>
        /// Adds the data under the key the data gives itself (IQdStyleEntry.StyleKey).
        /// </summary>
        public void Add(TData data)
        {
            var entry = data as IQdStyleEntry<TKey>;
            if (entry == null && data is TKey)
            {
                // A key alone (a level list of strings): its value is the one EntryInvoked gives.
                AddKey((TKey)(object)data);
                return;
            }
            if (entry == null)
                throw new InvalidOperationException("The data gives no key; use Add(key, data).");
            Add(entry.StyleKey, data);
        }

        /// <summary>
        /// Adds the data under the key. An entry already under that key is taken out first, so
        /// the key is held once and the latest entry comes last.
        /// </summary>
        public void Add(TKey key, TData data)
        {
            int i = IndexOfKey(key);
            if (i >= 0)
                _entries.RemoveAt(i);
            _entries.Add(new KeyValuePair<TKey, TData>(key, data));
        }

        public bool ContainsKey(TKey key)
        {
            return IndexOfKey(key) >= 0;
        }

        private int IndexOfKey(TKey key)
        {
            return _entries.FindIndex(p => EqualityComparer<TKey>.Default.Equals(p.Key, key));
        }

        /// <summary>
        /// One line per entry, joined by lineSeparator. Data held under several keys is written
        /// once, at its last place, and an entry that gives no line (null) is left out.
        /// </summary>
        public string ToString(string divChar, string lineSeparator)
        {
            var lastPlace = new Dictionary<object, int>();
            if (!typeof(TData).IsValueType)
                for (int i = 0; i < _entries.Count; i++)
                    if (_entries[i].Value != null)
                        lastPlace[_entries[i].Value] = i;
            var lines = new List<string>();
            for (int i = 0; i < _entries.Count; i++)
            {
                var p = _entries[i];
                int last;
                if (p.Value != null && lastPlace.TryGetValue(p.Value, out last) && last != i)
                    continue;
                var entry = p.Value as IQdStyleEntry<TKey>;
                string line = entry != null
                    ? entry.StyleText(divChar, NoValueStringify)
                    : (NoValueStringify ? Convert.ToString(p.Key) : p.Key + divChar + p.Value);
                if (line != null)
                    lines.Add(line);
            }
            return string.Join(lineSeparator, lines);
        }

        public IEnumerator<KeyValuePair<TKey, TData>> GetEnumerator()
        {
            return _entries.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Called for an entry added by its key alone (Add of a key, or the indexer reading a key
        /// not held yet); it gives the entry its value.
        /// </summary>
        public Action<QdStyleEntry<TKey, TData>> EntryInvoked { get; set; }

        // The place of the entry last set through the indexer (-1: none yet).
        private int _lastSet = -1;

        private TData AddKey(TKey key)
        {
            var entry = new QdStyleEntry<TKey, TData> { Key = key };
            if (EntryInvoked != null)
                EntryInvoked(entry);
            Add(key, entry.Value);
            return entry.Value;
        }

        /// <summary>
        /// The value under the key (a key not held yet is added through EntryInvoked); setting
        /// it keeps the entry's place.
        /// </summary>
        public TData this[TKey key]
        {
            get
            {
                int i = IndexOfKey(key);
                return i >= 0 ? _entries[i].Value : AddKey(key);
            }
            set
            {
                int i = IndexOfKey(key);
                if (i < 0)
                {
                    Add(key, value);
                    i = _entries.Count - 1;
                }
                else
                    _entries[i] = new KeyValuePair<TKey, TData>(key, value);
                _lastSet = i;
            }
        }

        /// <summary>
        /// Gives every entry after the one last set through the indexer (every entry when none
        /// was set) the value, and returns the list.
        /// </summary>
        public QdStyleKeyValueList<TKey, TData> SetSubsequent(TData value)
        {
            for (int i = _lastSet + 1; i < _entries.Count; i++)
                _entries[i] = new KeyValuePair<TKey, TData>(_entries[i].Key, value);
            return this;
        }

        /// <summary>
        /// The level path: with NoValueStringify, the keys joined by "."; else the values from the
        /// first entry up to the last one that is not zero (or empty), joined by ".", and "Root"
        /// when every value is zero.
        /// </summary>
        public override string ToString()
        {
            if (NoValueStringify)
                return string.Join(".", _entries.Select(p => Convert.ToString(p.Key)));
            int last = _entries.FindLastIndex(p => { var v = Convert.ToString(p.Value); return v != "" && v != "0"; });
            if (last < 0)
                return "Root";
            return string.Join(".", _entries.Take(last + 1).Select(p => Convert.ToString(p.Value)));
        }
    }

    /// <summary>
    /// An entry of a QdStyleKeyValueList handed to its EntryInvoked.
    /// </summary>
    public class QdStyleEntry<TKey, TData>
    {
        public TKey Key { get; set; }
        public TData Value { get; set; }
    }

    public enum QdTreeNodeType
    {
        /// <summary>An entry with nothing under it.</summary>
        Item,
        /// <summary>An entry with a sub-list under it.</summary>
        SubRoot
    }

    /// <summary>
    /// A tree over a root list: every key may have a sub-list (GetPoint) whose entries may have
    /// sub-lists of their own.
    /// </summary>
    public class QdTree<TList, TData, TKey, TSub>
        where TList : QdStyleKeyValueList<TKey, TData>
        where TSub : QdStyleKeyValueList<TKey, TData>, new()
    {
        private readonly Dictionary<TKey, TSub> _subs = new Dictionary<TKey, TSub>();

        public QdTree(TList root)
        {
            Root = root;
        }

        public TList Root { get; private set; }

        /// <summary>
        /// The node of the whole root list (level 0); its sub-nodes are the root list's entries.
        /// </summary>
        public QdTreeNode<TList, TData, TKey, TSub> RootNode
        {
            get { return new QdTreeNode<TList, TData, TKey, TSub>(this, QdTreeNodeType.SubRoot, 0, default(TKey), default(TData), Root, null); }
        }

        /// <summary>
        /// The sub-list under the key, made empty on first use.
        /// </summary>
        public TSub GetPoint(TKey key)
        {
            TSub sub;
            if (!_subs.TryGetValue(key, out sub))
            {
                sub = new TSub();
                _subs[key] = sub;
            }
            return sub;
        }

        internal bool IsUnderAnother(TKey key)
        {
            return _subs.Values.Any(s => s.ContainsKey(key));
        }

        internal TSub FindSub(TKey key)
        {
            TSub sub;
            return key != null && _subs.TryGetValue(key, out sub) && sub.Count > 0 ? sub : null;
        }
    }

    public class QdTreeNode<TList, TData, TKey, TSub>
        where TList : QdStyleKeyValueList<TKey, TData>
        where TSub : QdStyleKeyValueList<TKey, TData>, new()
    {
        private readonly QdTree<TList, TData, TKey, TSub> _tree;
        private readonly QdStyleKeyValueList<TKey, TData> _subList;
        private readonly HashSet<TKey> _path;

        internal QdTreeNode(QdTree<TList, TData, TKey, TSub> tree, QdTreeNodeType type, int level, TKey key, TData data,
            QdStyleKeyValueList<TKey, TData> subList, HashSet<TKey> path)
        {
            _tree = tree;
            Type = type;
            Level = level;
            Key = key;
            Data = data;
            _subList = subList;
            _path = path ?? new HashSet<TKey>();
        }

        public QdTreeNodeType Type { get; private set; }
        public int Level { get; private set; }
        public TKey Key { get; private set; }
        public TData Data { get; private set; }

        /// <summary>
        /// The nodes of the entries under this one, taken at the time of the call. A key that is
        /// already on the path from the root is not opened again.
        /// </summary>
        public List<QdTreeNode<TList, TData, TKey, TSub>> GetSubNodes()
        {
            var nodes = new List<QdTreeNode<TList, TData, TKey, TSub>>();
            if (_subList == null)
                return nodes;
            foreach (var p in _subList.ToList())
            {
                // An entry of the root list whose key hangs in a sub-list only holds that key's
                // place: it is reached under its parent, not from the root.
                if (Level == 0 && _tree.IsUnderAnother(p.Key))
                    continue;
                var path = new HashSet<TKey>(_path);
                TSub sub = path.Add(p.Key) ? _tree.FindSub(p.Key) : null;
                nodes.Add(new QdTreeNode<TList, TData, TKey, TSub>(_tree,
                    sub == null ? QdTreeNodeType.Item : QdTreeNodeType.SubRoot, Level + 1, p.Key, p.Value, sub, path));
            }
            return nodes;
        }
    }
}
