using System;
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// A workspace's document changed state (Closed: it was closed).
    /// </summary>
    public class StateChanged
    {
        public StateChanged(bool closed, Document document)
        {
            Closed = closed;
            Document = document;
        }

        public bool Closed { get; private set; }

        public Document Document { get; private set; }
    }

    /// <summary>
    /// Hands the events a workspace triggers (StateChanged, ...) to those who listen.
    /// </summary>
    public class EventHandleManager
    {
        public event EventHandler<EventArgs<object>> Triggered;

        public void Trigger(object e)
        {
            var handler = Triggered;
            if (handler != null)
            {
                handler(this, new EventArgs<object>(e));
            }
        }
    }
}
