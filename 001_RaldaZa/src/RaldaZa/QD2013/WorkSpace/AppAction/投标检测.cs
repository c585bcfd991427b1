/*
 * Builds a bid-check report. It takes the export-rule tables from the document's fjdz provider,
 * makes sure a "投标检测" table is present, lays the tables out as one landscape A4 table part with no
 * caption, header row or page index, and exports the result to the workspace's active output. It
 * then records an ExportReport history entry.
 */
using System.Collections.Generic;
using System.Data;
using RaldaZa.QD2013.QDBusiness;
using RaldaZa.QD2013.QDBusiness.Utils;
using RaldaZa.QD2013.QDCommon.Interface;
using RaldaZa.QD2013.WorkSpace.Controls;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// 投标检测，菜单试用定制版本
    /// </summary>
    [Cmd(@"投标检测")]
    internal class 投标检测 : DocumentWorkspaceAction
    {

        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            var efbls = new ExportFjdzByPaperAction(workspace.ExportRuleType);
            IFjdzProvider fjdzProvider = workspace.ExportDzByType(workspace.ExportRuleType);
            IDictionary<string, DataTable> tables = fjdzProvider.GetTables(efbls.GetExportRule().ExportOption, true);
            // The table is added only if missing, because IDictionary.Add throws on an existing
            // key.
            if (!tables.ContainsKey(@"投标检测"))
            {
                tables.Add(@"投标检测", fjdzProvider.GetTable());
            }
            TableOptions t = new TableOptions();
            t.ShowCaption = false;
            t.ShowHeadRow = false;
            t.ShowPageIndex = false;
            t.HandleBreak = false;
            t.SheetOrientation = PageOrientation.Landscap;
            t.PageType = PageType.A4;

            var defaultOptions = workspace.ExportOptions;
            // The head and body are supplied as delegates; the body delegate captures tables and
            // t, so the table part is built when the report asks for it.
            ReportData report = new ReportData("统一模板", thisDoc => ReportTextPartHelper.CreateDefaultHead(
                      "投标检测",
                      Global.BiaoKai,
                      Global.GongChengName,
                      defaultOptions.ExportDate,
                      defaultOptions.IncludeMoneyString),
                      options =>
                      {
                          var result = new List<ReportTextPart>();
                          result.Add(ReportTextPartHelper.CreateTablePart(tables, t));
                          return result;
                      },
                      defaultOptions.ShowPageNumber);
            IReportExport d = new ReportExport(report);
            d.Export(workspace.ActiveOutput, true, workspace.ExportOptions);
            // The history entry records the fixed 安徽省 option, not the export rule used above.
            return HistoryRecord(HistoryActionType.ExportReport, new object[] { FjdzExportOption.安徽省纸质投标文件报价表和工程量清单的编制规则 });
        }
    }
}
