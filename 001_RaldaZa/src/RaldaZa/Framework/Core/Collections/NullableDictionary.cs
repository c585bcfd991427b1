/*
 * A dictionary whose indexer getter returns default(TValue) for a missing key instead of throwing.
 * Setting still adds or overwrites.
 */
using System.Collections.Generic;

namespace RaldaZa.Framework.Core.Collections
{
    /// <summary>
    /// 可以自动返回null的字典类。当Key不存在时会返回null
    /// </summary>
    public class NullableDictionary<TKey, TValue> :  Dictionary<TKey,TValue>
    {
        public NullableDictionary()
            : base()
        { }
        public NullableDictionary(IEqualityComparer<TKey> comparer)
            : base( comparer)
        { }
        public NullableDictionary(IDictionary<TKey, TValue> dic,IEqualityComparer<TKey> comparer)
            : base(dic, comparer)
        { }
        /// <summary>
        /// Because this is declared with new, the non-throwing lookup applies only through a
        /// NullableDictionary reference. Through Dictionary or IDictionary, the base indexer still
        /// throws, and a null key throws from TryGetValue.
        /// </summary>
        public new TValue this[TKey item]
        {
            get
            {
                TValue value;
                if (base.TryGetValue(item, out value) == false)
                {
                    value = default(TValue);
                }
                return value;
            }
            set
            {
                base[item] = value;
            }
        }
    }
}
