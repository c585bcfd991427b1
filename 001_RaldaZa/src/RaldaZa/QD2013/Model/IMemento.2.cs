/*
 * Disposable undo record: Undo returns an IMemento, while UndoIt returns nothing; in
 * ElementPostionMemento, UndoIt passes its redo record to OnUndoed.
 */
using System;

namespace RaldaZa.QD2013.Model
{
    public interface IMemento : IDisposable
    {
        IMemento Undo();
        void FocusToElement(Action<object> focusAction);
        IElement GetElement { get; }
        void UndoIt();
    }
}
