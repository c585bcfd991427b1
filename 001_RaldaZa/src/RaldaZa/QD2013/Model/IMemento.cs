/*
 * Undo records and their monitor. A memento undoes its change, can focus the element it touched
 * and reports its kind. The monitor receives mementos through callbacks and undoes the last one or
 * the whole list.
 */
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
        /// Both overloads take a callback that yields the mementos; the second yields several at
        /// once.
        /// </summary>
        void Notify(Func<IMemento> func);
        void Notify(Func<IEnumerable<IMemento>> func);
        void UnDoLast();
        void UnDoList();
        IEnumerable<IMemento> Mementoes { get; }
    }

    /// <summary>
    /// Serializable. Values past Group (6) are numbered explicitly from AddChange (7), so there is
    /// no gap, and inserting a member above Group would shift those before it.
    /// </summary>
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
        AddChange = 7,
        AppMemento = 8,
        DataChange = 9,
        DeleteChange = 10,
        Element2 = 11,
        GroupKind = 12,
        Insert = 13,
        More = 14,
        OneProp = 15,
        PropChange = 16,
        SetCalced = 17,
        Update = 18,
        定额执行状态 = 19,
        汇总程序拆分 = 20,
    }
}
