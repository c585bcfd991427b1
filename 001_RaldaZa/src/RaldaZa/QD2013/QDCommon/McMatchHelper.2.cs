/*
 * Specializes XmlConfigHelper for McMatchItem and indexes the items by string key.
 */
using RaldaZa.QD2013.Model;
using System.Collections.Generic;

namespace RaldaZa.QD2013.QDCommon
{
    public class McMatchHelper : XmlConfigHelper<McMatchItem>
    {
        private Dictionary<string, McMatchItem> _items;
    }
}
