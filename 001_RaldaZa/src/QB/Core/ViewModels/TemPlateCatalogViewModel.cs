using System.Runtime.InteropServices;
using System.Collections.ObjectModel;
using QB.Core.DataModels;
using QB.Fx.Applications;
using QB.Core.Views;
using System.Windows.Input;
using System.Windows.Forms;
using System.ComponentModel.Composition;

namespace QB.Core.ViewModels
{
    /// <summary>
    /// Non-shared, so each catalog screen keeps its own Catalogs, SelectedCatalog and OldCatalog.
    /// </summary>
    [Export,ComVisible(false), PartCreationPolicy(CreationPolicy.NonShared)]
    public class TemPlateCatalogViewModel : ViewModel<ITemPlateCatalogView>
    {
        public ICommand AddTemPlateCommand { get; set; }

        public ICommand RemoveTemPlateCommand { get; set; }

        public ICommand UpdateAttributeCommand { get; set; }

        /// <summary>
        /// Observable, so adding or removing catalogs updates the bound tree.
        /// </summary>
        public ObservableCollection<TemPlateCatalogDateModel> Catalogs { get; set; }

        public TemPlateCatalogDateModel SelectedCatalog { get; set; }

        public TemPlateCatalogDateModel OldCatalog { get; set; }

        /// <summary>
        /// 原项目模板树
        /// </summary>
        public TemPlateCatalogTree OldTreeView { get; set; } = new TemPlateCatalogTree();

        /// <summary>
        /// 新项目模板树
        /// </summary>
        public TemPlateCatalogTree NewTreeView { get; set; } = new TemPlateCatalogTree();

        /// <summary>
        /// The node selected in either tree.
        /// </summary>
        public TemPlateCatalogDateModel SelectedNode { get; set; }

        /// <summary>
        /// The catalog the trees are shown for; while it is null the dialog opens with the trees as they are.
        /// </summary>
        public TemPlateCatalogDateModel Catalog { get; set; }

    }
}
