/*
 * Runs one bid-price comparison module. Run posts a progress message, and Show fills the view
 * model with comparison rows unless a conversion already succeeded or the comparison failed.
 * GetReport turns those rows into report items for printing. GetResult takes the data models for
 * the project's valid tenders, keeps those whose TopVisibility is false, and gives each one the
 * Price of the QbList entry that shares its DatumIndex. CreateReportItem reads each bidder
 * result's cell location to decide how the bidder price is read and scaled. Shutdown clears shared
 * state and drops the view model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using QB.Core.Evaluations;
using QB.Core.ViewModels;
using QB.Core.Controllers.Reporting;
using QB.Model;
using QB.Core.DataModels;
using System.Windows.Input;

namespace QB.Core.Controllers
{
    [System.Runtime.InteropServices.ComVisible(false)]
    [Export(typeof(IEvaluationController))]
    [ExportMetadata("Key", "1ADC3BA7-DC2D-464D-9E08-71EECE119E43")]
    [Export(typeof(IReportService))]
    public partial class CompareBjNagetiveController : BjNativeEvaluation
    {
        /// <summary>
        /// Exposes the view-model field held by the base evaluation; after Shutdown it is null.
        /// </summary>
        public override object ViewModel
        {
            get { return _viewModel; }
        }

        /// <summary>
        /// 运行
        /// </summary>
        public override void Run()
        {
            // Run does no comparison itself: it only hands this message to the progress service
            // under the 标价比较 label.
            var message = new CompareBjNativeMessage();
            this.progressService.Message("标价比较......", message);
        }

        /// <summary>
        /// 作用主要是更新 _viewModel的属性。保存一些该功能运行可能要用的有些数据
        /// </summary>
        public override void Shutdown()
        {
            // With no view model only the base shutdown runs. Otherwise the base shutdown is
            // skipped and this method does its own cleanup in order: Clear, then BatchRemove on
            // the view model, then drop the reference.
            if (_viewModel == null)
            {
                base.Shutdown();
                return;
            }
            this.Clear();
            ((CompareBjNagetiveViewModel)_viewModel).BatchRemove();
            _viewModel = null;
        }

        public override object Show()
        {
            // The rows are recomputed only when no conversion succeeded and the last comparison
            // succeeded. In every other case the current view model is returned as it is.
            if (this.IsConversionSuccess || !((CompareBjNagetiveViewModel)this._viewModel).IsCompareSuccess) return _viewModel;

            GetResult();

            return _viewModel;
        }

        /// <summary>
        /// 获取结果（用于比较）
        /// </summary>
        /// <returns></returns>
        public void GetResult()
        {
            // Only the project's valid tenders feed the comparison rows.
            List<Bidder> TbList = this._rootService.Project.GetValidTenderList();

            // Rows with TopVisibility true are dropped, and each kept row is changed in place. Its
            // ControlPrice becomes the Price of the first QbList entry with the same DatumIndex.
            // First throws when no entry matches, so every kept row needs a partner in QbList.
            var tmpData = this
                  .GetQdBqDataModel(TbList).Where(k => k.TopVisibility == false)
                  .Select(k =>
                          {
                              k.ControlPrice = this.QbList.First(q => q.DatumIndex == k.DatumIndex).Price;
                              return k;
                          })
                  .ToList();

            (this._viewModel as CompareBjNagetiveViewModel).QdBjlist = tmpData;
        }

        /// <summary>
        /// 创建 项目一览表
        /// </summary>
        /// <param name="r"></param>
        /// <param name="result"></param>
        /// <param name="doc"></param>
        /// <returns></returns>
        private ReportItem CreateReportItem(ReportItem r, BidderResult result, Document doc)
        {
            // A new locator is built on every call. Its three Locate queries test whether the
            // result's cell location matches QdBqDataModel, AlternateQdBqDataModel or
            // ValueColumnDataModel; FirstOrDefault gives null when nothing matches.
            StructCellLocationService _structCellLocationService = new StructCellLocationService(true, LocateUtils.ExcelCellStringToCellResultList);

            var placeCap = _structCellLocationService.Locate<QdBqDataModel>(result.Cell.Location).FirstOrDefault();
            var placeAlternateCol = _structCellLocationService.Locate<AlternateQdBqDataModel>(result.Cell.Location).FirstOrDefault();
            var valCol = _structCellLocationService.Locate<ValueColumnDataModel>(result.Cell.Location).FirstOrDefault();

            // First case: a QdBqDataModel match with no value column takes the raw data as the
            // price, unscaled.
            if (placeCap != null && valCol == null)
            {
                r.BidderPrice = result.Data.ToDecimal();

                // The build number and order number are copied only when the project's edition
                // check passes. Every return path below repeats this step.
                if (doc.Project.lookUpEditionUpper(RaldaZa.Framework.AppManager.ProductInfo.AppInfoObject))
                {
                    r.BuildNumber = result.Id;
                    r.BidderOrderNumer = result.OrderNumber;
                }
                return r;
            }
            // Reached with a QdBqDataModel match that also has a value column but no alternate
            // column.
            if (placeCap != null && placeAlternateCol == null)
            {
                ValueColumnDataModel model = new ValueColumnDataModel(result);
                // An IsJe of 0 keeps the raw value. Otherwise an IsJd of 0 divides by 1000, an
                // IsWa of 0 divides by 10000, and anything else keeps the raw value. Example: data
                // 25000 gives 25 when IsJd is 0, and 2.5 when IsJd is nonzero and IsWa is 0.
                if (model.IsJe == 0)
                {
                    r.BidderPrice = result.Data.ToDecimal();
                    if (doc.Project.lookUpEditionUpper(RaldaZa.Framework.AppManager.ProductInfo.AppInfoObject))
                    {
                        r.BuildNumber = result.Id;
                        r.BidderOrderNumer = result.OrderNumber;
                    }
                    return r;
                }
                // These flags are tested in order, so IsJd takes priority over IsWa when both are
                // 0.
                if (model.IsJd == 0)
                    r.BidderPrice = result.Data.ToDecimal() / 1000;
                else if (model.IsWa == 0)
                    r.BidderPrice = result.Data.ToDecimal() / 10000;
                else
                    r.BidderPrice = result.Data.ToDecimal();

                if (doc.Project.lookUpEditionUpper(RaldaZa.Framework.AppManager.ProductInfo.AppInfoObject))
                {
                    r.BuildNumber = result.Id;
                    r.BidderOrderNumer = result.OrderNumber;
                }
                return r;
            }

            // All remaining cases, including a result with no QdBqDataModel match at all, wrap the
            // result as an AlternateQdBqDataModel. Its flags are read through a
            // ValueColumnDataModel-typed reference.
            AlternateQdBqDataModel dm1 = new AlternateQdBqDataModel(result);
            ValueColumnDataModel valueColumnDataModel = dm1;
            if (valueColumnDataModel.IsJe == 0)
            {
                r.BidderPrice = result.Data.ToDecimal();
                if (doc.Project.lookUpEditionUpper(RaldaZa.Framework.AppManager.ProductInfo.AppInfoObject))
                {
                    r.BuildNumber = result.Id;
                    r.BidderOrderNumer = result.OrderNumber;
                }
                return r;
            }
            if (valueColumnDataModel.IsJd == 0)
                r.BidderPrice = result.Data.ToDecimal() / 1000;
            else if (valueColumnDataModel.IsWa == 0)
                r.BidderPrice = result.Data.ToDecimal() / 10000;
            else
                r.BidderPrice = result.Data.ToDecimal();

            // The scaled price and dm1.BqJe go to the rule service, and the returned index chooses
            // the final price. Below 0 restores the raw, unscaled data; 0 uses BqJe; above 0 uses
            // BqJe_JD. So the scaling above only serves as an input to this choice.
            int index = new BjNegativeRulableService(result.Owner, doc).GetAlternateQdqd(r.BidderPrice, dm1.BqJe, result.Cell.Location);
            if (index < 0)
                r.BidderPrice = result.Data.ToDecimal();
            else if (index == 0)
                r.BidderPrice = dm1.BqJe;
            else
                r.BidderPrice = dm1.BqJe_JD;

            if (doc.Project.lookUpEditionUpper(RaldaZa.Framework.AppManager.ProductInfo.AppInfoObject))
            {
                r.BuildNumber = result.Id;
                r.BidderOrderNumer = result.OrderNumber;
            }
            return r;
        }

        /// <summary>
        /// 把printInfo通过get方法 返回到 WorkManagerViewModel中
        /// </summary>
        /// <returns></returns>
        public override object GetReport()
        {
            // Returns null when no rows have been computed yet, for example before Show has called
            // GetResult.
            CompareBjNagetiveViewModel _compareBjviewModel = this._viewModel as CompareBjNagetiveViewModel;

            List<QdBqDataModel> list = _compareBjviewModel.QdBjlist;
            if (list == null) return null;

            var reportItems = new List<ReportItem>();
            foreach (var item in list)
            {
                // 标价里面可能包含警告信息
                ReportItem report = new ReportItem(Project)
                {
                    ItemName = item.Name,
                    ItemInfo = item.TableIndexInfo,
                };
                // A row with any Filed entry adds one item that carries only its name and table
                // info, with no price. Every other row adds one item per bidder result. Each of
                // those items starts from a fresh ReportItem, so results never share fields.
                if (item.Filed.Count > 0)
                {
                    reportItems.Add(report);
                    continue;
                }

                foreach (BidderResult result in item.Results)
                {
                    reportItems.Add(CreateReportItem(new ReportItem(Project) { ItemName = item.Name, ItemInfo = item.TableIndexInfo }, result, _document));
                }
            }

            // TableMode.Normal picks the report layout, and Function and ModuleName label the
            // printout.
            PrintInfo printInfo = new PrintInfo(reportItems, TableMode.Normal)
            {
                Function = this.Name,
                ModuleName = ControllerDescriptor.ModuleName,
            };
            return printInfo;
        }
    }
}
