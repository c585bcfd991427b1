/*
 * Takes mementos through delegates, one or a sequence per call, offers UnDoLast and UnDoList, and
 * exposes what it holds; GenListMementoMonitor implements it.
 */
using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    public interface IMementoMonitor
    {
        void Notify(Func<IMemento> func);
        void Notify(Func<IEnumerable<IMemento>> func);
        void UnDoLast();
        void UnDoList();
        IEnumerable<IMemento> Mementoes { get; }
    }
}
