/*
 * Views subscribe to ActiveCatalogChanged, and RaiseActiveCatalogChanged raises it with the given
 * sender and EventArgs.Empty; it does nothing while no handler is attached.
 */
using System;

namespace RaldaZa.QD2013.装材汇总
{
    /// <summary>
    /// The events the navigation views share.
    /// </summary>
    public class EventManagerInfo
    {
        public event EventHandler ActiveCatalogChanged;

        public void RaiseActiveCatalogChanged(object sender)
        {
            var handler = this.ActiveCatalogChanged;
            if (handler != null)
                handler(sender, EventArgs.Empty);
        }
    }
}
