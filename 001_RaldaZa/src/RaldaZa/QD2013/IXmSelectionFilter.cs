/*
 * Read-only view of an XmItem selection: single picks (selected, top, SelectDeItem), selection
 * sequences (all, distinct, top, top plus, de items), and every top, de, qd and master item.
 */
using System.Collections.Generic;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013
{
    public interface IXmSelectionFilter
    {
        XmItem SelectItem { get; }

        XmItem SelectTopItem { get; }

        IEnumerable<XmItem> SelectItems { get; }

        IEnumerable<XmItem> SelectDistinctItems { get; }

        IEnumerable<XmItem> SelectTopItems { get; }

        IEnumerable<XmItem> SelectTopItemsPlus { get; }

        IEnumerable<XmItem> SelectDeItems { get; }

        XmItem SelectDeItem { get; }

        IEnumerable<XmItem> TopItems { get; }

        IEnumerable<XmItem> DeItems { get; }

        IEnumerable<XmItem> QdItems { get; }

        IEnumerable<XmItem> MasterItems { get; }
    }
}
