/*
 * Keeps analysis items in a dictionary keyed by their Var and answers value lookups against it.
 * Items come in through the constructor or Add; GetValue resolves a name through GetAnalzeItem and
 * turns the item's text into a value with DanweiUtil. GetItemsByIdentifier scans every stored item
 * rather than using the key. Clear empties the store, and Element is set by callers before
 * matching.
 */
using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model.Analyze
{
    /// <summary>
    /// 清单的取值
    /// </summary>
    public class QdAnalzeFinder : AnalzeFinder
    {
        /// <summary>
        /// Keyed by Var with the default comparer, so keys are case-sensitive; a rule whose Var is
        /// null makes the indexer throw ArgumentNullException.
        /// </summary>
        private Dictionary<string, QdAnalzeItem> _dictionary = new Dictionary<string, QdAnalzeItem>();

        public QdAnalzeFinder(List<QdAnalzeItem> rules)
        {
            Add(rules);
        }

        /// <summary>
        /// 正在匹配的元素（匹配规则前设置）
        /// </summary>
        public IAnalzeElement Element { get; set; }

        /// <summary>
        /// 清空已登记的规则
        /// </summary>
        public override void Clear()
        {
            _dictionary.Clear();
        }

        public void Add(IEnumerable<QdAnalzeItem> rules)
        {
            foreach (var item in rules)
            {
                Add(item);
            }
        }

        public void Add(QdAnalzeItem rule)
        {
            // Assigning through the indexer overwrites any earlier rule with the same Var, so for
            // duplicates the last one added wins.
            _dictionary[rule.Var] = rule;
        }

        public QdAnalzeItem GetAnalzeItem(string var, bool isflag = false)
        {
            // This check is needed because TryGetValue throws on a null key; here a null name just
            // returns null.
            if (var == null)
            {
                return null;
            }

            QdAnalzeItem item;

            if (_dictionary.TryGetValue(var, out item) == false)
            {
                return null;
            }
            else
            {
                return item;
            }
        }

        //传过来的数据是Var值
        public override bool GetValue(string name, ref object value, bool iszb = false)
        {

            QdAnalzeItem qa = GetAnalzeItem(name, iszb);
            object obj = null;
            if (qa != null)
            {
                obj = qa.Var;
                value = qa != null ? DanweiUtil.ParseDanwei(qa.Value) : null;

                if (value != null)
                {
                    //单位、数量
                    if (qa.GcDanweiRatio == null)
                    {
                        // The ratio is parsed at most once per item and then cached on it; when
                        // parsing returns null, the next call tries again.
                        qa.GcDanweiRatio = DanweiUtil.ParseDanweiRatio(qa.Value);
                    }

                    if (qa.GcDanweiRatio != null)
                    {
                        // When a ratio exists it replaces the parsed value with its reciprocal,
                        // e.g. a ratio of 1000 gives 0.001; a ratio of 0 throws
                        // DivideByZeroException.
                        value = 1m / Convert.ToDecimal(qa.GcDanweiRatio);

                    }
                }

            }
            else
            {
                obj = null;
            }
            // True only when an item was found, even if its value parsed to null; when no item is
            // found, value keeps whatever the caller passed in.
            return obj != null;
        }


        /// <summary>
        /// The rules whose variable, mark or name is the identifier.
        /// </summary>
        public IEnumerable<QdAnalzeItem> GetItemsByIdentifier(string identifier)
        {
            // Returns a new list, which is empty when nothing matches; a null identifier matches
            // items whose Var, Mark or Name is null.
            var items = new List<QdAnalzeItem>();
            foreach (var item in _dictionary.Values)
            {
                if (item != null && (item.Var == identifier || item.Mark == identifier || item.Name == identifier))
                    items.Add(item);
            }
            return items;
        }
    }
}
