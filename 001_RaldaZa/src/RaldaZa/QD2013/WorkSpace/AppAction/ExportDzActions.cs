/*
 * Three workspace actions export the current document to the output path given at construction.
 * ExportDzWithReportAction picks its route from the file extension: spreadsheet formats go to
 * ExportDzFile, a plain .html goes to ExportDzFile or to a report builder depending on whether a
 * template name resolves, and .dz.html goes to the ReportSfm builder. The Word action wraps the
 * options in XmExportOptions2, and the Xml action calls ExportQingbaoDz. Callers read Result after
 * PerformAction. The report and Word actions return an ExportReport history record that carries
 * the options, and the Xml action returns null.
 */
using System;
using System.IO;
using RaldaZa.QD2013.QDBusiness;
using RaldaZa.QD2013.QDBusiness.Qb;
using RaldaZa.QD2013.QDBusiness.Utils;
using RaldaZa.QD2013.QDCommon.Interface;
using RaldaZa.QD2013.WorkSpace.Controls;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// 导出结果
    /// </summary>
    public class ExportDzActionResult
    {
        /// <summary>
        /// Set to a success text once an export finishes. Error is set only by the report action,
        /// when it catches an exception.
        /// </summary>
        public string Message { get; set; }
        public Exception Error { get; set; }
    }
    public class ExportDzWithReportAction : DocumentWorkspaceAction
    {
        private readonly string output;
        private readonly FjdzExportOption options;
        /// <summary>
        /// Optional. When it is null, the plain .html route falls back to the OldSfm builder from
        /// ReportBuilderFactory.
        /// </summary>
        private IReportBuilder builder;

        public ExportDzWithReportAction(string output, FjdzExportOption options, IReportBuilder builder = null)
        {
            this.output = output;
            this.options = options;
            this.builder = builder;
        }
        /// <summary>
        /// Created once per action instance and filled in by PerformAction, so read Result only
        /// after the action has run.
        /// </summary>
        readonly ExportDzActionResult _result = new ExportDzActionResult();

        public ExportDzActionResult Result
        {
            get { return _result; }
        }

        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            AttachParameters();

            Logger.Info(@"ExportDzAction:" + this.output);
            int index;
            string ext;
            try
            {
                // Position of the last dot. A path with no dot gives -1, Substring(-1) throws, the
                // catch below stores the exception and PerformAction returns null.
                index = output.LastIndexOf(@".");
                //最后一个.的位置
                ext = output.Substring(index);
                // ToUpper makes the extension test case-insensitive, so "r.Xls" and "r.XLS" both
                // give ".XLS".
                if (ext.ToUpper() == @".PDF")
                {
                    DevExpress.Spreadsheet.SpreadsheetDocumentFormat documentFormat = DevExpress.Spreadsheet.SpreadsheetDocumentFormat.Pdf;
                    var name = output.Substring(0, index);
                }
                else if (ext.ToUpper() == @".XLS" || ext.ToUpper() == @".XLSX")
                {
                    DevExpress.Spreadsheet.SpreadsheetDocumentFormat documentFormat = DevExpress.Spreadsheet.SpreadsheetDocumentFormat.Xls;
                    // Only a lowercase "xlsx" ending switches the format to Xlsx. For example
                    // "r.XLSX" stays Xls.
                    if (this.output.EndsWith("xlsx"))
                    {
                        documentFormat = DevExpress.Spreadsheet.SpreadsheetDocumentFormat.Xlsx;
                    }
                    // The extension is stripped before export; for example "D:\out\r.xlsx" becomes
                    // "D:\out\r", and ExportDzFile gets the name and the format separately.
                    var name = output.Substring(0, index);
                    workspace.ExportDzFile(name, documentFormat, options);
                }
                else if (ext.ToUpper() == @".HTML" && !output.ToUpper().EndsWith(@".DZ.HTML"))
                {
                    // ".htm" is appended to the full path, so "r.html" is written as "r.html.htm".
                    var htmlOutput = output + @".htm";
                    // An empty template name means a plain spreadsheet HTML export. Otherwise the
                    // report is built from the full template path, using the injected builder if
                    // there is one.
                    if (string.IsNullOrEmpty(GetReportTemplateName(workspace, this.options)))
                    {
                        workspace.ExportDzFile(htmlOutput, DevExpress.Spreadsheet.SpreadsheetDocumentFormat.Html, options);
                    }
                    else
                    {
                        string reportPath = GetReportPath(workspace, this.options);
                        if (builder != null)
                        {
                            builder.Build(workspace, htmlOutput, reportPath);
                        }
                        else
                        {
                            IReportBuilder reportBuilder = ReportBuilderFactory.GetBuilder(ccsfmrType.OldSfm);
                            reportBuilder.Build(workspace, htmlOutput, reportPath);
                        }
                    }
                }
                else if (output.ToUpper().EndsWith(@".DZ.HTML"))
                {
                    // Unlike the plain .html route, this one passes the bare template name, not a
                    // full path, and writes to the output path unchanged.
                    IReportBuilder reportBuilder = ReportBuilderFactory.GetBuilder(ccsfmrType.ReportSfm);
                    reportBuilder.Build(workspace, output, GetReportTemplateName(workspace, this.options));
                }
                // Reached whenever the chosen branch returns without throwing.
                _result.Message = string.Format(@"导出文件{0}成功。", output);
                return HistoryRecord(HistoryActionType.ExportReport, new object[] { this.options });
            }
            catch (Exception exception)
            {
                // The exception is kept, not rethrown, so the caller must check Result.Error; no
                // history entry is made.
                _result.Error = exception;
            }
            return null;
        }

        /// <summary>
        /// 获取报表模板路径
        /// </summary>
        /// <param name="workspace">工作空间</param>
        /// <param name="options">导出选项</param>
        /// <param name="fullPath">是否返回全路径</param>
        /// <returns>报表模板路径</returns>
        private string GetReportPath(IDocumentWorkspace workspace, FjdzExportOption options, bool fullPath = true)
        {
            string reportPath = GetReportTemplateName(workspace, options);
            if (fullPath)
            {
                reportPath = Path.Combine(QDBusiness.Global.ReportTemplatePath, reportPath);
            }

            return reportPath;
        }

        /// <summary>
        /// 获取报表会清单模板名称
        /// </summary>
        /// <param name="workspace">工作空间</param>
        /// <param name="options">导出选项</param>
        /// <returns>模板名</returns>
        private string GetReportTemplateName(IDocumentWorkspace workspace, FjdzExportOption options)
        {
            string reportPath = null;
            ICodeBuilder codeBuilder = CodeBuilderUtil.GetCodeBuilder(null);
            var document = workspace.ExportRuleType;
            if (string.IsNullOrEmpty(document.JjlxTemplate) || string.IsNullOrEmpty(document.JsfsTemplate))
            {
                reportPath = codeBuilder.Build(workspace.ProjectFile, options);
            }
            else
            {
                reportPath = codeBuilder.BuildByTemplate(workspace.ProjectFile, document.JjlxTemplate, document.JsfsTemplate);
            }
            return reportPath;
        }
    }

    public class ExportDzWithDocAction : DocumentWorkspaceAction
    {
        private readonly string output;
        private readonly FjdzExportOption options;

        public ExportDzWithDocAction(string output, FjdzExportOption options)
        {
            this.output = output;
            this.options = options;
        }

        readonly ExportDzActionResult _result = new ExportDzActionResult();

        public ExportDzActionResult Result
        {
            get { return _result; }
        }

        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            // The Word export takes its options wrapped in XmExportOptions2 with FjdzOption set.
            XmExportOptions2 xeo = new XmExportOptions2();
            xeo.FjdzOption = this.options;

            workspace.ExportWord(this.output, xeo);

            _result.Message = string.Format(@"导出文件{0}成功。", output);
            return HistoryRecord(HistoryActionType.ExportReport, new object[] { this.options });
        }
    }

    public class ExportDzWithXmlAction : DocumentWorkspaceAction
    {
        private readonly string output;
        private readonly FjdzExportOption options;
        private readonly QbOptions qbOptions;

        public ExportDzWithXmlAction(string output, FjdzExportOption options, QbOptions qbOptions)
        {
            this.output = output;
            this.options = options;
            this.qbOptions = qbOptions;
        }

        readonly ExportDzActionResult _result = new ExportDzActionResult();

        public ExportDzActionResult Result
        {
            get { return _result; }
        }

        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            // Passes the fixed 报表类 option together with qbOptions.
            workspace.ExportQingbaoDz(this.output, FjdzExportOption.报表类, qbOptions);

            _result.Message = string.Format(@"导出文件{0}成功。", output);
            // Returns no history memento, unlike the other two actions.
            return null;
        }
    }
}
