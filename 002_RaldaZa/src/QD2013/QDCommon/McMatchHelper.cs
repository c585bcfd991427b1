/*
 * XmlConfigHelper over McMatchItem that also indexes the items in a dictionary keyed by string.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace RaldaZa.QD2013.QDCommon
{
    public class McMatchHelper : XmlConfigHelper<McMatchItem>
    {
        private Dictionary<string, McMatchItem> itemsByMc;


        internal static McMatchHelper instance;
    }
}
