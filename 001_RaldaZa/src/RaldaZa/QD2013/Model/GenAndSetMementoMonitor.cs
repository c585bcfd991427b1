using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Gathers mementos locally and hands them to Monitor on Dispose, so Monitor must be set by
    /// then.
    /// </summary>
    public class GenAndSetMementoMonitor : List<IMemento>,IDisposable, IMementoMonitor
    {
        public IMementoMonitor Monitor;
        public GenAndSetMementoMonitor()
        {
            
        }
      
        public void Notify(Func<IMemento> func)
        {
            this.Add(func());
        }

        public void Notify(Func<IEnumerable<IMemento>> func)
        {
            this.AddRange(func());
        }

        public IEnumerable<IMemento> Mementoes { get { return this.ToArray(); } }

        public void UnDoLast()
        {
        }

        public void UnDoList()
        {
            // Notification is off while undoing so the undo itself is not recorded. The finally
            // block restores the counter even if an undo throws.
            MementoMonitorVistor.DisableNotify();
            try
            {
                this.ForEach(p => p.Undo());
            }
            finally
            {
                MementoMonitorVistor.EnableNotify();
            }
        }

        public void Dispose()
        {
            // The list is not cleared, so a second Dispose forwards everything again.
            this.ForEach(p => Monitor.Notify(()=>p));
        }

        // Plain values the callers read and write; each keeps the value last set.
        public string BM { get; set; }
        public string LX { get; set; }
        public string QTF { get; set; }
        public string ZXRQ { get; set; }
    }
}
