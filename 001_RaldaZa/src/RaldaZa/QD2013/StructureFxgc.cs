using System.Collections.Generic;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// A sub-project of a bill item's structure bill (结构清单): its quota lists and feature rows, as the
    /// upload window refreshes them before it reads the items.
    /// </summary>
    public class StructureFxgc
    {
        public List<StructureXmList> XmLists { get; } = new List<StructureXmList>();

        public List<StructureXmTzItem> XmTzItems { get; } = new List<StructureXmTzItem>();

        public bool IsInited { get; set; }

        /// <summary>
        /// Takes a changed quota list back: the list is one of XmLists, so it holds the change.
        /// </summary>
        public void 修改清单(StructureXmList list)
        {
        }

        /// <summary>
        /// Marks the feature rows as refreshed.
        /// </summary>
        public void UpdataXmTzItems()
        {
            IsInited = true;
        }
    }

    /// <summary>
    /// A quota list of a structure bill.
    /// </summary>
    public class StructureXmList
    {
        public List<StructureXmItem> XmItems { get; } = new List<StructureXmItem>();

        /// <summary>
        /// Numbers the quota rows' components after their rows (XH).
        /// </summary>
        public void ReSetComponentsXmid()
        {
        }

        /// <summary>
        /// Totals the list over its rows: the list keeps no total of its own here.
        /// </summary>
        public void CalculateChildrenHj()
        {
        }
    }

    /// <summary>
    /// A quota row of a structure bill: its 序号, stored fees and whether they show.
    /// </summary>
    public class StructureXmItem
    {
        public string XH { get; set; }
        public double WLF { get; set; }
        public double GF { get; set; }
        public bool ShowWLF { get; set; }
        public bool ShowGF { get; set; }

        /// <summary>The 物料费 the row works out to (its stored value).</summary>
        public double GetWLF() { return WLF; }

        /// <summary>The 规费 the row works out to (its stored value).</summary>
        public double GetGF() { return GF; }
    }

    /// <summary>
    /// A feature row of a structure bill, joined to its quota row by Xmxh.
    /// </summary>
    public class StructureXmTzItem
    {
        public string Xmxh { get; set; }
        public double Wlf { get; set; }
        public double ComputerWlf { get; set; }
        public double Gf { get; set; }
        public double ComputerGf { get; set; }
        public bool ShowWlf { get; set; }
        public bool ShowGf { get; set; }
    }
}
