/*
 * Pairs the report options with the comparison view model; both are set once, by the constructor,
 * because the setters are private.
 */
using System;
using QB.Core.ViewModels;

namespace QB.Core.Services
{
    /// <summary>
    /// 北京本地评标: the report of the compared sheets.
    /// </summary>
    [Serializable]
    public class ReportBjNative
    {
        public ReportBjNative(QbReportOptions options, CompareBjNativeViewModel viewModel)
        {
            Options = options;
            ViewModel = viewModel;
        }

        public QbReportOptions Options { get; private set; }

        public CompareBjNativeViewModel ViewModel { get; private set; }
    }
}
