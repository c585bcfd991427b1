using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using QB.Fx.Applications;
using QB.Core.Views;
using System.Windows.Input;
using QB.Main.Modules.Domain;
using System.ComponentModel.Composition;

namespace QB.Core.ViewModels
{
    [Export,ComVisible(false)]
    public class RviewProcessViewModel:ViewModel<IRviewProcessView>
    {
        /// <summary>
        /// Holds EvalItem rows, and adding or removing rows updates the bound grid.
        /// </summary>
        public ObservableCollection<EvalItem> EvaluaTemplates { get; set; }

        public EvalItem SelectItem { get; set; }

        public ICommand SaveProTemplateCommand { get; set; }

        public ICommand AddProItemCommand { get; set; }

        public ICommand RemovProItemCommand { get; set; }
    }
}
