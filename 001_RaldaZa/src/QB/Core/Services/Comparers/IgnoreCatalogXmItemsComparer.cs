/*
 * Declares two ObjectsComparer comparers, one over lists of XmItem and one over lists of JgclItem,
 * each holding its own CustomSetting.
 */
using ObjectsComparer;
using QB.Model;
using System.Collections.Generic;

namespace QB.Core.Services.Comparers
{
    public class IgnoreCatalogXmItemsComparer : AbstractComparer<IList<XmItem>>
    {
        private CustomSetting _settings;
    }
    public class JgclItemComparer : AbstractComparer<IList<JgclItem>>
    {
        private CustomSetting _settings;
    }
}
