/*
 * Receives mementos through deferred factories that return one or many, undoes the last one or the
 * whole list, and exposes all of them.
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

        IEnumerable<IMemento> Mementoes { get;}
    }
}
