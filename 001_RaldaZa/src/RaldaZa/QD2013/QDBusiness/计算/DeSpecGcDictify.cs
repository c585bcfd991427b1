using System.Collections.Generic;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.PrjCalc;

namespace RaldaZa.QD2013.QDBusiness.计算
{
    /// <summary>
    /// The special rations of a project (those whose fees come from a ratio table) and the fee source of a catalog's ratio table.
    /// </summary>
    public static class DeSpecGcDictify
    {
        private static readonly Dictionary<GcCatalog, XmFySource> _blBzSources = new Dictionary<GcCatalog, XmFySource>();

        /// <summary>
        /// Gathers the catalog's special rations before it is worked out; this model marks none.
        /// </summary>
        public static void StatisticSpecInfo(GcCatalog catalog)
        {
        }

        /// <summary>
        /// Hands the special rations' values on after a list is worked out; with none marked, nothing is handed on.
        /// </summary>
        public static void HandSpecialInfo(Document document)
        {
        }

        /// <summary>
        /// The catalog's ratio-table fee source, made the first time it is asked for.
        /// </summary>
        public static XmFySource GetOrCreateBlBzFySource(GcCatalog catalog, CalcInfoStack stack)
        {
            lock (_blBzSources)
            {
                XmFySource source;
                if (!_blBzSources.TryGetValue(catalog, out source))
                {
                    source = new XmFySource { Catalog = catalog };
                    _blBzSources[catalog] = source;
                }
                return source;
            }
        }
    }
}
