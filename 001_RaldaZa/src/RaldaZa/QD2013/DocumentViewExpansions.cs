/*
 * Looks up, once per kind, the plugin expansions that implement each of four view-expansion
 * interfaces, and keeps each result in a static field so later calls return the same sequence
 * without asking the plugin again.
 */
using System.Collections.Generic;
using RaldaZa.Framework.Common;

namespace RaldaZa.QD2013
{
    public static class DocumentViewExpansions
    {
        private static IEnumerable<IDocumentViewExpansion> _documentViewExpansions;
        private static IEnumerable<IXmViewExpansion> _xmViewExpansions;
        private static IEnumerable<IQtFyViewExpansion> _QtFyViewExpansions;
        private static IEnumerable<ISbHzViewExpansion> _SbHzViewExpansion; 
        public static IEnumerable<IDocumentViewExpansion> GetDocumentViewExpansions()
        {
            // The ?? assignment fills the field on the first call; a null result is not kept, so
            // the plugin is asked again on the next call.
            return _documentViewExpansions ?? (_documentViewExpansions = Plugin.Instance.GetExpansionsByType<IDocumentViewExpansion>());
        }

        public static IEnumerable<IXmViewExpansion> GetXmViewExpansions()
        {
            return _xmViewExpansions ?? (_xmViewExpansions = Plugin.Instance.GetExpansionsByType<IXmViewExpansion>());
        }

        public static IEnumerable<IQtFyViewExpansion> GetQtFyViewExpansions()
        {
            return _QtFyViewExpansions ?? (_QtFyViewExpansions = Plugin.Instance.GetExpansionsByType<IQtFyViewExpansion>());
        }

        public static IEnumerable<ISbHzViewExpansion> GetSbHzViewExpansions()
        {
            return _SbHzViewExpansion ?? (_SbHzViewExpansion = Plugin.Instance.GetExpansionsByType<ISbHzViewExpansion>());
        }
     
    }

}
