/*
 * Presents the summary of all evaluation results (评标结果) as a report service, exported to MEF both
 * as its own type and as IReportService. MEF supplies a ReportController, whose Control becomes
 * this class's View, and a summary view model. A caller sets Results and Root, and they are only
 * stored here. The IReportService members give a fixed name, a null template and report, and
 * ReportMethod objects with no content and a page count of 0.
 */
namespace QB.Core.Controllers
{
    using System.ComponentModel.Composition;
    using System.Runtime.InteropServices;
    using System.Collections.Generic;
    using QB.Core.DataModels;
    using QB.Core.Services.Reporting;
    using QB.Core.ViewModels;
    using QB.Model;
    using QB.Core.Controllers.Reporting;

    [ComVisible(false)]
    [Export]
    [Export(typeof(IReportService))]
    public class EvaluationSummaryController : IReportService
    {
        /// <summary>
        /// Readonly, and View reads Control from it on every get, so View follows whatever control
        /// the report controller holds at that moment.
        /// </summary>
        private readonly ReportController _reportController;
        private IEnumerable<EvaluationResult> _results;
        private DocumentRoot _root;

        /// <summary>
        /// MEF supplies both arguments from its container, and the constructor stores the report
        /// controller.
        /// </summary>
        [ImportingConstructor]
        public EvaluationSummaryController(ReportController reportController, EvaluationSummaryViewModel evaluationSummaryViewModel)
        {
            _reportController = reportController;
        }

        public IEnumerable<EvaluationResult> Results
        {
            get { return _results; }
            set { _results = value; }
        }

        public DocumentRoot Root
        {
            get { return _root; }
            set { _root = value; }
        }

        #region WPF支持
        public object View
        {
            get { return _reportController.Control; }
        }

        public string Name
        {
            get { return "评标结果"; }
        }

        /// <summary>
        /// ViewModel and ReportTemplateFileName are get-only auto properties that nothing here
        /// assigns, so both always read null.
        /// </summary>
        public object ViewModel { get; }

        public string ReportTemplateFileName { get; }

        #endregion

        public void ChangeBinding()
        {
        }

        private void ShowReport()
        {
        }

        private void ExportHtml()
        {
        }

        private void ExportExcel()
        {
        }
        #region WPF支持

        public object GetReport()
        {
            return null;
        }

        #endregion
        /// <summary>
        /// The summary is listed under its name; it has no template, no run of its own and no
        /// report pages.
        /// </summary>
        public string ReportName
        {
            // Reuses Name, so the summary is listed as 评标结果.
            get { return Name; }
        }

        public void LoadReportTemplates()
        {
        }

        public void Initialize(QB.Main.Modules.Domain.EvaluationContext context, Bidder bidder, EvaluationResult result)
        {
        }

        public void Run()
        {
        }

        public ReportMethod ExportToExcel(string name)
        {
            // Both exports return a ReportMethod with a null content delegate and 0 pages, where
            // EvaluationControllerBase counts at least one page.
            return new ReportMethod(null, 0);
        }

        public ReportMethod ExportToWord()
        {
            return new ReportMethod(null, 0);
        }

        public System.Action BeforeHandler { get; set; }

        public System.Action AfterHandler { get; set; }
    }
}
