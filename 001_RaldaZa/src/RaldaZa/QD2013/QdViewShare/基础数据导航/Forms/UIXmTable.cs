using System.Collections.Generic;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QdViewShare.基础数据导航.Forms
{
    /// <summary>
    /// The table control of a node: the machine lines it shows.
    /// </summary>
    public class UIXmTable : XmTableUI, ITableMachine
    {
        public List<XmItem> Items { get; } = new List<XmItem>();

        public void Insert(XmItem item)
        {
            if (item != null)
                Items.Add(item);
        }
    }
}
