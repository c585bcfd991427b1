using System.IO;

namespace QB.Core.ViewModels
{
    /// <summary>
    /// The report attached to the evaluation summary's report-only item (the report file's
    /// contents).
    /// </summary>
    public class QbReportOnlyViewModel
    {
        public MemoryStream ReportStream { get; set; }
    }
}
