using System;
using System.ComponentModel.Composition;
using System.Runtime.InteropServices;
using QB.Core.Views;
using QB.Fx.Applications;

namespace QB.Core.ViewModels
{
    [Export]
    [ComVisible(false)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Serializable]
    public class ZYSettingsViewModel : ViewModel<IZYSettingsView>
    {
        public object CatalogsView { get; set; }
        public object ZYXMItemsView { get; set; }
        public object ZYCLItemsView { get; set; }
        public int SelectedIndex { get; set; }
        public string WindowName { get; set; }

        /// <summary>
        /// The report file the settings attach (QbService.ShowZYSettings).
        /// </summary>
        public string ReportXmlFilePath { get; set; }

        /// <summary>
        /// ShowDialog is modal. Show opens the same window without waiting, so the owner stays
        /// usable.
        /// </summary>
        public void ShowDialog(object owner)
        {
            View.ShowDialog(owner);
        }

        public void Show(object owner)
        {
            View.Show(owner);
        }
    }
}
