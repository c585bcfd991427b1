using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// The record of an element's marks (ration-link mark, row mark); Restore puts them back.
    /// </summary>
    public class DataMemento : IMemento
    {
        private readonly Element _element;
        private readonly bool _grSymbol;
        private readonly bool _markFlag;

        public DataMemento(Element element)
        {
            _element = element;
            _grSymbol = element.IsGrSymbolMemento();
            _markFlag = element.IsMarkFlag;
        }

        public void Restore()
        {
            _element.SetGrSymbol(_grSymbol);
            _element.IsMarkFlag = _markFlag;
        }

        public IMemento Undo()
        {
            IMemento redo = new DataMemento(_element);
            Restore();
            return redo;
        }

        public void UndoIt()
        {
            Restore();
        }

        public void FocusToElement(Action<object> focusAction)
        {
            focusAction(_element);
        }

        public IElement GetElement
        {
            get { return _element; }
        }

        public MementoKind GetKind()
        {
            return MementoKind.PropChange;
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// The marks done on the rows.
    /// </summary>
    public enum RowSymbol
    {
        None = 0,
        /// <summary> 取消定额联查标识 </summary>
        Symbol_13 = 13,
    }
}
