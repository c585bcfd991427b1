/*
 * Abstract disposable base that holds a ReportParameter, plus a StartGc and an ElementType that
 * any code in the assembly can read.
 */
namespace RaldaZa.QD2013.Report.GenerateData
{
    using RaldaZa.QD2013.Model;
    using System;

    public abstract class BaseReport : IDisposable
    {
        private ReportParameter Report_Parameter;
        internal StartGc startMode;
        internal ElementType elementType;
    }
}
