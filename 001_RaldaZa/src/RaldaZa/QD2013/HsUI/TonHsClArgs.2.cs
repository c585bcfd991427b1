/*
 * Plain argument bundle with public fields: source and destination HLItem, destination data and
 * name strings, and TjItem and XmItem lists.
 */
using System.Collections.Generic;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness;

namespace RaldaZa.QD2013.HsUI
{
    public class TonHsClArgs
    {
        public HLItem SrcHlItem;
        public HLItem DestHlItem;
        public string DestHlData;
        public string DestHsHlMc;

        public List<TjItem> TzList;

        public List<XmItem> XmList;
    }
}
