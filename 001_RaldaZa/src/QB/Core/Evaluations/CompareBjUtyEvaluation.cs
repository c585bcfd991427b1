namespace QB.Core.Evaluations
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.InteropServices;
    using QB.Core.Controllers;
    using QB.Core.DataModels;
    using QB.Model;

    /// <summary>
    /// 报价一致性: in each bid, a bill item whose total (HJ) is not its quantity times its unit price
    /// (rounded to two places, as BjUniformity sums them) is listed; Value2 is the bid's item.
    /// </summary>
    [ComVisible(false)]
    public class CompareBjUtyEvaluation : EvaluationControllerBase
    {
        public CompareBjUtyEvaluation()
            : base("报价一致性")
        {
        }

        public override void Run()
        {
            this.RunOnly();
        }

        public override void RunOnly()
        {
            this.EvaluationResult.Clear();
            for (int i = 0; i < this.Root.Bidders.Count && i < this.Root.ZBDocuments.Count; i++)
            {
                BidderResult bidderResult = new BidderResult(this.Root.Bidders[i], this.EvaluationResult);
                foreach (XmItem item in GetXmItems(this.Root.ZBDocuments[i]))
                {
                    decimal total = Math.Round(item.SL * item.DJ, 2, MidpointRounding.AwayFromZero);
                    if (total != item.HJ)
                    {
                        bidderResult.AddResult(new CompareResult(bidderResult)
                        {
                            Value2 = item,
                            IsValid = false,
                            Message = string.Format("清单金额与单价×工程量不等：{0} {1}，{2}×{3}={4}，合价{5}", item.BH, item.MC, item.SL, item.DJ, total, item.HJ)
                        });
                    }
                }
                this.JudgeResult(bidderResult);
                this.EvaluationResult.AddResult(bidderResult);
            }
        }

        protected QB.Core.ViewModels.ComPareBjUtyViewModel _viewModel;

        /// <summary>
        /// The view data the last GetResult built, and the hash code of each entry's results then.
        /// </summary>
        protected CompareBjUniformityServiceCollection _compareBjUniformityServiceCollection;

        protected List<int> hashCodes;

        /// <summary>
        /// The open project (its root is the evaluated one).
        /// </summary>
        protected QB.Core.Services.ProjectService _rootService;

        protected StructCellLocationService _structCellLocationService = new StructCellLocationService();

        protected ControllerDescriptor ControllerDescriptor = new ControllerDescriptor { ModuleName = "清标" };

        /// <summary>
        /// The tender's document.
        /// </summary>
        protected Document _document
        {
            get { return this.Root == null ? null : this.Root.TBDocuments.FirstOrDefault(); }
        }

        public override void Initialize(DocumentRoot root)
        {
            base.Initialize(root);
            if (_viewModel == null)
            {
                _viewModel = new QB.Core.ViewModels.ComPareBjUtyViewModel();
            }
            _viewModel.EvaluationResult = this.EvaluationResult;
            _rootService = new QB.Core.Services.ProjectService { Project = new QB.Main.Modules.Domain.Project { DocumentRoot = root } };
        }

        /// <summary>
        /// Builds the view data from the evaluation's result: one entry per bidder with results.
        /// </summary>
        protected void GetResult()
        {
            _compareBjUniformityServiceCollection = new CompareBjUniformityServiceCollection(this.EvaluationResult, _document);
            hashCodes = _compareBjUniformityServiceCollection.BuildViewData()
                .Select(s => CompareUtility<BjUniformity, ValueColumnDataModel>.GetResultsHashCode(s.GetAllResult())).ToList();
        }

        /// <summary>
        /// Empties the evaluation's result and the view data.
        /// </summary>
        protected void Clear()
        {
            if (this.EvaluationResult != null)
            {
                this.EvaluationResult.Clear();
            }
            _compareBjUniformityServiceCollection = null;
            hashCodes = null;
        }

        /// <summary>
        /// The report line of one bidder's result under the entry's line.
        /// </summary>
        protected ReportItem CreateReportItem(ReportItem report, BidderResult result, Document doc)
        {
            return new ReportItem
            {
                ZBDocument = doc,
                Bidder = result.Bidder,
                EvaluationName = report.EvaluationName,
                IsValid = result.IsValid,
                Reason = string.Join("；", result.Results.Select(r => r.Message)),
                According = result.Cell == null ? null : result.Cell.Location,
                Remark = report.Remark,
            };
        }
    }
}
