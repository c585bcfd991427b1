using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    public interface IMemento : IDisposable
    {
        IMemento Undo();
        void FocusToElement(Action<object> focusAction);
        IElement GetElement { get; }
        void UndoIt();
        MementoKind GetKind();
    }

    public interface IMementoMonitor
    {
        /// <summary>
        /// Takes a factory, so the memento is only built when the monitor invokes it.
        /// </summary>
        void Notify(Func<IMemento> func);
        /// <summary>
        /// Overload for steps that produce several mementos at once.
        /// </summary>
        void Notify(Func<IEnumerable<IMemento>> func);
        void UnDoLast();
        void UnDoList();
        IEnumerable<IMemento> Mementoes { get; }
    }

    [Serializable]
    public enum MementoKind
    {
        None,
        Add,
        Delete,
        ChangedPostion,
        ChangedPropValue,
        Stream,
        Group,
    }
}
