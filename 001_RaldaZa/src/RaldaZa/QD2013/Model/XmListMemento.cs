using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Undo record of a catalog's item list (XmList.CreateMemento): the items as they stood, in their
    /// order; UndoIt puts the list back so, and the record it reports puts the list as it was before
    /// the undo.
    /// </summary>
    [Serializable]
    public class XmListMemento : ElementMemento
    {
        private readonly XmList _list;
        private readonly List<XmItem> _items;

        public XmListMemento(XmList list)
            : base(list.GetOwner() as Element)
        {
            _list = list;
            _items = list.ToList();
        }

        public override void Store(Element element)
        {
        }

        public override void UndoIt()
        {
            _list.Clear();
            foreach (XmItem item in _items)
                _list.Add(item);
        }

        public override IMemento GenMemento()
        {
            return new XmListMemento(_list);
        }

        public override void FocusToElement(Action<object> focusAction)
        {
        }

        public override MementoKind GetKind()
        {
            return MementoKind.ChangedPropValue;
        }

        protected override void Dispose(bool disposing)
        {
        }
    }
}
