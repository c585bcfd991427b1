/*
 * Disposable class holding one IBatchAdodbWrite in a private field.
 */
namespace RaldaZa.QD2013.Report.GenerateData
{
    using RaldaZa.QD2013.Data.Core.Common;
    using System;

    public class InitReportDb : IDisposable
    {
        private IBatchAdodbWrite sg;
    }
}
