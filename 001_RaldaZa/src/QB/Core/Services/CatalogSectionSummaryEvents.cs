using System;

namespace QB.Core.Services
{
    /// <summary>
    /// Asks the views that sum up a catalog's sections to sum them up again.
    /// </summary>
    public class CatalogSectionSummaryRefreshRequestEventArgs : EventArgs
    {
    }

    /// <summary>
    /// The section summaries' refresh request: whoever shows a summary follows Refresh; a
    /// dialog that changed what it sums raises it (with what it changed as sender).
    /// </summary>
    public static class CatalogSectionSummaryEvents
    {
        public static event EventHandler<CatalogSectionSummaryRefreshRequestEventArgs> Refresh;

        public static void RaiseRefresh(object sender, CatalogSectionSummaryRefreshRequestEventArgs e)
        {
            EventHandler<CatalogSectionSummaryRefreshRequestEventArgs> handler = Refresh;
            if (handler != null)
            {
                handler(sender, e);
            }
        }
    }
}
