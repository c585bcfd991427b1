/*
 * Hosts a web-based navigation grid for the StaticGC.Rate data inside a summary-page extension
 * panel. GenerateControl returns a new form each time. Each form's constructor builds one
 * BaseDataNavigation, docks it in pnl and subscribes to its content's OnInvokeData. Init binds
 * that grid's content to the rate data. CreateView2 gives the grid an HTML model and fills it. The
 * handler reacts to codes 311 and 323 raised by the content. Notify repaints or fully refreshes
 * the view after window-state changes. Every member reaches the grid through _navigation, which is
 * set only by the constructor or the Navigation setter.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.BaseNavigation;
using RaldaZa.QD2013.Interface;
using DevExpress.XtraEditors;
using RaldaZa.QD2013.Model;
using RaldaZa.Framework.Helper;
using RaldaZa.QD2013.装材汇总.装材汇总扩展.组件导航;

namespace RaldaZa.QD2013.装材汇总.装材汇总扩展.组件导航
{
    /// <summary>
    /// Extension entry that creates a new 组件导航Form on each GenerateControl call.
    /// </summary>
    public class 组件导航 : ZcHzViewExpansion
    {
        public override Control GenerateControl()
        {
            // Nothing is cached, so every host gets its own grid and its own event subscription.
            return new 组件导航Form();
        }

        public 组件导航()
        {
        }
    }
    /// <summary>
    /// Panel for 组件导航 over StaticGC.Rate with XmglRateField. It registers no name via
    /// AddNoExecMethodList, and its Init wires no grid events.
    /// </summary>
    public class 组件导航Form : 装材汇总基础扩展视图
    {
        RaldaZa.QD2013.BaseNavigation.IBaseDataNavigation _navigation;
        RaldaZa.QD2013.BaseNavigation.IBaseDataNavigation _nav;
        /// <summary>
        /// Holds the form's WindowState from the previous Notify call, so a Minimized to Normal
        /// change can be detected.
        /// </summary>
        FormWindowState _LastWindowState;
        System.ComponentModel.IContainer components;

        public 组件导航Form()
        {
            InitializeComponent();
            // InitializeComponent never sets _navigation, so each construction builds one grid and
            // hooks its content's OnInvokeData here.
            if (this._navigation == null)
            {
                // GenerateNavigationView resolves the browser, the validator and the report
                // content from the two core containers. If any of them cannot be resolved,
                // construction fails here.
                this._navigation = this.GenerateNavigationView();
                ((RaldaZa.Framework.Core.IAltBrower)this._navigation).NavigateUrl = IContentManage.Instance().UIViewHtml.武汉之星.装材汇总.装材汇总.装材汇总组件导航;
                this._navigation.Dock = System.Windows.Forms.DockStyle.Fill;
                // Docked Fill inside pnl, the grid follows pnl's 800 by 570 area below the
                // 30-pixel strip, not the whole form.
                this.pnl.Controls.Add(this._navigation);
                ((IDataInvoke2)this._navigation.Content).OnInvokeData += new System.EventHandler<RaldaZa.Framework.Core.EventArgs<RaldaZa.QD2013.QDCommon.InvokeDataObj>>(this.OnInvokeDataHandler);
            }

        }   


        public void CreateView2()
        {
            // The type check guards the cast below. On other pages the grid keeps whatever model
            // it had.
            if (StaticManager.PageManage.CurrentPage is 装材汇总Page)
            {
                HtmlDataModel HtmlData = new HtmlDataModel();
                HtmlData.ViewHtmlFormat = "temp/MVC/Lib/{1}.html";
                HtmlData.ViewHtmlId = "zc_zhz_组件导航";
                // The breadcrumb appends a space and the view title to the project title. For
                // example, a FieldTitle of "P1" gives "P1 组件导航".
                HtmlData.BreadRoute = StaticManager.JAProject.JAZCHZ.FieldTitle + " 组件导航";
                HtmlData.ViewKey = StaticManager.JAProject.JAZCHZ.IID;
                HtmlData.ViewModelType = "装材汇总组件导航";
                HtmlData.ViewModelTypeExpand = "组件导航";
                _navigation.SetNavAndHtmlDataModel(false, (装材汇总Page)StaticManager.PageManage.CurrentPage, HtmlData);
                // Fill runs after SetNavAndHtmlDataModel, so it works from the page and HTML model
                // just assigned.
                _navigation.GetContent().Fill(2);
              
              
            }
        }

        /// <summary>
        /// Only 311 (refresh the grid) and 323 (rebuild the view) are handled. Every other code,
        /// including 470, is ignored.
        /// </summary>
        private void OnInvokeDataHandler(object sender, RaldaZa.Framework.Core.EventArgs<RaldaZa.QD2013.QDCommon.InvokeDataObj> e)
        {
            if (e.Arg.已装定额 == 311)
            {
                if (_navigation != null)
                {
                    // The refresh is sent to the grid's page as a script-call string rather than a
                    // direct method call.
                    _navigation.SetUIProperty("Refresh()");
                }
            }
            else if (e.Arg.已装定额 == 323)
            {
                if (_navigation != null)
                {
                    // This calls the grid's own CreateView2, not this form's. No new HtmlDataModel
                    // is built on this path.
                    _navigation.CreateView2();
                }

            }

        }


        /// <summary>
        /// Notify calls this after a restore, and it rebuilds through RefreshView2 with this grid.
        /// </summary>
        public override void RefreshView(bool isOnlyRepaint = false)
        {
            // isOnlyRepaint is passed through unchanged, and Notify always calls this with the
            // default false.
            RefreshView2(this._navigation, isOnlyRepaint);
        }


        public RaldaZa.QD2013.BaseNavigation.IBaseDataNavigation Navigation
        {
            get
            {
                return _navigation;
            }
            set
            {
                // Later calls from every member use the assigned grid. However, pnl and the
                // OnInvokeData subscription still belong to the grid added in the constructor.
                _navigation = value;
            }
        }
        /// <summary>
        /// 实例化导航控件

        /// </summary>
        protected RaldaZa.QD2013.BaseNavigation.IBaseDataNavigation GenerateNavigationView()
        {
            //实例化导航控件
            // 导航
           
            RaldaZa.QD2013.BaseNavigation.IBaseDataNavigation result = new RaldaZa.QD2013.BaseNavigation.BaseDataNavigation(new RaldaZa.QD2013.装材汇总.Model.XmglRateField(), RaldaZa.Framework.Core.CoreContainer.Instance().ResolveType<RaldaZa.Framework.Core.IAltBrower>(), RaldaZa.QD2013.QDCommon.CoreContainerQD.Instance().ResolveType<RaldaZa.QD2013.IContent.IConvertAndValidate>(), RaldaZa.QD2013.QDCommon.CoreContainerQD.Instance().ResolveType<RaldaZa.QD2013.IContent.IReportContent>());
          
            return result;
        }

        public override void Init(IDocumentWorkspace workspace)
        {
            // Content.Init is the only setup here. The font and layout hooks used by the other
            // panels are not attached.
            _navigation.Content.Init(this.StaticGC.Rate, workspace);
        }

      public RaldaZa.QD2013.Model.GcCatalog ActiveCatalog
        {
            get
            {
                // Reads through Navigation, so it reflects whichever grid the setter last
                // assigned.
                return this.Navigation.ActiveCatalog;
            }
        }
        /// <summary>
        /// 改变数据集的字号

        /// </summary>
        public override void SetFontSize(int size)
        {
            (_navigation.Grid as RaldaZa.QD2013.View.ISetFontSize).SetFontSize(size);
            // 20 pixels per list grid at a fixed height of 30. For example, 3 grids give 60 by 30.
            this.XtraUserControl1.Size = new Size(20 * this._navigation.Content.ListGrid.Count,30);
        }

        /// <summary>
        /// This override does not call base.Notify. Only the window-state handling below runs.
        /// </summary>
        public override void Notify(ViewNotifyState state)
        {
            if (this.IsHandleCreated == false)
                return;
            if (this.ParentForm==null)
                return;
            // FirstOrDefault is null when no form is maximized, and because ParentForm is non-null
            // that never equals it.
            Form form = (System.Windows.Forms.Form)System.Linq.Enumerable.FirstOrDefault(System.Windows.Forms.Application.OpenForms.OfType<System.Windows.Forms.Form>(), x => x.WindowState == System.Windows.Forms.FormWindowState.Maximized);
            // The window logic runs only when this form's parent is the first maximized form in
            // Application.OpenForms.
            if (form == this.ParentForm)
            {
                // A full refresh happens only on a Minimized to Normal change. Anything else
                // repaints descriptions only.
                if (this._LastWindowState == FormWindowState.Minimized && this.WindowState == FormWindowState.Normal)
                {
                    // Example: a previous state of Minimized and a current state of Normal rebuild
                    // through RefreshView. Normal followed by Normal only repaints descriptions.
                    this.RefreshView();
                }
                else
                {
                    this.Navigation.Grid.RefreshDescription();
                }
            }


            // Remembered for the next call, but never updated on the early returns above.
            _LastWindowState = WindowState;
        }


        protected override void Dispose(bool disposing)
        {
            // components is disposed only when it is non-null. Otherwise only the base disposal
            // runs.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);

        }
        /// <summary>
        /// The strip is docked Top at 800 by 30. pnl sits undocked at y=30 with a height of 570,
        /// filling the 600-pixel client area.
        /// </summary>
        private void InitializeComponent()
        {
            this.XtraUserControl1 = new DevExpress.XtraEditors.XtraUserControl();
            this.tabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.pnl = new System.Windows.Forms.Panel();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();

            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.XtraUserControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // XtraUserControl1
            // 
            this.XtraUserControl1.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(173)))), ((int)(((byte)(234)))), ((int)(((byte)(166)))));
            this.XtraUserControl1.Appearance.Options.UseBackColor = true;
            this.XtraUserControl1.Controls.Add(this.xtraTabControl1);
            this.XtraUserControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.XtraUserControl1.Location = new System.Drawing.Point(0, 0);
            this.XtraUserControl1.Name = "XtraUserControl1";
            this.XtraUserControl1.Size = new System.Drawing.Size(800, 30);
            // 
            // tabPage1
            // 
            this.tabPage1.Appearance.Header.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.tabPage1.Appearance.Header.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(173)))), ((int)(((byte)(234)))), ((int)(((byte)(166)))));
            this.tabPage1.Appearance.Header.Options.UseFont = true;
            this.tabPage1.Appearance.Header.Options.UseForeColor = true;
            this.tabPage1.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(173)))), ((int)(((byte)(234)))), ((int)(((byte)(166)))));
            this.tabPage1.Appearance.PageClient.Options.UseBackColor = true;
            // 
            // pnl
            // 
            this.pnl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(173)))), ((int)(((byte)(234)))), ((int)(((byte)(166)))));
            this.pnl.Location = new System.Drawing.Point(0, 30);
            this.pnl.Name = "pnl";
            this.pnl.Size = new System.Drawing.Size(800, 570);
            this.pnl.TabIndex = 0;
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.AppearancePage.Header.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(2)))), ((int)(((byte)(73)))), ((int)(((byte)(5)))));
            this.xtraTabControl1.AppearancePage.Header.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Bold);
            this.xtraTabControl1.AppearancePage.Header.ForeColor = System.Drawing.Color.White;
            this.xtraTabControl1.AppearancePage.Header.Options.UseBackColor = true;
            this.xtraTabControl1.AppearancePage.Header.Options.UseFont = true;
            this.xtraTabControl1.AppearancePage.Header.Options.UseForeColor = true;
            this.xtraTabControl1.AppearancePage.HeaderActive.Options.UseTextOptions = true;
            this.xtraTabControl1.AppearancePage.PageClient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(173)))), ((int)(((byte)(234)))), ((int)(((byte)(166)))));
            this.xtraTabControl1.AppearancePage.PageClient.Options.UseBackColor = true;
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.Size = new System.Drawing.Size(800, 30);
            this.xtraTabControl1.TabIndex = 13;
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);


            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.pnl);
            this.Controls.Add(this.XtraUserControl1);
            this.Name = "组件导航Form";
            this.Text = "组件导航";
            this.XtraUserControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
