using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// An independent item (独立项) of a unit project: its key and the items under it.
    /// </summary>
    [Serializable]
    public class IndependentItem
    {
        private readonly List<XmItem> _children = new List<XmItem>();

        public string MinorKey { get; set; }

        public List<XmItem> Children
        {
            get { return _children; }
        }

        public IEnumerable<object> GetChildren()
        {
            return _children;
        }
    }
}
