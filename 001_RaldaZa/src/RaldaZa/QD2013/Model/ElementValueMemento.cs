using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// The record of one value of an element (a rate, a project property): UndoIt puts the recorded value back;
    /// Undo also gives the record of the value it replaced, for redo.
    /// </summary>
    public class ElementValueMemento : IMemento
    {
        private readonly Element _element;
        private readonly Func<object> _read;
        private readonly Action<object> _write;
        private readonly object _value;

        public ElementValueMemento(Element element, Func<object> read, Action<object> write)
        {
            _element = element;
            _read = read;
            _write = write;
            _value = read();
        }

        public IMemento Undo()
        {
            IMemento redo = new ElementValueMemento(_element, _read, _write);
            UndoIt();
            return redo;
        }

        public void UndoIt()
        {
            _write(_value);
        }

        public void FocusToElement(Action<object> focusAction)
        {
            if (focusAction != null) focusAction(_element);
        }

        public IElement GetElement
        {
            get { return _element as IElement; }
        }

        public MementoKind GetKind()
        {
            return MementoKind.OneProp;
        }

        public void Dispose()
        {
        }
    }
}
