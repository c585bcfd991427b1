/*
 * A singly linked list node whose search and removal walk the chain from the node they are called
 * on, comparing items with EqualityComparer<T>.Default.
 */
using System;
using System.Collections.Generic;

namespace RaldaZa.Framework.Core.Collections
{
    /// <summary>单向链表节点</summary>
    public class SingleListNode<T>
    {  
        public T Item
        {
          
            get;
            set;
        }
        /// <summary>下一个节点</summary>
        public SingleListNode<T> Next
        {
          
            get;
            set;
        }
        public SingleListNode()
        { }
        public SingleListNode(T item)
        {
            Item = item;
        }
        public SingleListNode(T item, SingleListNode<T> next)
        {
            Item = item;
            Next = next;
        }
    
        public bool Contain(T item)
        {
            EqualityComparer<T> comparer = EqualityComparer<T>.Default;
            // The walk starts at this node, so its own item counts, and a null item matches a null
            // argument.
            for (SingleListNode<T> node = this; node != null; node = node.Next)
            {
                if (comparer.Equals(node.Item, item))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>查找并删除内容为value的节点</summary>
        public bool Remove(T item)
        {
            // Only successors are tested, so the node this is called on is never removed. For a
            // chain A→B→C, A.Remove(B's item) links A to C and returns true. A.Remove(A's item)
            // returns false unless a later node holds an equal item. Only the first match is
            // unlinked.
            EqualityComparer<T> comparer = EqualityComparer<T>.Default;
            SingleListNode<T> node = this;
            while (node.Next != null)
            {
                if (comparer.Equals(node.Next.Item, item))
                {
                    node.Next = node.Next.Next;
                    return true;
                }
                node = node.Next;
            }
            return false;
        }
        public override string ToString()
        {
            // A null item prints as an empty string.
            return Item == null ? "" : Item.ToString();
        }
    }
}
