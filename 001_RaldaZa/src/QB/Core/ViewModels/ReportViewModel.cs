/*
 * Carries a list of ReportItem entries and two export commands for a report view, all assigned by
 * other code.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Input;
using QB.Core.DataModels;
using QB.Core.Views;
using QB.Fx.Applications;
using QB.Main;
using QB.Main.Modules.Domain;
using QB.Model;


namespace QB.Core.ViewModels
{
    [Export]
    [ComVisible(false)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ReportViewModel : ViewModel<IReportView>
    {
        public List<ReportItem> Report { get; set;}

        public ICommand ExportHtmlCommand{ get; set; }
        public ICommand ExprotExcelCommand { get; set; }


        /// <summary>
        /// Only forwards the owner to the view; any result the view's ShowDialog gives is dropped.
        /// </summary>
        public void ShowDialog(Object owner)
        {
            View.ShowDialog(owner);

        }

    }
}
