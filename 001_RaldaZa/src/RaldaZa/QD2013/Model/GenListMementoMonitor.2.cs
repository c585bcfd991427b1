using System.Collections.Generic;
using RaldaZa.Framework.Interface;
using RaldaZa.QD2013.Evt2;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Collects undo records in order so they can be undone last-first or as a whole list.
    /// </summary>
    public class GenListMementoMonitor : IMementoMonitor
    {
        private List<IMemento> mementoes;
    }
}
