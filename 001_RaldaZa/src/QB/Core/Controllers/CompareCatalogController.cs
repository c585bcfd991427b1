/*
 * Registers the catalog (组价) comparison evaluation with MEF as an evaluation controller and a
 * report service, under its own fixed Key. It is built on CompareCatalogEvaluation and also
 * implements IReportService directly. Its report template path is a fixed folder string.
 * ViewModel, Show and GetReport all return null, so a caller asking for a home view or a report
 * gets no control from this class.
 */
namespace QB.Core.Controllers
{
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Runtime.InteropServices;
    using QB.Core.DataModels;
    using QB.Core.Evaluations;
    using QB.Core.Services;
    using QB.Model;
    using QB.Core.ViewModels;
    using QB.Core.Services.Reporting;
    using QB.Core.Controllers.Reporting;
    /// <summary>
    /// 组价评标控制器
    /// </summary>
    [Export(typeof(IEvaluationController))]
    [Export(typeof(IReportService))]
    [ComVisible(false)]
    [ExportMetadata("Key", "2B02CBB5-CFC2-4B35-ABB8-764A2945AAEC")]
    public class CompareCatalogController : CompareCatalogEvaluation, IReportService
    {
        private Dictionary<Bidder, int> Resultdic;

        /// <summary>
        /// Returns the same constant folder string on every get; the backslash comes before the
        /// folder names and is part of the value as written.
        /// </summary>
        public string HtmlTemplatePath
        {
            get
            {
                return @"\Normal\组价评标";
            }
        }
        private IReportConfigService _configService;
        /// <summary>
        /// MEF supplies both arguments from its container, and the constructor stores the config
        /// service in _configService.
        /// </summary>
        [ImportingConstructor]
        public CompareCatalogController(IReportConfigService configService
                                        , CompareCatalogViewModel compareCatalogViewModel
            )
        {
            _configService = configService;
        }
        public override object ViewModel
        {
            get
            {
                return null;
            }
        }

        public override void Run()
        {
        }

        public override void Shutdown()
        {
        }

        public override object Show()
        {
            return null;
        }
        private void GetResult()
        {
        }

        /// <summary>
        /// Overrides the report hook with null, so anything that adds a non-null report to a list
        /// adds nothing for this evaluation.
        /// </summary>
        public override object GetReport()
        {
            return null;
        }
    }
}
