namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// Writes a report to a file.
    /// </summary>
    internal interface IReportExport
    {
        /// <summary>
        /// Writes the report to output; openAfter opens the file written.
        /// </summary>
        void Export(string output, bool openAfter, ReportExportOptions options);
    }
}
