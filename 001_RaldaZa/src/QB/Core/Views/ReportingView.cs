using QB.Fx.Applications;

namespace QB.Core.Views
{
    /// <summary>
    /// The reporting page (its XAML is not in the repository; built in code): it shows the view
    /// its view model holds as SummaryView (the evaluation summary).
    /// </summary>
    public class ReportingView : System.Windows.Controls.ContentControl, IView
    {
        public ReportingView()
        {
            this.SetBinding(ContentProperty, new System.Windows.Data.Binding("SummaryView"));
        }
    }
}
