/*
 * Holds the state an IEvaluationLayoutView binds to: two content slots typed as object, a name and
 * a review text, two flags, four commands, and a list of evaluation controllers with a selected
 * one.
 */
namespace QB.Core.ViewModels
{
    using QB.Core.Controllers;
    using QB.Core.Views;
    using QB.Fx.Applications;
    using System.Collections.ObjectModel;
    using System.ComponentModel.Composition;
    using System.Runtime.InteropServices;
    using System.Windows;
    using System.Windows.Input;

    /// <summary>
    /// Export lets MEF compose this model by its own type, and ComVisible(false) keeps it hidden
    /// from COM.
    /// </summary>
    [ComVisible(false), Export]
    public class EvaluationLayoutViewModel : ViewModel<IEvaluationLayoutView>
    {
        public object ContentView { get; set; }

        public object ValidationResultsView { get; set; }

        public string CurrentName { get; set; }

        public string ReviewContent { get; set; }

        public bool IsSumChecked { get; set; }

        public bool BoolZbDog { get; set; }

        public ICommand BjpcCommand { get; set; }

        public ICommand BjyzxCommand { get; set; }

        public ICommand ShowCommand { get; set; }

        public ICommand ShowSummaryCommand { get; set; }

        /// <summary>
        /// Nothing here ties this to Evaluations, so whoever sets either must keep them consistent.
        /// </summary>
        public IEvaluationController SelectedItem { get; set; }

        public ObservableCollection<IEvaluationController> Evaluations { get; set; }
    }
}
