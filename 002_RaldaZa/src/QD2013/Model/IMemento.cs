/*
 * Undo record that exposes its IElement, offers Undo and UndoIt, takes an Action<object> focus
 * callback and is IDisposable.
 */
using System;


namespace RaldaZa.QD2013.Model
{
    public interface IMemento : IDisposable
    {
        IMemento Undo();

        void FocusToElement(Action<object> focusAction);

        IElement GetElement { get; }

        /// <summary>
        /// 撤销元素的更改
        /// </summary>
        void UndoIt();
    }
}
