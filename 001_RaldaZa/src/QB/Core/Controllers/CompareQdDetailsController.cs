/*
 * Holds the state of a bill-item detail comparison view: the owner window, the ZBDocuments
 * collection, the bidders, the per-item compare results and a show-all switch. It is exported to
 * MEF as its own type with NonShared creation. Setting DisplayAll stores the flag and then calls
 * QdValueRefresh. The Filter predicate admits only Catalog objects whose MC is not "111".
 */
namespace QB.Core.Controllers
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.Composition;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using System.Collections.ObjectModel;
    using QB.Core.DataModels;
    using QB.Core.ViewModels;
    using QB.Model;

    [ComVisible(false)]
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class CompareQdDetailsController
    {
        private object _ownerWindow;

        private ObservableCollection<Document> _documents;

        private ObservableCollection<Bidder> _bidders;

        private bool _displayAll;

        /// <summary>
        /// With no importing constructor, MEF uses this parameterless one; every collection and the
        /// owner window stay null until a caller sets them.
        /// </summary>
        public CompareQdDetailsController()
        {
        }

        public object OwnerWindow
        {
            get { return _ownerWindow; }
            set { _ownerWindow = value; }
        }

        public ObservableCollection<Document> ZBDocuments
        {
            get { return _documents; }
            set { _documents = value; }
        }
        public ObservableCollection<Bidder> Bidders
        {
            get { return _bidders; }
            set { _bidders = value; }
        }

        /// <summary>
        /// Null until assigned; nothing in this class fills it.
        /// </summary>
        public List<QdItemCompareResult> Results { get; set; }

        public bool DisplayAll
        {
            get { return _displayAll; }
            set
            {
                // The field is written before the refresh so QdValueRefresh reads the new value;
                // the refresh runs on every set, even when the value is unchanged.
                _displayAll = value;
                QdValueRefresh();
            }
        }

        public void Initialize()
        {
        }

        public void Run()
        {
        }

        public void Shutdown()
        {
        }

        private void _qdListViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {

        }

        private void _layoutViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {

        }
        private void _catalogTreeViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {

        }
        #region Search Box

        private void QdValueRefresh()
        {

        }
        /// <summary>
        /// Accepts only non-null Catalog objects. Any other object type is rejected, and so is a
        /// catalog whose MC (name) is exactly "111".
        /// </summary>
        private bool Filter(object o)
        {
            // The as-cast gives null for any non-Catalog object, which the null check rejects: a
            // Bidder gives false, and a Catalog with MC "abc" gives true.
            var c = o as Catalog;
            return c != null && c.MC != "111";
        }
        #endregion

        #region 功能

        public void Focus()
        {

        }

        public void Focus(Bidder bidder)
        {

        }

        public void Focus(QdItemCompareResult obj)
        {

        }
        #endregion
    }
}
