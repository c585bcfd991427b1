using System;
using System.Windows.Forms;
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.QDCommon;

namespace RaldaZa.QD2013.BaseNavigation
{
    /// <summary>
    /// Callers set the handlers as properties; each one replaces the previous handler instead of
    /// adding to it.
    /// </summary>
    public interface IBaseDataNavigation : IDisposable
    {
        EventHandler<EventArgs<InvokeDataObj>> OnInvokeDataHandler { get; set; }

        EventHandler<EventArgs<string>> OnChangeSpecialtyNameHandler { get; set; }

        /// <summary>
        /// Hosts the view inside the given container control.
        /// </summary>
        void ShowView(Control control);

        void Filter(string filter);

        Form View { get; }

        /// <summary>
        /// Tells the view that its data must be shown again (the hosting pane calls it from its
        /// own RefreshData).
        /// </summary>
        void FireViewRefreshData(EventArgs e);

        /// <summary>
        /// What the view keeps of its state (null until it keeps something).
        /// </summary>
        NavigationMemento CurrentMemento { get; }

        /// <summary>
        /// Calls the view's current data again (as a double click on it does); isReplace asks to replace the
        /// current item with it, isAuto to let the host choose.
        /// </summary>
        void RaiseInvokeDataEvent(bool isReplace, bool isAuto);

        /// <summary>
        /// The form the view is placed in (null while it is on none).
        /// </summary>
        Form FindForm();

        /// <summary>
        /// The project document the view reads.
        /// </summary>
        RaldaZa.QD2013.Model.Document Document { get; set; }

        /// <summary>
        /// How the view is docked in its container.
        /// </summary>
        DockStyle Dock { get; set; }

        /// <summary>
        /// The data the view shows (null for a view that shows no data set).
        /// </summary>
        BaseDataContent Content { get; }

        BaseDataContent GetContent();

        /// <summary>
        /// The grid the view shows its data in (null for a view without one).
        /// </summary>
        UI.QD2013.JA自主平台0925.异步操作.StaticCustomGridView Grid { get; }

        /// <summary>
        /// The catalog the view is on.
        /// </summary>
        RaldaZa.QD2013.Model.GcCatalog ActiveCatalog { get; }

        void SetUIProperty(string name, params object[] args);

        void SetNavAndHtmlDataModel(bool isNav, RaldaZa.QD2013.装材汇总.装材汇总Page page, RaldaZa.QD2013.装材汇总.HtmlDataModel htmlDataModel);

        /// <summary>
        /// Builds the view again for its current data.
        /// </summary>
        void CreateView2();
    }
}
