/*
 * Holds a static list of QdtzSplitData.SplitItem entries, with a loaded flag and an internal
 * instance.
 */
using RaldaZa.GDUtils;
using System.Collections.Generic;

namespace RaldaZa.QD2013.QDCommon
{
    public abstract class QdtzSplitHelper
    {
        private static bool loaded;

        private static List<QdtzSplitData.SplitItem> splitItems;
        internal static QdtzSplitHelper instance;
    }
}
