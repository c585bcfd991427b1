/*
 * Holds the list of catalog comparison results and the row picked from it for a details view, and
 * shows that view as a modal dialog over a given owner.
 */
using System.Collections.Generic;
using QB.Fx.Applications;
using QB.Core.Views;
using System.ComponentModel.Composition;
using System.Windows;
using QB.Core.DataModels;

namespace QB.Core.ViewModels
{
    /// <summary>
    /// NonShared makes each import a new instance, so one comparison's details do not carry into
    /// another.
    /// </summary>
    [Export,System.Runtime.InteropServices.ComVisible(false), PartCreationPolicy(CreationPolicy.NonShared)]
    public class CatalogCompareDetailsViewModel : ViewModel<ICatalogCompareDetailsView>
    {
        public List<CatalogCompareResult> Details { get; set; }

        public CatalogCompareResult SelectedItem { get; set; }

        public void ShowDialog(object owner)
        {
            View.ShowDialog(owner);
        }
    }
}
