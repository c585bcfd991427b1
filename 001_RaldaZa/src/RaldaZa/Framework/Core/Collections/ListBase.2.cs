/*
 * List wrapper that implements the generic and non-generic list interfaces by forwarding to the
 * inner _list. Count and the indexer read and write _list directly, so a bad index throws whatever
 * _list throws.
 */
namespace RaldaZa.Framework.Core.Collections
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Reflection.Emit;
    using System.Xml.Serialization;

    public partial class ListBase<T> : IList<T>, ICollection<T>, IEnumerable<T>, IEnumerable, IList, ICollection
    {
        private IList<T> _list;

        public virtual Int32 Count
        {
            get =>
                this._list.Count;
        }

        /// <summary>
        /// Reports the inner list's IsReadOnly value.
        /// </summary>
        public virtual Boolean IsFixedSize
        {
            get =>
                this._list.IsReadOnly;
        }

        public virtual T this[Int32 index]
        {
            get =>
                this._list[index];
            set
            {
                this._list[index] = value;
            }
        }
    }
}
