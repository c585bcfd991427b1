/*
 * Holds the data and commands an evaluation summary view binds to: the bidders, the evaluation
 * results, a collection view, the selected result, and three report and export commands. Every
 * member is a plain settable property, so this class only carries state that other code assigns.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Runtime.InteropServices;
using System.Windows.Input;
using QB.Core.DataModels;
using QB.Core.Views;
using QB.Fx.Applications;
using QB.Model;

namespace QB.Core.ViewModels
{
    [Export]
    [ComVisible(false)]
    public class EvaluationSummaryViewModel : ViewModel<IEvaluationSummaryView>
    {
        public List<Bidder> Bidders { get; set; }

        public System.ComponentModel.ICollectionView ItemsView { get; set; }
        public IEnumerable<EvaluationResult> Results { get; set; }

        public System.Windows.Input.ICommand ShowReportCommand { get; set; }
        public System.Windows.Input.ICommand ExportHtmlCommand { get; set; }
        public System.Windows.Input.ICommand ExportExcelCommand { get; set; }

        public void ChangeBinding()
        {
        }
        public EvaluationResult SelectResult { get; set; }

        public bool SelectFromSummary { get; set; }
    }
}
