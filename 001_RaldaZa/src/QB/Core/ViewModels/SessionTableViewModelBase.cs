using System;
using QB.Model;

namespace QB.Core.ViewModels
{
    /// <summary>
    /// The tables of an open document's session: a workbook's reports are refreshed through the
    /// tables that listen to ReportRequested.
    /// </summary>
    public abstract class SessionTableViewModelBase
    {
        /// <summary>A sheet of a workbook asks for its report to be refreshed.</summary>
        public static event Action<Worksheet> ReportRequested;

        /// <summary>The workbook's report refreshes go to the session tables (ReportRequested).</summary>
        public static void AttachRptCallback(WorkBook workbook)
        {
            if (workbook == null)
                return;
            workbook.RptCallback = sheet => ReportRequested?.Invoke(sheet);
        }
    }
}
