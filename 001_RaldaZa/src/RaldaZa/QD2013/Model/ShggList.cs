/*
 * A measure group that is itself an item in its measure list and also acts as a list of its own
 * children. Every IElementList, IQList, IList and ICollection member is implemented explicitly and
 * forwards to the XmItems child list. That list is created on first use with this group as its
 * owner. Parent reads and sets the owning list through OwnerAsList and SetOwner instead of the
 * base Parent.
 */
using System;
using System.Collections;
using RaldaZa.Framework.Core;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 措施项中的一组（分项工程新加的一组措施，Fxgc.GetChildElementList(true)）：本身是措施表中的一项，
    /// 作为元素列表时就是它的子项表（XmItems，第一次用时建）；Parent 为它所在的措施表
    /// </summary>
    [Serializable]
    public class ShggList : XmItem, IElementList
    {
        /// <summary>
        /// Every forwarding member goes through this getter, never straight to XmItems. Reading the
        /// count of an empty group or enumerating it therefore creates the child list.
        /// </summary>
        private IElementList Items
        {
            get
            {
                if (XmItems == null)
                    XmItems = new XmList(this);
                return XmItems;
            }
        }

        /// <summary>
        /// 所在的措施表
        /// </summary>
        public new XmList Parent
        {
            // Hides the base Parent with the narrower XmList type; an owner of any other type
            // reads as null.
            get { return OwnerAsList() as XmList; }
            set { SetOwner(value); }
        }

        Element IElementList.AddItem() { return Items.AddItem(); }
        TChild IElementList.AddItem<TChild>() { return Items.AddItem<TChild>(); }
        Element IElementList.this[int index] { get { return Items[index]; } set { Items[index] = value; } }
        Element IElementList.FindElement(Func<Element, bool> func) { return Items.FindElement(func); }
        EnumerableType IElementList.GetEnumerableType() { return Items.GetEnumerableType(); }
        Element IElementList.InsertItem(Element newitem, int idx, bool insertBefore) { return Items.InsertItem(newitem, idx, insertBefore); }
        void IElementList.ForEachElements<TElement>(Action<TElement> func, bool isRecursion) { Items.ForEachElements(func, isRecursion); }
        void IElementList.MaskChanged(int index) { Items.MaskChanged(index); }

        /// <summary>
        /// The casts select the IQList and IList members of the child list, whose indexers and
        /// Remove take different types from those of IElementList.
        /// </summary>
        QObject IQList.this[int index] { get { return ((IQList)Items)[index]; } set { ((IQList)Items)[index] = value; } }
        Type IQList.GetItemType() { return Items.GetItemType(); }
        object IQList.GetOwner() { return Items.GetOwner(); }
        /// <summary>
        /// This sets the owner of the child list, not of this group; Parent is what moves the group
        /// itself.
        /// </summary>
        void IQList.SetOwner(object owner) { Items.SetOwner(owner); }
        bool IQList.Exchange(int idx1, int idx2) { return Items.Exchange(idx1, idx2); }
        int IQList.GetMaxIdent(string propname) { return Items.GetMaxIdent(propname); }
        int IQList.Remove(IIdentProvider item) { return ((IQList)Items).Remove(item); }

        object IList.this[int index] { get { return ((IList)Items)[index]; } set { ((IList)Items)[index] = value; } }
        int IList.Add(object value) { return ((IList)Items).Add(value); }
        bool IList.Contains(object value) { return ((IList)Items).Contains(value); }
        void IList.Clear() { ((IList)Items).Clear(); }
        int IList.IndexOf(object value) { return ((IList)Items).IndexOf(value); }
        void IList.Insert(int index, object value) { ((IList)Items).Insert(index, value); }
        void IList.Remove(object value) { ((IList)Items).Remove(value); }
        void IList.RemoveAt(int index) { ((IList)Items).RemoveAt(index); }
        bool IList.IsFixedSize { get { return ((IList)Items).IsFixedSize; } }
        bool IList.IsReadOnly { get { return ((IList)Items).IsReadOnly; } }
        void ICollection.CopyTo(Array array, int index) { ((ICollection)Items).CopyTo(array, index); }
        int ICollection.Count { get { return ((ICollection)Items).Count; } }
        object ICollection.SyncRoot { get { return ((ICollection)Items).SyncRoot; } }
        bool ICollection.IsSynchronized { get { return ((ICollection)Items).IsSynchronized; } }
        /// <summary>
        /// Enumerating the group yields its child items, not the group itself.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator() { return ((IEnumerable)Items).GetEnumerator(); }
    }
}
