using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// A report to export: its template's name, how its head and its body parts are made, and
    /// whether its pages are numbered.
    /// </summary>
    internal class ReportData
    {
        public ReportData(string templateName, Func<ReportData, ReportTextPart> head, Func<ReportExportOptions, List<ReportTextPart>> body, bool showPageNumber)
        {
            TemplateName = templateName;
            Head = head;
            Body = body;
            ShowPageNumber = showPageNumber;
        }

        public string TemplateName { get; }
        public Func<ReportData, ReportTextPart> Head { get; }
        public Func<ReportExportOptions, List<ReportTextPart>> Body { get; }
        public bool ShowPageNumber { get; }
    }
}
