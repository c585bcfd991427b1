/*
 * Plain holder of public fields that bundles a source and a destination HLItem, two destination
 * strings, and TjItem and XmItem lists so they travel together.
 */
using System.Collections.Generic;
using C_S_UILib.DataGridViewH;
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
