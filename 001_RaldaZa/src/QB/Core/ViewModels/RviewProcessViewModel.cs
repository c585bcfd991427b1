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

        /// <summary>
        /// Each loaded catalog with its element of the template index (Template.xml).
        /// </summary>
        public System.Collections.Generic.Dictionary<QB.Core.DataModels.TemPlateCatalogDateModel, System.Xml.Linq.XElement> Dictory { get; } = new System.Collections.Generic.Dictionary<QB.Core.DataModels.TemPlateCatalogDateModel, System.Xml.Linq.XElement>();

        /// <summary>
        /// Keeps the catalog's index element (a catalog loaded again replaces its element).
        /// </summary>
        public void LoadDictory(QB.Core.DataModels.TemPlateCatalogDateModel catalog, System.Xml.Linq.XElement node)
        {
            Dictory[catalog] = node;
        }

        public ICommand SaveProTemplateCommand { get; set; }

        public ICommand AddProItemCommand { get; set; }

        public ICommand RemovProItemCommand { get; set; }
    }
}
