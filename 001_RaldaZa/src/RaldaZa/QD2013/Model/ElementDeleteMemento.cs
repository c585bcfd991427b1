using RaldaZa.QD2013.Model.XsItemExp;
using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Undo record for a deleted element. Undoing it yields an add record for redo.
    /// </summary>
    [Serializable]

    public class ElementDeleteMemento : ElementMemento
    {
        int _index;
        IElementList _list;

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

        public override void UndoIt()
        {
            IMemento em = new ElementAddMemento(_target);
            if (_list != null)
            {
                _list.MaskChanged(_index);
            }
            OnUndoed(em);

        }
        public override IMemento GenMemento()
        {
            return new ElementDeleteMemento(_target);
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
