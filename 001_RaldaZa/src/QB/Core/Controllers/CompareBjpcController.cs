/*
 * Controls the comparison labelled 不平衡报价. Run and Show stop with a warning when no valid datum is
 * selected. Run otherwise posts the datum price and the negated Statistical flag to the progress
 * service. Show computes the rows immediately and hooks a handler that recomputes them on each
 * Statistical change. GetResult runs Compare, adds relative errors to that result, and stores it
 * as Bjpcs.
 */
using QB.Core.Controllers.Reporting;
using QB.Core.DataModels;
using QB.Core.Evaluations;
using QB.Core.Services;
using QB.Core.ViewModels;
using QB.Model;
using System.ComponentModel.Composition;
using System.Windows;

namespace QB.Core.Controllers
{
    [System.Runtime.InteropServices.ComVisible(false)]
    [Export(typeof(IEvaluationController))]
    [ExportMetadata("Key", "79569374-2F58-47AD-B5B7-B50070745FEC")]
    [Export(typeof(IReportService))]
    public class CompareBjpcController : CompareBjpcEvaluation
    {
        public override object ViewModel
        {
            get { return this._viewModel; }
        }

        /// <summary>
        /// 运行
        /// </summary>
        public override void Run()
        {
            CompareBjpcViewModel _compareBjviewModel = _viewModel;
            if (IsSelectedDatum == false)
            {
                this.progressService.Error("警告！", () => this._viewModel.MessageBoxService.ShowMessage("您没有选择有效的比较标准", "警告"));
                return;
            }
            // The message carries the opposite of the controller's current Statistical value.
            var message = new CompareBjpcMessage() { InitSelectedPrice = _compareBjviewModel.DatumPiciPrice, Statistical = !this.Statistical };
            this.progressService.Message("不平衡报价......", message);
        }

        /// <summary>
        /// 作用主要是更新 _viewModel的属性。保存一些该功能运行可能要用的有些数据
        /// </summary>
        public override void Shutdown()
        {
            // Only the base shutdown runs when there is no view model. Otherwise the view model's
            // batch is removed and the reference dropped, and no Clear call is made here.
            if (_viewModel == null)
            {
                base.Shutdown();
                return;
            }

            if (_viewModel != null)
                _viewModel.BatchRemove();

            _viewModel = null;
        }

        public override object Show()
        {
            if (IsSelectedDatum == false)
            {
                this.progressService.Error("警告！", () => this._viewModel.MessageBoxService.ShowMessage("您没有选择有效的比较标准", "警告"));
                return null;
            }
            // After a successful conversion, or when the comparison failed, the view model is
            // returned unchanged and no Statistical handler is hooked.
            if (this.IsConversionSuccess || !this._viewModel.IsCompareSuccess) return _viewModel;

            _initController.RegisterPropertyChanged(this._viewModel, "Statistical", (object obj, PropertyChangedExtendedEventArgs<bool> e) => { GetResult(); });
            GetResult();
            return _viewModel;
        }

        /// <summary>
        /// 获取结果: compares the checked bids again and shows the rows with their relative errors.
        /// </summary>
        private void GetResult()
        {
            // Relative errors are computed on the compared result before it is assigned to Bjpcs,
            // so the view receives the rows together with their errors.
            var result = Compare();
            CalcRelativeError(result);
            this._viewModel.Bjpcs = result;
        }
    }
}
