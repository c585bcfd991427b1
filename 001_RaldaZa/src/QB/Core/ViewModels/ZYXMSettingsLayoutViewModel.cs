/*
 * Holds the catalog and item views of a settings layout as untyped objects; the model is
 * Serializable and exported to MEF without a creation policy.
 */
using System;
using System.ComponentModel.Composition;
using System.Runtime.InteropServices;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using QB.Core.Views;
using QB.Fx.Applications;
using QB.Model;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows;
using System.Windows.Forms;

namespace QB.Core.ViewModels
{
    [Export]
    [Serializable]
    [ComVisible(false)]
    public class ZYXMSettingsLayoutViewModel : ViewModel<IZYXMSettingsLayoutView>
    {
        /// <summary>
        /// Typed as object, so any view instance can be assigned here without a cast.
        /// </summary>
        public object CatalogsView { get; set; }
        public object ItemsView { get; set; }

        public void ShowDialog(object owner)
        {
        }
    }
}
