/*
 * Builds a DoucmentAudiReportHelper over the argument cast to IDocumentWorkspace (null if it is
 * not one), filtered to sub-projects, and fires FireYDXMForm in release-only mode.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Report;
using System;

namespace RaldaZa.QD2013.编制说明
{
    /// <summary>
    /// 报表输出类
    /// </summary>
    public class AuditReport : IAuditReport
    {
        public void ShowReport(Object wsInterface)
        {
            new DoucmentAudiReportHelper(wsInterface as IDocumentWorkspace, FilterState.SubProjectOnly).FireYDXMForm(DocumentReportRunMod.OnlyRelease);//已定项目表
        }
    }
}
