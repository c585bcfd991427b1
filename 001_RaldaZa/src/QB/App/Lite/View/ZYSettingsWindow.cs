using System.Windows;
using System.Windows.Controls;
using QB.Core.ViewModels;
using QB.Core.Views;

namespace QB.App.Lite.View
{
    /// <summary>
    /// The main items and materials settings window (主要项目及材料设置; its XAML is not in the
    /// repository, built in code): the report file it attaches (_txtReportXmlFile), the settings'
    /// view model (evsvm) and the view model of the main materials and equipment it offers (clsbvm).
    /// Closing it hides it, so QbService shows the same window again on its next call.
    /// </summary>
    public class ZYSettingsWindow : Window, IZYSettingsView
    {
        public readonly TextBox _txtReportXmlFile;

        public readonly ZYSettingsViewModel evsvm;

        public readonly ZYCLItemListViewModel clsbvm;

        public ZYSettingsWindow()
        {
            this.Title = "主要项目及材料设置";
            this.Width = 800;
            this.Height = 600;
            this.evsvm = new ZYSettingsViewModel();
            this.clsbvm = new ZYCLItemListViewModel();
            this._txtReportXmlFile = new TextBox { IsReadOnly = true };
            DockPanel panel = new DockPanel();
            DockPanel.SetDock(this._txtReportXmlFile, Dock.Top);
            panel.Children.Add(this._txtReportXmlFile);
            this.Content = panel;
            this.DataContext = this.evsvm;
            this.Closing += (sender, e) =>
            {
                e.Cancel = true;
                this.Hide();
            };
        }

        public void ShowDialog(object owner)
        {
            this.Owner = owner as Window;
            this.ShowDialog();
        }

        public void Show(object owner)
        {
            this.Owner = owner as Window;
            this.Show();
        }
    }
}
