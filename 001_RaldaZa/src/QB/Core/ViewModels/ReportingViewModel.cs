/*
 * Exposes one untyped SummaryView object to a ReportingView; no creation policy is set, so MEF's
 * default policy applies.
 */
using QB.Fx.Applications;
using QB.Core.Views;
using QB.Core.DataModels;
using System.ComponentModel.Composition;
using System.Runtime.InteropServices;
using QB.Core.Services;
using QB.Model;
using System.Data.SqlClient;

namespace QB.Core.ViewModels
{
    [Export]
    [ComVisible(false)]
    public class ReportingViewModel : ViewModel<ReportingView>
    {
        public object SummaryView { get; set; }


    }
}
