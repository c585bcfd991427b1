/*
 * Carries the state of an IZYXMItemListView over IXmItem entries: the items shown, the full set,
 * the FB and CS subsets, filter text, two rich-box texts, two check flags, a report path and ten
 * commands. The constructor that takes a source starts XmItems and AllData on the same sequence
 * reference, so later reassigning one leaves the other as it was.
 */
namespace QB.Core.ViewModels
{
    using QB.Core.Views;
    using QB.Fx.Applications;
    using QB.Model;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Runtime.InteropServices;
    using System.Windows.Input;

    [Serializable, ComVisible(false), Export]
    public class ZYXMItemListViewModel : ViewModel<IZYXMItemListView>
    {
        public ICommand SelectAllCommand { get; set; }

        public ICommand CancelSelectAllCommand { get; set; }

        public ICommand SearchCommand { get; set; }

        public ICommand ResetCommand { get; set; }

        public ICommand RadionCommand { get; set; }

        public ICommand batchSelectCommand { get; set; }

        public ICommand batchCancelCommand { get; set; }

        public ICommand ImportExcelCommand { get; set; }

        public ICommand ExportXmXmlCommand { get; set; }

        public ICommand ImportXmXmlCommand { get; set; }

        public string ReportXmlFilePath { get; set; }

        public QB.Model.Document Document { get; set; }

        public string FilterText { get; set; }

        public IEnumerable<IXmItem> XmItems { get; set; }

        public IEnumerable<IXmItem> AllData { get; set; }

        public IEnumerable<IXmItem> FBXmItems { get; set; }

        public IEnumerable<IXmItem> CSXmItems { get; set; }

        public IXmItem SelectedItem { get; set; }

        public string QdtzRichBoxText { get; set; }

        public string JsgzRichBoxText { get; set; }

        public bool IsFxChecked { get; set; }

        public bool IsCSChecked { get; set; }

        /// <summary>
        /// An empty list (MEF makes it so).
        /// </summary>
        public ZYXMItemListViewModel()
        {
        }

        /// <summary>
        /// The main-item list of the given items: all of them shown (XmItems) and kept (AllData).
        /// </summary>
        public ZYXMItemListViewModel(IEnumerable<IXmItem> source)
            : this()
        {
            // Both properties get the same reference, not a copy. If source is a deferred query,
            // each enumeration runs it again, and a null source leaves both properties null.
            this.XmItems = source;
            this.AllData = source;
        }
    }
}
