using RaldaZa.QD2013.Model.XsItemExp;
using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Undo record for an element that was added. Undoing it yields a delete record, which is
    /// passed on so the step can be redone.
    /// </summary>
    [Serializable]

    public class ElementAddMemento : ElementMemento
    {

        int elementPos;
        public int ElementPos {
            get {
                return elementPos;
            }
            set {
                elementPos = value;
            }
        }
        object _owner;

        public ElementAddMemento(int index,Element element):base(element)
        {
            elementPos = index;
        }

        /// <summary>
        /// Remembers the owner and the element's current position. If the owner is not an
        /// IElementOwner, the position stays 0.
        /// </summary>
        public ElementAddMemento(Element element):base(element)
        {
            _owner = element.Owner;
            IElementOwner elementOwner = element.Owner as IElementOwner;
            if (elementOwner!=null)
            {
                elementPos = elementOwner.Children.IndexOf(element);
            }
        }
        protected override void Dispose(bool disposing)
        {
            _owner = null;
            base.Dispose(disposing);
        }
        public override void Store(Element element)
        {
            
        }
        public override void UndoIt()
        {
            IMemento em = new ElementDeleteMemento(_target);
            if (_target.Owner is IElementOwner)
            {
                IElementOwner eo = (IElementOwner)_target.Owner;
                // Only an element of an ElementList of children is taken out (Element.BeforeDelete, as a
                // deleted one is). Other child list types are left untouched.
                if (eo.Children is IElementList)
                {
                    _target.BeforeDelete();
                }
            }
            // The delete record is reported even when nothing was taken out.
            OnUndoed(em);

        }

        /// <summary>
        /// Taken before the undo, while the element is in its list: redo puts it back at its place.
        /// </summary>
        public override IMemento GenMemento()
        {
            return new ElementDeleteMemento(_target);
        }
        public override void FocusToElement(Action<object> focusAction)
        {
            XmItem xm = XsElementFunc.FindOwner<XmItem>(_target);
            if (xm!=null)
            {
                xm.FocusToElement(focusAction);
            }
        }
        public override MementoKind GetKind()
        {
            return MementoKind.AddChange;
        }
    }
}
