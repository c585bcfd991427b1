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

        /// <summary>What the layout shows (an Args: the catalog chosen and its comparisons).</summary>
        public object Args
        {
            get { return _args; }
            set { SetProperty(ref _args, value); }
        }
        private object _args;

        /// <summary>False while the catalog tree is being queried (the lists are not reloaded).</summary>
        public bool CanUpdate
        {
            get { return _canUpdate; }
            set { SetProperty(ref _canUpdate, value); }
        }
        private bool _canUpdate = true;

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
