using RaldaZa.QD2013.Model.XsItemExp;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Undo record of some property values of one element (made by ElementPropsMementoBuilder):
    /// it holds the old values by property name and puts them back on undo.
    /// </summary>
    [Serializable]
    public class ElementValueMemento<T> : ElementMemento where T : Element
    {
        Dictionary<string, object> _propValues;

        public ElementValueMemento(T element, Dictionary<string, object> propValues) : base(element)
        {
            _propValues = propValues;
        }

        public override void UndoIt()
        {
            // The redo record holds the values as they are before the old ones are put back.
            IMemento mem = GenMemento();
            XsElementFunc.SetProperties(_target, _propValues);
            OnUndoed(mem);
        }

        public override IMemento GenMemento()
        {
            return new ElementValueMemento<T>((T)_target, _propValues.Keys.ToDictionary(key => key, key => _target.GetPropertyValue(key)));
        }

        public override void FocusToElement(Action<object> focusAction)
        {
            XmItem xm = XsElementFunc.FindOwner<XmItem>(_target);
            if (xm != null)
            {
                xm.FocusToElement(focusAction);
            }
        }

        protected override void Dispose(bool disposing)
        {
            _propValues = null;
            base.Dispose(disposing);
        }

        public override MementoKind GetKind()
        {
            return MementoKind.PropChange;
        }
    }
}
