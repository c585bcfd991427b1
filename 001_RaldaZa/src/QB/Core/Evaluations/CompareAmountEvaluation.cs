/*
 * Lists the checked bidders in ascending order with the total price of each one's document, and
 * reports them two ways. Compare collects one AmountCompareDataModel per checked bidder and sorts
 * the list. Run then extracts each entry's document through DefaultBiddingChecker, copies the
 * models from its parse result into the entry's Column, stores the list on the view model, and
 * adds a detail report and a list report.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

using QB.Core.Controllers;
using QB.Core.DataModels;
using QB.Core.Dto;
using QB.Core.Services;
using QB.Core.ViewModels;
using QB.Infrastructure.Interfaces;
using QB.Model;

namespace QB.Core.Evaluations
{
    /// <summary>
    /// 招标人要求的投标汇总方法
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public class CompareAmountEvaluation : EvaluationControllerBase, IEvaluationController
    {
        private CompareAmountViewModel _viewModel;

        public CompareAmountEvaluation()
            : base("报价汇总")
        {
        }

        /// <summary>
        /// The run without a window is the run itself (its rows are the view model's).
        /// </summary>
        public override void RunOnly()
        {
            this.Run();
        }

        public override object ViewModel
        {
            get { return this._viewModel; }
        }

        /// <summary>
        /// When Compare finds no checked result it leaves results null, so ForEach throws
        /// NullReferenceException and the general catch marks the run failed and logs it.
        /// </summary>
        public override void Run()
        {
            try
            {
                List<AmountCompareDataModel> results;
                Compare( false,out results);
                CompareAmountViewModel viewModel = new CompareAmountViewModel();
                results.ForEach(delegate (AmountCompareDataModel amountCD)
                        {
                            // If the extracted document's ParseResult is not a
                            // List<AmountCompareDataModel>, the cast gives null and
                            // GetAmountDataModels throws on it, which also ends in the general
                            // catch.
                            Document document = new DefaultBiddingChecker().Extract(amountCD.TDocument, this.QbConfigProperties.IncomeProductType, this.QbConfigProperties.DecimalPlaces);
                            amountCD.Column = this.GetAmountDataModels(document.ParseResult as List<AmountCompareDataModel>);
                        });
                viewModel.AmountCompareDataModels = results;
                _viewModel = viewModel;
                this.ReportList.Add(new ReportAmountDetail(new QbReportOptions(100, -1, this.QbConfigProperties.DecimalPlaces, "报价汇总", true, 8, true, this.QbConfigProperties.CompanyName), this._viewModel));
                this.ReportList.Add(new ReportAmount(new QbReportOptions(0, 1, this.QbConfigProperties.DecimalPlaces, "清单明细报价", false, 0, true, this.QbConfigProperties.CompanyName), this._viewModel));
            }
            catch (BaseWarningException baseWarningException)
            {
                this.Status = ControllerStatus.Fail;
                this.ErrorMessage = baseWarningException.Message;
            }
            catch (Exception ex)
            {
                this.Status = ControllerStatus.Fail;
                this.ErrorMessage = "评标方法：程序运行错误:" + ex.Message;
                LogService.SaveRunLog(new LogModel(ex, this.ErrorMessage), false);
            }
        }

        /// <summary>
        /// Returns false with null results when there is no checked result; otherwise returns true
        /// with the ordered list.
        /// </summary>
        protected bool Compare(bool IgnoreSubtotal, out List<AmountCompareDataModel> results)
        {
            if (this.BidOpenResultList == null || this.BidOpenResultList.Where(x => x.BiddingCheck == true).Count() == 0)
            {
                results = null;
                return false;
            }
            // Takes each bid-open result's bidder that has at least one checked result, so a
            // bidder with two checked results is listed twice.
            List<Bidder> bidders = (from x in this.BidOpenResultList select x.Bidder into birder
                                    where (from x in this.BidOpenResultList
                                           where (x.Bidder == birder && x.BiddingCheck == true)
                                           select x).Count() > 0
                                    select birder).ToList();
            List<AmountCompareDataModel> list = new List<AmountCompareDataModel>();
            foreach (Bidder item in bidders)
            {
                Bidder i = item;
                if (!this.BidOpenResultList.Any((BidderResult x) => x.Bidder == i && x.BiddingCheck == true))
                {
                }
                else
                {
                    string text;
                    var doc = item.Document;
                    var price = item.Document.GetTotalPrice(out text);
                    AmountCompareDataModel item2 = new AmountCompareDataModel
                    {
                        Bidder = item,
                        TotalPrice = price,
                        TDocument = doc
                    };
                    list.Add(item2);
                }
            }
            // With no entries, the document path and part name are read from the JSS host under
            // I.15 and documents are resolved through them. Every bidder is then listed with a
            // zero total.
            if (list.Count() == 0)
            {
                string text2;
                text2 = new JzwContext(this.QbConfigProperties.JssHost).GetJson("Bidding", "I.15", "Document.Document路径", "1");

                string text3 = new JzwContext(this.QbConfigProperties.JssHost).GetJson("Bidding", "I.15", "DocumentpPart.DocumentpPart名称", "1");
                DeviationUnitSetup data = new DeviationUnitSetup(text2, text3);
                this.ResolveDocumentByDataHandler(data);
                foreach (Bidder item3 in bidders)
                {
                    list.Add(new AmountCompareDataModel
                    {
                        Bidder = item3,
                        TotalPrice = 0m
                    });
                }
            }
            // Bidders whose own BiddingCheck is false sort with key 0, and checked ones sort by
            // total. For an unchecked bidder and checked totals 300 and 100, the order is the
            // unchecked bidder, then 100, then 300; ties keep list order.
            results = (from l in list
                       orderby (!l.Bidder.BiddingCheck) ? 0m : l.TotalPrice
                       select l).ToList();
            return true;
        }

        /// <summary>
        /// Copies each model field by field with Column set to null, so the copies carry no nested
        /// columns; a null argument makes Select throw ArgumentNullException.
        /// </summary>
        protected List<AmountCompareDataModel> GetAmountDataModels(List<AmountCompareDataModel> CompareList)
        {
            var result = CompareList.Select(
                x => new AmountCompareDataModel
                {
                    Bidder = x.Bidder,
                    BiddingCheck = x.BiddingCheck,
                    Color = x.Color,
                    Column = null,
                    Document = x.Document,
                    TDocument = x.TDocument,
                    TotalPrice = x.TotalPrice
                }).ToList();
            return result;
        }
    }
}
