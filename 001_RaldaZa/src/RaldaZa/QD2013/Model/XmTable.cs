/*
 * Declares XmTable, a serializable ValuationElement, and XmTableList, an ElementList of them.
 */
using System;

namespace RaldaZa.QD2013.Model
{
    [Serializable]
    public class XmTable : ValuationElement
    {
    }
    [Serializable]
    public class XmTableList : ElementList<XmTable>
    {
    }
}
