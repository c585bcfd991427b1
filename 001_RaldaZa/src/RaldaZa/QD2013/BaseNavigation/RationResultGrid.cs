namespace RaldaZa.QD2013.BaseNavigation
{
    using System;
    using System.Collections.Generic;
    using RaldaZa.Framework.Core;
    using RaldaZa.QD2013.Model;

    /// <summary>
    /// The rations the ration picker has put into the project: work waiting for the next one to arrive
    /// (its unit and quantity set), and the picker's list told when one changed.
    /// </summary>
    public class RationResultGrid
    {
        private readonly SelectRationFrm _owner;
        private readonly List<EventHandler<EventArgs<Element, IHistoryMemento>>> _pending = new List<EventHandler<EventArgs<Element, IHistoryMemento>>>();

        public RationResultGrid(SelectRationFrm owner)
        {
            this._owner = owner;
        }

        /// <summary>
        /// Keeps the work until the next ration arrives in the project.
        /// </summary>
        public void LazyLoadInvoke(EventHandler<EventArgs<Element, IHistoryMemento>> action)
        {
            this._pending.Add(action);
        }

        /// <summary>
        /// A ration arrived in the project: the waiting work runs on it once, in the order it was given.
        /// </summary>
        public void Load(Element element, IHistoryMemento memento)
        {
            EventHandler<EventArgs<Element, IHistoryMemento>>[] actions = this._pending.ToArray();
            this._pending.Clear();
            foreach (EventHandler<EventArgs<Element, IHistoryMemento>> action in actions)
            {
                action(this, new EventArgs<Element, IHistoryMemento>(element, memento));
            }
        }

        /// <summary>
        /// A ration in the project changed: the picker's list shows it anew.
        /// </summary>
        public void NodeChanged(Element element, IHistoryMemento memento)
        {
            this._owner.RationList.Refresh();
        }
    }
}
