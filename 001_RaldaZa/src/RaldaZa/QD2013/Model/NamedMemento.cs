using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// An undo record with the name and kind of the step that made it, and the key of the error a mend cleared (errInfo).
    /// </summary>
    public class NamedMemento : IMemento
    {
        private readonly IMemento _memento;

        public NamedMemento(IMemento memento, string name, string kind)
        {
            this._memento = memento;
            this.Name = name;
            this.Kind = kind;
        }

        public string Name { get; private set; }

        public string Kind { get; private set; }

        public string errInfo;

        public IMemento Undo()
        {
            return _memento == null ? null : _memento.Undo();
        }

        public void FocusToElement(Action<object> focusAction)
        {
            if (_memento != null)
                _memento.FocusToElement(focusAction);
        }

        public IElement GetElement
        {
            get { return _memento == null ? null : _memento.GetElement; }
        }

        public void UndoIt()
        {
            if (_memento != null)
                _memento.UndoIt();
        }

        public MementoKind GetKind()
        {
            return _memento == null ? MementoKind.ChangedPropValue : _memento.GetKind();
        }

        public void Dispose()
        {
            if (_memento != null)
                _memento.Dispose();
        }
    }
}
