/*
 * Holds one single-element subscriber and one batch subscriber on a shared static instance and
 * forwards element change notifications to them. Each subscription replaces the previous one
 * rather than adding to it.
 */
using System;
using System.Collections.Generic;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDBusiness.Notify
{
    public class ElementNotify
    {
        public static ElementNotify Instance = new ElementNotify();
        ElementNotifyHandler handler;
        ElementsNotifyHandler batchhandler;
        public event ElementNotifyHandler SingleHandler
        {
            // Assigning a handler overwrites any earlier subscriber, so only the most recent
            // subscriber is ever called.
            add
            {
                handler = value;
            }
            // Removal clears the subscriber whatever delegate is passed, even one that was never
            // added.
            remove
            {
                handler = null;
            }
        }

        public event ElementsNotifyHandler BatchHandler
        {
            add
            {
                batchhandler = value;
            }
            remove
            {
                batchhandler = null;
            }
        }

        /// <summary>
        /// Does nothing when no single-item subscriber is set. The change is recorded in the
        /// personnel/software log (addIntoRyjxx true, the subscriber's default).
        /// </summary>
        public virtual void OnHandler(Element element, ElementNotifyType notifytype, DateTime dt)
        {
            if (handler != null)
                handler(element, notifytype, dt, true);
        }

        /// <summary>
        /// Passes isEndList through unchanged, so the subscriber can tell the last batch of a
        /// sequence from the earlier ones. Does nothing when no batch subscriber is set.
        /// </summary>
        public virtual void OnHandler(IEnumerable<Element> elements, ElementNotifyType notifytype, DateTime dt, bool isEndList)
        {
            if (batchhandler != null)
                batchhandler(elements, notifytype, dt, isEndList);
        }
    }
}
