/*
 * Holds an owner window and the catalog and current-template views as untyped objects for a layout
 * view, and shows that view as a modal dialog.
 */
using System.Runtime.InteropServices;
using System.ComponentModel.Composition;
using QB.Core.DataModels;
using QB.Fx.Applications;
using QB.Core.Views;
using System.Windows;

namespace QB.Core.ViewModels
{
    [Export,ComVisible(false), PartCreationPolicy(CreationPolicy.NonShared)]
    public class TemplateManageLayoutViewModel : ViewModel<ITemplateManageLayoutView>
    {
        public object OwnerWindow { get; set; }

        public object CatalogView { get; set; }

        public object CurrentTemplateView { get; set; }

        public void ShowDialog()
        {
            // Null is passed, so the dialog opens with no owner; OwnerWindow is not read here.
            this.View.ShowDialog(null);
        }
    }
}
