/*
 * Disposable IReportBuilder that holds a document workspace, a GenerateDataHelper, a string, two
 * ints and a bool flag.
 */
namespace RaldaZa.QD2013.Report
{
    using RaldaZa.QD2013.QDCommon.Interface;
    using RaldaZa.QD2013.Report.GenerateData;
    using System;
    using System.Data.SqlClient;

    public class ReportBuilder : IDisposable, IReportBuilder
    {
        private IDocumentWorkspace _Workspace;
        private GenerateDataHelper generateDataHelper;
        private string EZBGCBH;
        private int XuHao;
        private int mBBGLB;
        private bool 执行修复Sql;
    }
}
