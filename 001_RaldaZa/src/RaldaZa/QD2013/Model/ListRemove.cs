using System.Collections;
using System.Collections.Generic;
using RaldaZa.Framework.Core;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Takes items out of the lists that hold them (DePubHsLog.UnExcute: the lines a conversion
    /// added), and notes the removal in a conversion's line lists.
    /// </summary>
    public class ListRemove<T> where T : QObject
    {
        private readonly List<T> _items;

        public ListRemove(List<T> items)
        {
            _items = items;
        }

        /// <summary>
        /// Removes each item from the list that owns it; the items leave <paramref name="from"/>
        /// and join <paramref name="to"/>.
        /// </summary>
        public void Log(List<T> from, List<T> to)
        {
            foreach (T item in _items)
            {
                IList owner = item.GetOwner() as IList;
                if (owner != null)
                    owner.Remove(item);
                from.Remove(item);
                if (!to.Contains(item))
                    to.Add(item);
            }
        }
    }
}
