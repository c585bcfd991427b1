using RaldaZa.QD2013.Model.XsItemExp;
using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Undo record for an element deleted (Element.BeforeDelete: taken out of its list). Undoing it puts
    /// the element back; the record it yields for redo takes it out again.
    /// </summary>
    [Serializable]

    public class ElementDeleteMemento : ElementMemento
    {
        int _index;
        IElementList _list;
        System.Collections.Generic.List<Element> _marked = new System.Collections.Generic.List<Element>();

        public ElementDeleteMemento(int index,Element element):base(element)
        {
            _index = index;
            IElement elm = element as IElement;
            if (elm!=null && element.Owner is IElementOwner)
            {
                _list = ((IElementOwner)element.Owner).Children as IElementList;
            }
        }

        /// <summary>
        /// This constructor takes the owner itself as the list, while the index constructor uses
        /// the owner's Children. If the owner is not an IElementList, the list stays null and undo
        /// only reports the add record.
        /// </summary>
        public ElementDeleteMemento(Element element) : base(element)
        {
            _list = element.Owner as IElementList;
            if (_list != null)
            {
                _index = _list.IndexOf(element);
            }
            // Those Element.BeforeDelete marks deleted (the element and its children) that are not marked yet.
            element.ForEachElements<Element>(p => { if (!p.Deleted) _marked.Add(p); }, true, false);
        }

        /// <summary>
        /// The record of the same deletion: it takes the element out again (redo) or puts it back (undo).
        /// </summary>
        private ElementDeleteMemento(ElementDeleteMemento other) : base(other._target)
        {
            _list = other._list;
            _index = other._index;
            _marked = other._marked;
        }
        protected override void Dispose(bool disposing)
        {
            _list = null;
            base.Dispose(disposing);
        }
        public override void Store(Element element)
        {
            ;
        }

        /// <summary>
        /// The element Element.BeforeDelete took out of its list goes back to its place, it and its children
        /// no longer marked deleted; one back in its list (a redo) is taken out again.
        /// </summary>
        public override void UndoIt()
        {
            IMemento em = new ElementAddMemento(_target);
            if (_list != null && _list.Contains(_target))
            {
                _target.BeforeDelete();
            }
            else if (_list != null)
            {
                _list.Insert(Math.Min(_index, _list.Count), _target);
                _target.Removed = false;
                _marked.ForEach(p => p.Deleted = false);
            }
            OnUndoed(em);

        }
        public override IMemento GenMemento()
        {
            return new ElementDeleteMemento(this);
        }
        public override void FocusToElement(Action<object> focusAction)
        {
            XmItem xm = XsElementFunc.FindOwner<XmItem>(_target);
            if (xm != null)
            {
                xm.FocusToElement(focusAction);
            }
        }

        public override MementoKind GetKind()
        {
            return MementoKind.DeleteChange;
        }
    }
}
