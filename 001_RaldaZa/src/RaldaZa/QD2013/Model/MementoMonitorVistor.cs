/*
 * Gives the model one global place to report undo records. Callers hand a producing function to
 * Notify, which passes it to the static Monitor unless notifications are switched off. A counter
 * does the switching, so DisableNotify and EnableNotify must be called in pairs, disable first,
 * and may nest. NotifyElementChangedValue wraps a change to XmItem, ZhItem or JeItem elements so
 * that ElementPropsMementoBuilder records their old values.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model
{
    public static class MementoMonitorVistor
    {
        public static IMementoMonitor Monitor;
        /// <summary>
        /// 0 means notifications are on. Each DisableNotify lowers the count and each EnableNotify
        /// raises it; for example, two disables and one enable leave -1, which is still off.
        /// </summary>
        private static int _lockStopNotifyCount = 0;

        public static void EnableNotify()
        {
            _lockStopNotifyCount++;
        }

        public static void DisableNotify()
        {
            _lockStopNotifyCount--;
        }

        public static bool IsEnable()
        {
            return _lockStopNotifyCount == 0;
        }

        public static void Notify(Func<IMemento> func)
        {
            if (!IsEnable()) return;

            if (Monitor != null)
                Monitor.Notify(func);
        }

        public static void Notify(Func<IEnumerable<IMemento>> func)
        {
            if (!IsEnable()) return;
            if (Monitor != null)
                Monitor.Notify(func);
        }

        /// <summary>
        /// TElement is compared with the three types as a type argument, not by the element's
        /// runtime type. In any other case, and when notifying is off or Monitor is null, func is
        /// not run at all, so the change itself does not happen.
        /// </summary>
        public static void NotifyElementChangedValue<TElement>(TElement element, Action<TElement> func) where TElement : Element
        {
            if (!IsEnable()) return;
            if (Monitor == null) return;

            if (typeof(TElement) == typeof(XmItem))
            {
                // The snapshot is taken before func so the memento holds the values from before
                // the change. GenMemento may return null, and the monitor receives that null as it
                // is.
                var builder = new ElementPropsMementoBuilder(element);
                func(element);
                Monitor.Notify(() => builder.GenMemento());
            }
            else if (typeof(TElement) == typeof(ZhItem))
            {
                var builder = new ElementPropsMementoBuilder(element);
                func(element);
                Monitor.Notify(() => builder.GenMemento());
            }
            else if (typeof(TElement) == typeof(JeItem))
            {
                var builder = new ElementPropsMementoBuilder(element);
                func(element);
                Monitor.Notify(() => builder.GenMemento());
            }

        }
        
        public static void NotifyElementChangedValue<TElement>(IEnumerable<TElement> elements, Action<TElement> func) where TElement : Element
        {
            if (!IsEnable()) return;
            if (Monitor == null) return;

            if (typeof(TElement) == typeof(XmItem))
            {
                // ToArray snapshots every element before any func runs. elements is enumerated
                // twice, so it must yield the same objects both times.
                var builders = elements.Select(element => new ElementPropsMementoBuilder(element)).ToArray();
                foreach (var element in elements)
                {
                    func(element);
                }
                // Nulls from unchanged elements are filtered out. The sequence is lazy, so the
                // differences are computed when the monitor enumerates it.
                Monitor.Notify(() => builders.Select(p => p.GenMemento()).Where(p=>p!=null));
            }
            else if (typeof(TElement) == typeof(ZhItem))
            {
                var builders = elements.Select(element => new ElementPropsMementoBuilder(element)).ToArray();
                foreach (var element in elements)
                {
                    func(element);
                }
                Monitor.Notify(() => builders.Select(p => p.GenMemento()).Where(p => p != null));
            }
            else if (typeof(TElement) == typeof(JeItem))
            {
                var builders = elements.Select(element => new ElementPropsMementoBuilder(element)).ToArray();
                foreach (var element in elements)
                {
                    func(element);
                }
                Monitor.Notify(() => builders.Select(p => p.GenMemento()).Where(p => p != null));
            }

        }

        public static void UnDoLast()
        {
            // These three members pass the call on without a null check, so Monitor must be set.
            Monitor.UnDoLast();
        }

        public static void UnDoList()
        {
            Monitor.UnDoList();
        }

        public static IEnumerable<IMemento> Mementoes
        {
            get { return Monitor.Mementoes; }
        }
    }
}
