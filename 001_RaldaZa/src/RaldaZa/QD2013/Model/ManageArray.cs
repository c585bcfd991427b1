using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Helpers for the lists of undo records a group holds.
    /// </summary>
    public static class ManageArray
    {
        /// <summary>
        /// Disposes item when it can be disposed; anything else is left alone.
        /// </summary>
        public static void CheckDispose(object item)
        {
            IDisposable disposable = item as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
        }

        /// <summary>
        /// Runs action on every item in list order; a null list does nothing.
        /// </summary>
        public static void RunForeach<T>(IEnumerable<T> list, Action<T> action)
        {
            if (list == null)
            {
                return;
            }
            foreach (T item in list)
            {
                action(item);
            }
        }
    }
}
