using System.Collections.Generic;

namespace RaldaZa.WncfQd.BaseData
{
    /// <summary>
    /// The elements a workspace keeps to take back later (once each).
    /// </summary>
    public class UnDoRedo<T>
    {
        private readonly List<T> _items = new List<T>();

        public IList<T> Items
        {
            get { return _items; }
        }

        public UnDoRedo<T> AddOnly(T item)
        {
            if (!_items.Contains(item))
                _items.Add(item);
            return this;
        }
    }
}
