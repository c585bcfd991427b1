/*
 * Registers an amount-comparison evaluation with MEF on top of CompareAmountEvaluation. It is
 * exported both as an evaluation controller and as a report service, and is tagged by a fixed Key.
 * MEF builds it through the importing constructor, which keeps the report config service. The
 * ViewModel and Show overrides return null, and Result is a plain settable collection view.
 */
namespace QB.Core.Controllers
{
    using System.ComponentModel;
    using System.ComponentModel.Composition;
    using System.Runtime.InteropServices;
    using QB.Core.DataModels;
    using QB.Core.Evaluations;
    using QB.Core.ViewModels;
    using QB.Model;
    using QB.Core.Services.Reporting;
    using QB.Core.Controllers.Reporting;

    /// <summary>
    /// The Key metadata is a fixed identifier string that an importer can read to tell this export
    /// apart from other IEvaluationController exports.
    /// </summary>
    [ComVisible(false)]
    [Export(typeof(IEvaluationController))]
    [Export(typeof(IReportService))]
    [ExportMetadata("Key", "4FC4245D-38AB-4A56-83D0-A84E0194BF47")]
    public class CompareAmountController : CompareAmountEvaluation
    {
        private IReportConfigService _configService;
        /// <summary>
        /// MEF supplies both arguments from its container, and the constructor stores the config
        /// service in _configService.
        /// </summary>
        [ImportingConstructor]
        public CompareAmountController(IReportConfigService configService, CompareAmountViewModel compareAmountViewModel)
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

        private ICollectionView _result;
        public ICollectionView Result
        {
            get { return _result; }
            set { _result = value; }
        }

        /// <summary>
        /// 计价评标入口
        /// </summary>

        public override void Initialize(DocumentRoot root)
        {
        }

        private void _compareAmountViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {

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
    }
}
