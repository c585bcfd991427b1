using System.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// The bill of quantities (清单稿本) of a workspace's project as the centralized pricing reads
    /// it: its unit project, the settings it was opened with and copies of its lists.
    /// </summary>
    public class QdGb
    {
        public QdGb(Dwgc current)
        {
            Current = current;
        }

        /// <summary>
        /// The unit project.
        /// </summary>
        public Dwgc Current { get; private set; }

        /// <summary>
        /// The settings of the bill (its unit project's settings).
        /// </summary>
        public GcPropValues Qdqz
        {
            get { return Current == null ? new GcPropValues() : Current.GcProp; }
        }

        /// <summary>
        /// A copy of the unit project's items of the list kind given, under one root item.
        /// </summary>
        public XmItem GetXmItemClone(XmListType type)
        {
            var root = new XmItem("0");
            if (Current != null)
                foreach (Fxgc fxgc in Current.Catalogs)
                    if (fxgc.XmItems != null)
                        foreach (XmItem item in fxgc.XmItems)
                            root.Add(item, true);
            return root;
        }
    }
}
