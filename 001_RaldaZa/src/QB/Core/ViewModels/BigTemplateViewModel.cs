using System.Runtime.InteropServices;
using QB.Fx.Applications;
using QB.Core.Views;
using System.Windows.Input;
using System.Collections.ObjectModel;
using QB.Core.Services;
using QB.Core.DataModels;
using System.Windows;
using System.ComponentModel.Composition;

namespace QB.Core.ViewModels
{
   /// <summary>
   /// No creation policy is set. With default imports, MEF gives every importer the same instance
   /// and the same Templates state.
   /// </summary>
   [Export,ComVisible(false)]
    public class BigTemplateViewModel : ViewModel<IBigTemplateView>
    {
        public ICommand AddBigItemCommand { get; set; }

        public ICommand RemoveBigItemCommand { get; set; }

        public ICommand SaveBigTemplateCommand { get; set; }

        /// <summary>
        /// Observable, so adding or removing items refreshes bound lists.
        /// </summary>
        public ObservableCollection<BigTemplateDataModel> Templates { get; set; }

        public BigTemplateDataModel TemPlateItem { get; set; }

        public bool UpdateComBox { get; set; }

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
    }
}
