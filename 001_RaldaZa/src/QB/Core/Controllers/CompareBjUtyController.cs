/*
 * Controls the comparison labelled 不均匀系数法. Run and Show both stop with a warning when no valid
 * comparison datum is selected. Run posts the selected datum price and the negated Statistical
 * flag to the progress service. Show computes rows through GetResult and registers GetResult to
 * run again whenever the view model's Statistical property changes. GetReport keeps only rows
 * whose last item is the 不均匀系数 entry and whose last result lies in a value column, then builds
 * report items from them.
 */
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using QB.Core.Evaluations;
using QB.Core.ViewModels;
using QB.Core.Controllers.Reporting;
using QB.Core.DataModels;
using QB.Model;

namespace QB.Core.Controllers
{
    [System.Runtime.InteropServices.ComVisible(false)]
    [Export(typeof(IEvaluationController))]
    [ExportMetadata("Key", "7E431718-CEA4-4037-B4FD-B2530837C43D")]
    [Export(typeof(IReportService))]
    public class CompareBjUtyController : CompareBjUtyEvaluation, IReportService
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
            ComPareBjUtyViewModel _compareBjviewModel = _viewModel;
            // Without a valid datum, the only effect is a warning shown through the progress
            // service's error callback; no message is posted.
            if (IsSelectedDatum == false)
            {
                this.progressService.Error("警告！", () => this._viewModel.MessageBoxService.ShowMessage("您没有选择有效的比较标准", "警告"));
                return;
            }
            // Statistical is sent negated, so the message carries the opposite of the controller's
            // current flag.
            var message = new CompareBjUtyMessage() { InitSelectedPrice = _compareBjviewModel.DatumPiciPrice, Statistical = !Statistical };
            this.progressService.Message("不均匀系数法......", message);
        }

        /// <summary>
        /// 作用主要是更新 _viewModel的属性。保存一些该功能运行可能要用的有些数据
        /// </summary>
        public override void Shutdown()
        {
            // With no view model only the base shutdown runs. Otherwise Clear runs first, then the
            // batch removal, then the reference is dropped.
            if (_viewModel == null)
            {
                base.Shutdown();
                return;
            }
            this.Clear();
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

            if (this.IsConversionSuccess || !_viewModel.IsCompareSuccess) return _viewModel;

            // The handler is registered before the first computation, and every later Statistical
            // change on the view model runs GetResult again.
            _initController.RegisterPropertyChanged(_viewModel, "Statistical", (_, __) => { GetResult(); });
            GetResult();
            return _viewModel;
        }

        /// <summary>
        /// 获取结果（用于比较）
        /// </summary>
        /// <returns></returns>
        private void GetResult()
        {
            base.GetResult();
            // The base step runs first, and then the view model's Statistical flag is copied back
            // into the controller field.
            Statistical = _viewModel.Statistical;
            BjUniformityCompareDataModel qdBjlist = new BjUniformityCompareDataModel();
            // The counter i walks hashCodes in step with the view-data groups. It advances even
            // for groups that are skipped, so the n-th group always gets the n-th hash code.
            int i = 0;
            foreach (var item in _compareBjUniformityServiceCollection.BuildViewData())
            {
                List<BidderResult> types = item.GetAllResult();

                CompareUtility<BjUniformity, ValueColumnDataModel> t = new CompareUtility<BjUniformity, ValueColumnDataModel>(new BjUniformityCompareDataModelHelpper());
                BjUniformity t1 = t.Compare(types, hashCodes[i++]);
                // Outcomes that carry any error message are left out of the list.
                if (t1.ErrorMessage.Count > 0) continue;
                t1.Owner = item;
                // The command parameter is the first result of the first datum item, so each group
                // needs at least one datum item with one result.
                t1.CommandParameter = item.DatumDataModel.Items[0].Results[0];
                qdBjlist.Add(t1);
            }

            _viewModel.QdBjlist = qdBjlist;
        }

        /// <summary>
        /// 把printInfo通过get方法 返回到 WorkManagerViewModel中
        /// </summary>
        /// <returns></returns>
        public override object GetReport()
        {
            List<BjUniformity> list = _viewModel.QdBjlist?.ToList();
            if (list == null) return null;

            // Last requires every row to have at least one item; rows are kept only when that last
            // item's CellLoc is 不均匀系数.
            list = list.Where(x =>
            {
                var lastOrDefault = x.Items.Last();
                if (lastOrDefault != null && lastOrDefault.CellLoc == "不均匀系数")
                    return true;
                else
                    return false;
            }).ToList();

            // A second pass keeps rows whose last result sits in a value column, checked with a
            // new predicate adapter on the shared locator service.
            list = list.Where(x =>
            {
                var lastOrDefault = x.Results.Last();
                var placeCond = new CellLocationPredicateAdapter() { StructCellLocationService = _structCellLocationService };
                return placeCond.IsValueColumn(lastOrDefault.Cell.Location);
            }).ToList();

            var reportItems = new List<ReportItem>();
            foreach (var item in list)
            {
                // One ReportItem is made per row, and that same object is passed to
                // CreateReportItem for each of the row's results.
                ReportItem report = item.CreateReportItem(this._rootService.Project);
                foreach (var result in item.Results)
                {
                    reportItems.Add(CreateReportItem(report, result, _document));
                }
            }

            // TableMode.Minutia picks the detailed report layout.
            PrintInfo printInfo = new PrintInfo(reportItems, TableMode.Minutia)
            {
                Function = this.Name,
                ModuleName = ControllerDescriptor.ModuleName,
            };
            return printInfo;
        }
    }
}
