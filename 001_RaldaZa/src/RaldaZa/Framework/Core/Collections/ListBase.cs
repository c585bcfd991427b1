/*
 * Delegates every list operation to a replaceable inner IList<T>, so subclasses can override
 * members or swap the backing store. The virtual generic members act on InnerList directly. The
 * non-generic add, insert, remove, lookup and indexer members first type-check the incoming object
 * with IsCompatibleType, then route through the virtual generic members. An override of Add,
 * Insert, Remove or the indexer therefore also governs non-generic callers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace RaldaZa.Framework.Core.Collections
{
    /// <summary>List，封装成为继承自ILIst的类，让List可以被继承重载，而List是一个密封类（sealed）</summary>
    public class ListBase<T> : IList<T>, IList
      
    {
        /// <summary>
        /// The backing store is a List&lt;T&gt; until a subclass assigns another one through
        /// InnerList.
        /// </summary>
        private IList<T> _list;

        public ListBase()
        {
            _list = new List<T>();
        }
      
        /// <summary>
        /// Every member reads the store through this property, so a subclass that overrides it
        /// redirects all operations.
        /// </summary>
        protected virtual IList<T> InnerList
        {
            get
            {
                return _list;
            }
            set
            {
                _list = value;
            }
        }
        public virtual int Count
        {
            get
            {
                return InnerList.Count;
            }
        }
        public virtual bool IsFixedSize
        {
            get
            {
                // IList<T> has no IsFixedSize, so an inner list that is not also a non-generic
                // IList is reported as not fixed-size.
                IList list = InnerList as IList;
                return list != null && list.IsFixedSize;
            }
        }
        public virtual bool IsReadOnly
        {
            get
            {
                return InnerList.IsReadOnly;
            }
        }
        public virtual T this[int index]
        {
            get
            {
                return InnerList[index];
            }
            set
            {
                InnerList[index] = value;
            }
        }

        public virtual void Add(T value)
        {
            InnerList.Add(value);
        }
        public virtual void Clear()
        {
            InnerList.Clear();
        }
        public virtual bool Contains(T value)
        {
            return InnerList.Contains(value);
        }
        public virtual void CopyTo(T[] array, int index)
        {
            InnerList.CopyTo(array, index);
        }
       
        /// <summary>
        /// The iterator runs lazily and reads InnerList only when enumeration starts.
        /// </summary>
        public virtual IEnumerator<T> GetEnumerator()
        {
            foreach (T item in InnerList)
            {
                yield return item;
            }
        }
      
        public virtual int IndexOf(T value)
        {
            return InnerList.IndexOf(value);
        }
        public virtual void Insert(int index, T value)
        {
            InnerList.Insert(index, value);
        }
        private static bool IsCompatibleType(object value)
        {
            // Accepts instances of T, and accepts null only when T is a reference or nullable
            // type. With T = int, for example, both null and a boxed long fail.
            return value is T || (value == null && default(T) == null);
        }
        public virtual bool Remove(T value)
        {
            return InnerList.Remove(value);
        }
        public virtual void RemoveAt(int index)
        {
            InnerList.RemoveAt(index);
        }
      
        /// <summary>
        /// Copies item by item with Array.SetValue from index onward, so an object[] target works
        /// as well as a T[]. SetValue checks bounds and element type for each element.
        /// </summary>
        void ICollection.CopyTo(Array array, int index)
        {
            foreach (T item in InnerList)
            {
                array.SetValue(item, index++);
            }
        }
        bool ICollection.IsSynchronized
        {
            get
            {
                return false;
            }
        }
        object ICollection.SyncRoot
        {
            get
            {
                // The list itself serves as the lock object for callers that synchronize on
                // SyncRoot.
                return this;
            }
        }
      
        IEnumerator<T> IEnumerable<T>.GetEnumerator()
        {
            return GetEnumerator();
        }
     
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
       
        int IList.Add(object value)
        {
            if (!IsCompatibleType(value))
            {
                throw new ArgumentException("value");
            }
            Add((T)value);
            // Assumes Add appended at the end, so adding to a 3-item list returns 3.
            return Count - 1;
        }
       
        void IList.Clear()
        {
            Clear();
        }
     
        bool IList.Contains(object value)
        {
            // An incompatible value cannot be in the list, so it reports false instead of failing
            // on the cast.
            return IsCompatibleType(value) && Contains((T)value);
        }
      
        int IList.IndexOf(object value)
        {
            if (!IsCompatibleType(value))
            {
                return -1;
            }
            return IndexOf((T)value);
        }
    
        void IList.Insert(int index, object value)
        {
            if (!IsCompatibleType(value))
            {
                throw new ArgumentException("value");
            }
            Insert(index, (T)value);
        }
       
        void IList.Remove(object value)
        {
            // Incompatible values are silently ignored, since they cannot be present.
            if (IsCompatibleType(value))
            {
                Remove((T)value);
            }
        }
     
        object IList.this[int index]
        {
            get
            {
                return this[index];
            }
            set
            {
                if (!IsCompatibleType(value))
                {
                    throw new ArgumentException("value");
                }
                this[index] = (T)value;
            }
        }
    }
}
