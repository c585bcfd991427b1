/*
 * Keeps a typed list of model elements that belongs to an owner object, reached through the base
 * list's GetOwner and exposed as LogicObj. Most operations start from that owner: GetDocument
 * finds the document through it, NewItem asks that document to create an item and parents it to
 * the owner, and the InsertItem overloads narrow an index or anchor down to one final overload
 * that places the item. Lookups match on Ident or Name. ForEachElements, and GetDictionary which
 * is built on it, walk the element tree in the order chosen by GetEnumerableType. The list also
 * holds a lazily created text-attribute dictionary and the LockModel flag.
 */
using RaldaZa.Framework.Core;

using RaldaZa.QD2013.Model.ModelInterface;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Each item is an Element, and the list itself serves as the IElementOwner whose Children the
    /// elements sit in.
    /// </summary>
    [Serializable]
    public class ElementList<T> : QList<T>, IElementList, IElementOwner where T : Element, new()
    {
        public EnumerableType EType;

        /// <summary>
        /// Stays null until the first AttributeValue setter call, so a list that never stores an
        /// attribute allocates no dictionary.
        /// </summary>
        private Dictionary<string, string> _attributes;

        /// <summary>
        /// The text attribute of the list stored under name; null when none was stored.
        /// </summary>
        protected string AttributeValue(string name)
        {
            string value;
            // A list with no dictionary yet returns null, just as it does for a name that was
            // never stored.
            return this._attributes != null && this._attributes.TryGetValue(name, out value) ? value : null;
        }

        /// <summary>
        /// Stores value as the list's text attribute name, replacing what was there.
        /// </summary>
        protected void AttributeValue(string name, string value)
        {
            if (this._attributes == null)
            {
                this._attributes = new Dictionary<string, string>();
            }
            // The indexer adds a missing name or overwrites an existing one, so storing the same
            // name twice keeps only the last value.
            this._attributes[name] = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ElementList() : base()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ElementList(object owner) : base(owner)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual EnumerableType GetEnumerableType()
        {
            // The base list reports Element, which no branch of ForEachElements accepts, so both
            // ForEachElements overloads and GetDictionary throw unless a derived list overrides
            // this.
            return EnumerableType.Element;
        }

        Element IElementList.this[int index]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Gives the non-generic interface access to the typed items.
                return this[index] as Element;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The as cast turns an Element that is not a T into null, and that null is what
                // gets stored at index.
                this[index] = (value as T);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Document GetDocument()
        {
            // The owner itself when it is the project (an IDocument); an owner below it (a unit, an
            // item) gives the project it belongs to; null for a list of no element.
            IDocument idocument = this.LogicObj as IDocument;
            bool flag = idocument == null;
            Document result;
            if (flag)
            {
                Element owner = this.LogicObj as Element;
                result = owner == null ? null : owner.Document;
            }
            else
            {
                result = idocument.Document;
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IDocument GetIDocument()
        {
            // This is simply LogicObj viewed as an IDocument. Unlike GetDocument, it does not step
            // up from an element owner to that owner's document.
            IDocument idocument = this.LogicObj as IDocument;
            bool flag = idocument == null;
            IDocument result;
            if (flag)
            {
                result = null;
            }
            else
            {
                result = idocument;
            }
            return result;
        }

        /// <summary>
        /// The object this list belongs to, when it is one that owns element lists.
        /// </summary>
        public ILogicObject LogicObj
        {
            // Null when there is no owner or when the owner does not implement ILogicObject. Every
            // caller that builds or places items depends on this value.
            get { return this.GetOwner() as ILogicObject; }
        }

        /// <summary>
        /// Finds the item of this list with the same Ident as item; false, with value null, when
        /// there is none.
        /// </summary>
        public bool TryGetValue(T item, out T value)
        {
            // Matching is by Ident only, so two distinct objects with the same Ident count as the
            // same item. A null item yields false without any search.
            value = item == null ? null : this.GetByIdent(item.Ident);
            return value != null;
        }

        /// <summary>
        /// The items of this list that are TElement, in list order.
        /// </summary>
        public IEnumerable<TElement> Iterate<TElement>() where TElement : class
        {
            foreach (T item in this)
            {
                TElement element = item as TElement;
                if (element != null)
                {
                    // Items that are not TElement are skipped and do not stop the iteration.
                    yield return element;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public T GetByIdent(long ident)
        {
            // Returns the first item whose Ident matches, or null when none does.
            return this.Find((T p) => p.Ident == ident);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Element FindElement(Func<Element, bool> func)
        {
            // Depth-first search: each element is tested before its children. The first match at
            // any depth ends the search, so an element matched inside an earlier subtree wins over
            // a later sibling.
            bool flag = func != null;
            if (flag)
            {
                foreach (Element element in this.Iterate<Element>())
                {
                    bool flag2 = func(element);
                    if (flag2)
                    {
                        return element;
                    }
                    bool flag3 = element.Childs != null;
                    if (flag3)
                    {
                        // The child search goes through the static Element.FindElement, so nested
                        // levels are searched by that method.
                        Element found = Element.FindElement(element.Childs, func);
                        if (found != null)
                        {
                            return found;
                        }
                    }
                }
                return null;
            }
            // With a null func the result is null in every case.
            foreach (Element element2 in this.Iterate<Element>())
            {
                Element.FindElement(element2.Childs, func);
            }
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Exist(string name)
        {
            // Uses ordinal, case-sensitive equality, so "Pipe" does not match "pipe". FindOrCreate
            // offers an ignoreCase option for that.
            return this.Find((T p) => p.Name == name) != null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TChild AddItem<TChild>() where TChild : Element
        {
            // LogicObj must not be null here, or reading IsRichMany throws. On the rich-many path
            // the item comes from NewItem, and this method does not place it into the list.
            bool isrichmany = this.LogicObj.IsRichMany;
            TChild result;
            if (isrichmany)
            {
                TChild tchild = (TChild)((object)this.NewItem());
                // Parent is the owner only when that owner is itself a T; otherwise it is set to
                // null.
                tchild.Parent = (this.LogicObj as T);
                result = tchild;
            }
            else
            {
                // Otherwise creation is handed to the document with this list as the target.
                result = Document.NewItem<TChild>(this);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Element AddItem()
        {
            bool isrichmany = this.LogicObj.IsRichMany;
            Element result;
            if (isrichmany)
            {
                // Follows the same two paths as AddItem<TChild>, typed as this list's T.
                T t = this.NewItem();
                t.Parent = (this.LogicObj as T);
                result = t;
            }
            else
            {
                result = Document.NewItem<T>(this);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public T NewItem()
        {
            // GetDocument must yield a document, or the CreateT call fails. The item is created
            // and parented here but is not inserted into the list.
            T t = this.GetDocument().CreateT<T>();
            t.Parent = (this.LogicObj as T);
            return t;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public T InsertItem(int idx)
        {
            return this.InsertItem(idx, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public T InsertItem(int idx, bool insertBefore)
        {
            // An index outside 0..Count-1 gives a null reference, and the final overload then
            // anchors on the first item. For example, idx 5 on a three-item list places the new
            // item next to item 0.
            T t = (idx >= 0 && idx < base.Count) ? this[idx] : default(T);
            // Here the reference item goes on as the item argument, and a new item is created and
            // inserted beside it.
            return this.InsertItem(t, insertBefore);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public T InsertItem(T newitem, int idx)
        {
            return this.InsertItem(newitem, idx, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public T InsertItem(T newitem, int idx, bool insertBefore)
        {
            // Same index handling as above, but the caller provides the item to insert.
            T curitem = (idx >= 0 && idx < base.Count) ? this[idx] : default(T);
            return this.InsertItem(newitem, curitem, insertBefore);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Element InsertItem(Element newitem, int idx, bool insertBefore)
        {
            // A non-T element becomes null through the cast. A null newitem takes the NewItem path
            // of the final overload.
            return this.InsertItem(newitem as T, idx, insertBefore);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public T InsertItem(T item, bool insertBefore)
        {
            // A new item is created and inserted next to item.
            return this.InsertItem(this.NewItem(), item, insertBefore);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public T InsertItem(T newitem, T curitem, bool insertBefore)
        {
            // When newitem is null, a freshly created item is returned and this path does not
            // insert it.
            bool flag = newitem == null;
            T result;
            if (flag)
            {
                result = this.NewItem();
            }
            else
            {
                // On an empty list the given newitem becomes the first item.
                bool flag2 = base.Count == 0;
                if (flag2)
                {
                    base.Insert(0, newitem);
                    result = newitem;
                }
                else
                {
                    // The anchor is resolved through the owner when it is an ElementList<T>.
                    // Otherwise curitem itself is the anchor. Its position is still taken from this list.
                    ElementList<T> elementList = this.LogicObj as ElementList<T>;
                    T t = default(T);
                    bool flag3 = curitem == null;
                    if (flag3)
                    {
                        // Without an anchor, the first item is used. insertBefore puts the new
                        // item at index 0; otherwise it goes at index 1.
                        t = this[0];
                    }
                    else
                    {
                        t = curitem;
                        bool flag4 = elementList != null;
                        if (flag4)
                        {
                            // When the owner is an ElementList<T>, the anchor becomes the owner's
                            // item with the same Ident, or null if it has none.
                            elementList.TryGetValue(curitem, out t);
                        }
                    }
                    int idx;
                    bool flag5 = insertBefore;
                    if (flag5)
                    {
                        idx = base.IndexOf(t);
                    }
                    else
                    {
                        // Example: for list [A, B, C] with anchor B and insertBefore false,
                        // IndexOf gives 1 and idx becomes 2, giving [A, B, new, C]. If the anchor
                        // is not in this list, IndexOf gives -1 and the after case inserts at 0.
                        idx = base.IndexOf(t) + 1;
                    }
                    base.Insert(idx, newitem);
                    result = newitem;
                }
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public T Add()
        {
            return default(T);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public T Add(string name)
        {
            // Finds by exact name, or creates an item carrying that name. The created item is not
            // added to the list.
            return this.FindOrCreate(name, false, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public T FindOrCreate(string name, bool ignoreCase = false, bool isCreate = true)
        {
            // A null or empty name yields null without searching or creating anything.
            bool flag = string.IsNullOrEmpty(name);
            T result;
            if (flag)
            {
                result = default(T);
            }
            else
            {
                // Names compare ordinally, ignoring case when ignoreCase is set.
                T t = this.Find((T p) => string.Equals(p.Name, name, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal));
                // When several items share the name, the first one wins.
                bool flag2 = t != null;
                if (flag2)
                {
                    result = t;
                }
                else
                {
                    bool flag3 = !isCreate;
                    if (flag3)
                    {
                        result = default(T);
                    }
                    else
                    {
                        // This goes through NewItem, so it carries the same document and owner
                        // requirements, and the new item is returned without being inserted.
                        T t2 = this.NewItem();
                        t2.Name = name;
                        result = t2;
                    }
                }
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void OfClass(IList list)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WidthTraversal<TElement>(Action<TElement> func, bool isRecursion) where TElement : Element
        {
            // Only a list whose T is exactly Element is walked. Any narrower T throws here.
            bool flag = typeof(T) != typeof(IElementList) && typeof(T) != typeof(Element);
            if (flag)
            {
                throw new Exception("当前类型不支持对象遍历[ForEachElements[p is  List<Element>],当前类型：" + typeof(T).Name + "]。请使用ForEachElement()方法。=========");
            }
            Action<IElementList> action = null;
            // The delegate is first set to null and then assigned so that its body can call itself
            // through the captured variable.
            action = delegate(IElementList list)
            {
                // Children are visited before their parents. Every child list at this level is
                // fully walked before func sees this level's elements. For [A(a1, a2), B], func
                // sees a1, a2, A, B.
                foreach (Element element in list)
                {
                    Action<IElementList> action2 = action;
                    if (action2 != null && element.Childs != null)
                    {
                        // Each element's child list is walked when it has one.
                        action2(element.Childs);
                    }
                }
                foreach (Element element2 in list)
                {
                    // Elements that are not TElement are still descended into, but func is not
                    // called for them.
                    TElement obj = element2 as TElement;
                    if (obj != null)
                    {
                        Action<TElement> func2 = func;
                        if (func2 != null)
                        {
                            func2(obj);
                        }
                    }
                }
            };
            action(this as IElementList);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeptTraversal<TElement>(Action<TElement> func, bool isRecursion) where TElement : Element
        {
            // Same type guard as WidthTraversal.
            bool flag = typeof(T) != typeof(IElementList) && typeof(T) != typeof(Element);
            if (flag)
            {
                throw new Exception("当前类型不支持对象遍历[ForEachElements[p is List<Element>],当前类型：" + typeof(T).Name + "]。请使用ForEachElement()方法。========");
            }
            Action<IElementList> action2 = null;
            action2 = delegate(IElementList list)
            {
                // Pre-order: each element is handed to func before its children. For [A(a1, a2),
                // B], func sees A, a1, a2, B.
                foreach (Element element in list)
                {
                    TElement obj = element as TElement;
                    if (obj != null)
                    {
                        Action<TElement> func2 = func;
                        if (func2 != null)
                        {
                            func2(obj);
                        }
                    }
                    Action<IElementList> action = action2;
                    if (action != null && element.Childs != null)
                    {
                        action(element.Childs);
                    }
                }
            };
            action2(this as IElementList);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Adds the items at the end, in their order; a null sequence adds nothing. The list gathers them: they
        /// stay in the lists that hold them (their owner and kind are not the gathering list's).
        /// </summary>
        public void AddRange(IEnumerable<T> items)
        {
            // Returning early means a null items argument adds nothing, not that the call throws.
            if (items == null)
            {
                return;
            }
            // ToList copies the sequence first, so passing an enumeration over this same list does
            // not change the list while it is being enumerated.
            foreach (T item in items.ToList())
            {
                ((IList)this).Add(item);
            }
        }

        /// <summary>
        /// An element's owner is the list that holds it (Element.Owner), so the list is the
        /// owner's children: the undo records find an element's position in it.
        /// </summary>
        IList IElementOwner.Children
        {
            // The list itself is returned, so positions read through Children are the list's own
            // indices.
            get { return this; }
        }

        /// <summary>
        /// Turns the deleted mark of the element at index over (see IElementList.MaskChanged);
        /// an index outside the list changes nothing.
        /// </summary>
        public void MaskChanged(int index)
        {
            if (index < 0 || index >= this.Count)
            {
                return;
            }
            Element element = this[index];
            if (element != null)
            {
                // The flag is inverted rather than set, so calling this twice on the same index
                // restores the original mark.
                element.Deleted = !element.Deleted;
            }
        }

        public void ForEachElements<TElement>(Action<TElement> func, bool isRecursion) where TElement : Element
        {
            // The enumerable type picks the walk. WidthTraversal and DeptTraversal go to the
            // methods of those names. OfList walks here. Any other value throws.
            EnumerableType enumerableType = this.GetEnumerableType();
            if (enumerableType != EnumerableType.WidthTraversal)
            {
                if (enumerableType != EnumerableType.DeptTraversal)
                {
                    if (enumerableType != EnumerableType.OfList)
                    {
                        throw new Exception("当前类型不支持对象遍历[ForEachElements]。=======================");
                    }
                    using (IEnumerator<Element> enumerator = this.Iterate<Element>().GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            Element element = enumerator.Current;
                            // In the OfList walk, children are visited before their parent when
                            // isRecursion is set. Each child list is walked by its own
                            // ForEachElements, so that list's enumerable type controls the walk
                            // from there down.
                            bool flag = isRecursion && element.Childs != null;
                            if (flag)
                            {
                                element.Childs.ForEachElements(func, true);
                            }
                            TElement telement = element as TElement;
                            bool flag2 = telement != null;
                            if (flag2)
                            {
                                // func is called without a null check here, so a null func throws
                                // on the first matching element.
                                func(telement);
                            }
                        }
                        return;
                    }
                }
                this.DeptTraversal<TElement>(func, isRecursion);
            }
            else
            {
                this.WidthTraversal<TElement>(func, isRecursion);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ForEachElements(Action<T> func, bool isRecursion)
        {
            // Same dispatch as the generic overload, but typed to T and without the exact-Element
            // type guard, so lists of narrower T can be walked.
            EnumerableType enumerableType = this.GetEnumerableType();
            if (enumerableType != EnumerableType.WidthTraversal)
            {
                if (enumerableType != EnumerableType.DeptTraversal)
                {
                    if (enumerableType != EnumerableType.OfList)
                    {
                        throw new Exception("当前类型不支持对象遍历[ForEachElements]。=================");
                    }
                    using (IEnumerator<Element> enumerator = this.Iterate<Element>().GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            Element element = enumerator.Current;
                            bool flag = isRecursion && element.Childs != null;
                            if (flag)
                            {
                                // Same as in the generic overload: the child list's own enumerable
                                // type takes over from this point.
                                element.Childs.ForEachElements(func, true);
                            }
                            T t = element as T;
                            bool flag2 = t != null;
                            if (flag2)
                            {
                                func(t);
                            }
                        }
                        return;
                    }
                }
                Action<IElementList> action = null;
                // The DeptTraversal case, written inline: each T is passed to func before its
                // children.
                action = delegate(IElementList list)
                {
                    foreach (Element element in list)
                    {
                        T t = element as T;
                        if (t != null)
                        {
                            func(t);
                        }
                        Action<IElementList> action2 = action;
                        if (action2 != null && element.Childs != null)
                        {
                            action2(element.Childs);
                        }
                    }
                };
                action(this as IElementList);
            }
            else
            {
                Action<IElementList> action2 = null;
                // The WidthTraversal case, written inline: all child lists at a level are walked
                // before that level's items reach func.
                action2 = delegate(IElementList list)
                {
                    foreach (Element element in list)
                    {
                        Action<IElementList> action3 = action2;
                        if (action3 != null && element.Childs != null)
                        {
                            action3(element.Childs);
                        }
                    }
                    foreach (Element element2 in list)
                    {
                        T t2 = element2 as T;
                        if (t2 != null)
                        {
                            func(t2);
                        }
                    }
                };
                action2(this as IElementList);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Dictionary<string, T> GetDictionary(Func<T, bool> canFunc, bool isDoChilds = true)
        {
            Dictionary<string, T> dict = new Dictionary<string, T>();
            // The elements collected are exactly those reached by ForEachElements, so the
            // enumerable-type rules and isDoChilds decide which levels are included.
            this.ForEachElements(delegate(T p)
            {
                bool flag = canFunc == null;
                if (flag)
                {
                    // The map is keyed by Name. Duplicate names overwrite earlier entries, so the
                    // element visited last wins. An element with a null Name makes the indexer
                    // throw.
                    dict[p.Name] = p;
                }
                else
                {
                    // canFunc filters the elements; a null canFunc admits every element that is
                    // visited.
                    bool flag2 = canFunc(p);
                    if (flag2)
                    {
                        dict[p.Name] = p;
                    }
                }
            }, isDoChilds);
            return dict;
        }

        /// <summary>
        /// Locked by 锁定控制价: the list stands as the control price fixed it.
        /// </summary>
        public bool LockModel { get; set; }
    }
}
