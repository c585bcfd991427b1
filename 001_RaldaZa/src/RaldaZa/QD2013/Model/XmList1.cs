/*
 * A list of XmItem objects that also records its XmListType.
 */
using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    [Serializable]
    public class XmList1 : List<XmItem>
    {
        public XmListType XmListType { get; set; }
    }
}
