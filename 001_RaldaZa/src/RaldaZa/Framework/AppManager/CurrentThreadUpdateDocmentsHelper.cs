using System;
using System.Collections.Generic;

namespace RaldaZa.Framework.AppManager
{
    /// <summary>
    /// Fetches the document list of the update service on the calling thread and keeps it in
    /// memory, keyed by address.
    /// </summary>
    public static class CurrentThreadUpdateDocmentsHelper
    {
        private static readonly Dictionary<String, String> Cache = new Dictionary<String, String>();

        /// <summary>
        /// An empty address (no update service for this mode) does nothing. A service that does
        /// not answer throws.
        /// </summary>
        public static void UpdateToCache(String uri)
        {
            if (String.IsNullOrEmpty(uri))
                return;
            var documents = CloudServiceClient.Get(uri);
            lock (Cache)
            {
                Cache[uri] = documents;
            }
        }
    }
}
