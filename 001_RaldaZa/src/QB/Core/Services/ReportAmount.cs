using System;
using QB.Core.ViewModels;

namespace QB.Core.Services
{
    /// <summary>
    /// 清单明细报价: the report of the bidders' price rows, per unit project.
    /// </summary>
    [Serializable]
    public class ReportAmount
    {
        public ReportAmount(QbReportOptions options, CompareAmountViewModel viewModel)
        {
            Options = options;
            ViewModel = viewModel;
        }

        public QbReportOptions Options { get; private set; }

        public CompareAmountViewModel ViewModel { get; private set; }
    }

    /// <summary>
    /// 报价汇总: the report of the bidders' totals.
    /// </summary>
    [Serializable]
    public class ReportAmountDetail : ReportAmount
    {
        public ReportAmountDetail(QbReportOptions options, CompareAmountViewModel viewModel)
            : base(options, viewModel)
        {
        }
    }
}
