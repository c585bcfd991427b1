using System;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// A workspace's options for the reports it exports: the date the head shows, whether it says
    /// the money unit, and whether pages are numbered.
    /// </summary>
    public class ReportExportOptions
    {
        public DateTime ExportDate { get; set; } = DateTime.Today;
        public bool IncludeMoneyString { get; set; } = true;
        public bool ShowPageNumber { get; set; } = true;
    }
}
