/*
 * A user control that fills itself with one StaticCustomGridView and builds a BaseDataContent over
 * that grid. Every refresh request goes to the same Fill(2) call on the content: SetUIProperty
 * with "Refresh()", CreateView2 and FireViewRefreshData. Invoking wraps the content's Current item
 * and passes it to RaiseInvokeData. Page, HtmlDataModel, NavigateUrl and Document are only stored
 * for callers to read back.
 */
using System;
using System.Windows.Forms;
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.装材汇总;

namespace RaldaZa.QD2013.BaseNavigation
{
    /// <summary>
    /// 装材汇总扩展视图的导航控件：以 field 所定的列显示其内容(Content)给出的数据；网页地址(NavigateUrl)只被记下。
    /// </summary>
    public class BaseDataNavigation : UserControl, IBaseDataNavigation, IAltBrower
    {
        private readonly BaseDataContent _content;

        private readonly UI.QD2013.JA自主平台0925.异步操作.StaticCustomGridView _grid;

        public BaseDataNavigation(object field, IAltBrower brower, RaldaZa.QD2013.IContent.IConvertAndValidate convertAndValidate, RaldaZa.QD2013.IContent.IReportContent reportContent)
        {
            this.Field = field;
            // The grid fills the control and is its only child; the content is built over this
            // same instance, so Grid and Content refer to one view.
            this._grid = new UI.QD2013.JA自主平台0925.异步操作.StaticCustomGridView { Dock = DockStyle.Fill };
            this._content = new BaseDataContent(this._grid);
            this.Controls.Add(this._grid);
        }

        /// <summary>
        /// 列的定义(XmglZcHzField 等)。
        /// </summary>
        public object Field { get; private set; }

        public string NavigateUrl { get; set; }

        public BaseDataContent Content
        {
            get { return this._content; }
        }

        public UI.QD2013.JA自主平台0925.异步操作.StaticCustomGridView Grid
        {
            get { return this._grid; }
        }

        public BaseDataContent GetContent()
        {
            return this._content;
        }

        /// <summary>
        /// The project's active catalog of the workspace the content was started on.
        /// </summary>
        public GcCatalog ActiveCatalog
        {
            // Returns null while the content has no workspace, so a missing catalog shows up as
            // null and not as an exception.
            get { return this._content.Workspace == null ? null : this._content.Workspace.ActiveCatalog; }
        }

        /// <summary>
        /// The page and the page model the grid is shown for (set by SetNavAndHtmlDataModel).
        /// </summary>
        public 装材汇总Page Page { get; private set; }

        public HtmlDataModel HtmlDataModel { get; private set; }

        public void SetNavAndHtmlDataModel(bool isNav, 装材汇总Page page, HtmlDataModel htmlDataModel)
        {
            this.Page = page;
            this.HtmlDataModel = htmlDataModel;
        }

        /// <summary>
        /// "Refresh()" loads the content's rows again and shows them; other names are kept as the last call.
        /// </summary>
        public void SetUIProperty(string name, params object[] args)
        {
            // The name is recorded before the test, so "Refresh()" is also kept as LastUIProperty;
            // the match is exact and case-sensitive, so "refresh()" is only recorded.
            this.LastUIProperty = name;
            if (name == "Refresh()")
                this._content.Fill(2);
        }

        public string LastUIProperty { get; private set; }

        /// <summary>
        /// Shows the content's current row first.
        /// </summary>
        public void CreateView2()
        {
            this._content.Fill(2);
        }

        public EventHandler<EventArgs<InvokeDataObj>> OnInvokeDataHandler { get; set; }

        public EventHandler<EventArgs<string>> OnChangeSpecialtyNameHandler { get; set; }

        public void ShowView(Control control)
        {
            // Adding the control to the target's Controls makes that target its parent, so showing
            // it in a second container takes it out of the first.
            this.Dock = DockStyle.Fill;
            control.Controls.Add(this);
        }

        public void Filter(string filter)
        {
        }

        public Form View
        {
            // FindForm walks the parent chain, so this is null until the control sits inside a
            // form.
            get { return this.FindForm(); }
        }

        public void FireViewRefreshData(EventArgs e)
        {
            this._content.Fill(2);
        }

        public NavigationMemento CurrentMemento
        {
            // No navigation state is kept, so callers always get null.
            get { return null; }
        }

        public void RaiseInvokeDataEvent(bool isReplace, bool isAuto)
        {
            this._content.RaiseInvokeData(new InvokeDataObj(this._content.Current));
        }

        public Document Document { get; set; }
    }
}
