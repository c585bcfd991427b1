/*
 * An IMementoMonitor implementation that holds its mementos in a List of IMemento.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    public class GenListMementoMonitor : IMementoMonitor
    {
        private List<IMemento> mementoes;
    }
}
