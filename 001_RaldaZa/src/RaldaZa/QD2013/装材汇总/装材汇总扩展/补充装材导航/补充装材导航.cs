/*
 * Places a navigation grid over StaticGC.ZcHz inside the 装材汇总 page. 补充装材导航 is the extension entry
 * point, and it creates 装材汇总补充装材导航Form. That form's constructor builds a BaseDataNavigation over
 * XmglZcHzField, docks it into pnl and listens for data-invoke events from its content. Init must
 * then bind the content to the workspace and attach the grid callbacks, and CreateView2 sets the
 * HTML view model and fills the grid. RefreshView and Notify both refresh through the same
 * navigation object.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.BaseNavigation;
using RaldaZa.QD2013.Interface;
using DevExpress.XtraEditors;
using RaldaZa.QD2013.Model;
using RaldaZa.Framework.Helper;
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.装材汇总.装材汇总扩展.组件导航;
using RaldaZa.QD2013.装材汇总.装材汇总扩展.定额导航;
using RaldaZa.QD2013.装材汇总.装材汇总扩展.补充装材导航;

namespace RaldaZa.QD2013.装材汇总.装材汇总扩展.补充装材导航
{
    /// <summary>
    /// Each GenerateControl call returns a new form instance.
    /// </summary>
    public class 补充装材导航 : ZcHzViewExpansion
    {
        public override Control GenerateControl()
        {
            return new 装材汇总补充装材导航Form();
        }

        public 补充装材导航()
        {

        }
    }
    public class 装材汇总补充装材导航Form : 装材汇总基础扩展视图
    {
        /// <summary>
        /// Created once in the constructor. Only the event handler checks it for null; the other
        /// members use it directly.
        /// </summary>
        RaldaZa.QD2013.BaseNavigation.IBaseDataNavigation _navigation;
        RaldaZa.QD2013.BaseNavigation.IBaseDataNavigation _nav;
        string _currentRation;
        /// <summary>
        /// Window state recorded at the end of the previous Notify, used to spot a restore from
        /// minimized.
        /// </summary>
        FormWindowState _LastWindowState;
        System.ComponentModel.IContainer components;
        public 装材汇总补充装材导航Form()
        {
            // Runs first so that pnl exists before the navigation is docked into it.
            InitializeComponent();
            if (this._navigation == null)
            {
                this._navigation = this.GenerateNavigationView();
                ((RaldaZa.Framework.Core.IAltBrower)this._navigation).NavigateUrl = IContentManage.Instance().UIViewHtml.武汉之星.装材汇总.装材汇总.装材汇总补充装材导航;
                this._navigation.Dock = System.Windows.Forms.DockStyle.Fill;
                this.pnl.Controls.Add(this._navigation);
                ((IDataInvoke2)this._navigation.Content).OnInvokeData += new System.EventHandler<RaldaZa.Framework.Core.EventArgs<RaldaZa.QD2013.QDCommon.InvokeDataObj>>(this.OnInvokeDataHandler);
            }
        }


        public void CreateView2()
        {
            // Only the page type is checked, and the page cast below depends on that check.
            if (StaticManager.PageManage.CurrentPage is 装材汇总Page)
            {
                HtmlDataModel HtmlData = new HtmlDataModel();

                HtmlData.ViewHtmlFormat = "temp/MVC/Lib/{1}.html";
                HtmlData.ViewHtmlId = "zc_zhz_补充装材导航";
                HtmlData.BreadRoute = StaticManager.JAProject.JAZCHZ.FieldTitle + " 补充装材导航";
                HtmlData.ViewKey = StaticManager.JAProject.JAZCHZ.IID;
                HtmlData.ViewModelType = "装材汇总补充装材导航";
                HtmlData.ViewModelTypeExpand = "补充装材导航";
                _navigation.SetNavAndHtmlDataModel(false, (装材汇总Page)StaticManager.PageManage.CurrentPage, HtmlData);

                _navigation.GetContent().Fill(2);
            }
        }

        /// <summary>
        /// 311 refreshes the grid, 470 forwards five 工料机 values, and 323 rebuilds the view. Any other
        /// code is ignored, and a null target skips its branch.
        /// </summary>
        private void OnInvokeDataHandler(object sender, RaldaZa.Framework.Core.EventArgs<RaldaZa.QD2013.QDCommon.InvokeDataObj> e)
        {
            if (e.Arg.已装定额 == 311)
            {
                if (_navigation != null)
                {
                    _navigation.SetUIProperty("Refresh()");
                }
            }
            else if (e.Arg.已装定额 == 470)
            {
                if (_navigation != null)
                {
                    // The price source is converted to an int before it is forwarded.
                    // Convert.ToInt32 turns null into 0 and throws on values it cannot convert.
                    _navigation.SetUIProperty("CallParentMethods", e.Arg.工料机类别, System.Convert.ToInt32(e.Arg.工料机价格来源), e.Arg.工料机号, e.Arg.工料机从ff, e.Arg.其他从ff);
                }
            }
            else if (e.Arg.已装定额 == 323)
            {
                if (_navigation != null)
                {
                    // Takes the first StaticGC.Catalog value whose 类别码, looked up again in
                    // StaticGC.Catalog, equals _currentRation, which is set only through
                    // CurrentRation. With no match, Current becomes null before CreateView2 runs.
                    _navigation.Content.Current = this.StaticGC.Catalog.Values.Where(c => this.StaticGC.Catalog[c.类别码.ToString()] == _currentRation).FirstOrDefault();
                    _navigation.CreateView2();
                }

            }

        }

        public override void RefreshView(bool isOnlyRepaint = false)
        {
            // Hands this view's navigation and the isOnlyRepaint flag to the shared RefreshView2.
            // The call from Notify passes the default false.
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
            RaldaZa.QD2013.BaseNavigation.IBaseDataNavigation result = new RaldaZa.QD2013.BaseNavigation.BaseDataNavigation(new RaldaZa.QD2013.装材汇总.Model.XmglZcHzField(), RaldaZa.Framework.Core.CoreContainer.Instance().ResolveType<RaldaZa.Framework.Core.IAltBrower>(), RaldaZa.QD2013.QDCommon.CoreContainerQD.Instance().ResolveType<RaldaZa.QD2013.IContent.IConvertAndValidate>(), RaldaZa.QD2013.QDCommon.CoreContainerQD.Instance().ResolveType<RaldaZa.QD2013.IContent.IReportContent>());
            // The same string is used as ViewModelType in CreateView2.
            result.Content.AddNoExecMethodList("装材汇总补充装材导航");
            return result;
        }

        public override void Init(IDocumentWorkspace workspace)
        {
            // Requires the navigation built by the constructor. The grid casts below are used
            // directly, so the grid must be a StaticCustomGridView and an ISetFontSize.
            _navigation.Content.Init(this.StaticGC.ZcHz, workspace);
            // Wires ZcHz's ParentChanged to its own OnParentChanged event. Each Init call adds one
            // more subscription.
            this.StaticGC.ZcHz.OnParentChanged += this.StaticGC.ZcHz.ParentChanged;
            (_navigation.Grid as UI.QD2013.JA自主平台0925.异步操作.StaticCustomGridView).SetSplitRight += this.StaticRemarks.DataSource.SetKeyEvent;
            (_navigation.Grid as RaldaZa.QD2013.View.ISetFontSize).SetLayoutSkin += (_navigation.Grid as RaldaZa.QD2013.View.ISetFontSize).SetStaticLayoutSkin;
        }

        public string CurrentRation
        {
            get
            {
                return _currentRation;
            }
            set
            {
                _currentRation = value;
            }
        }

        public RaldaZa.QD2013.Model.GcCatalog ActiveCatalog
        {
            get
            {
                return this.Navigation.ActiveCatalog;
            }
        }
        /// <summary>
        /// 改变数据集的字号

        /// </summary>
        public override void SetFontSize(int size)
        {
            (_navigation.Grid as RaldaZa.QD2013.View.ISetFontSize).SetFontSize(size);
            // The tab strip is 20 px wide per grid in ListGrid and stays 30 px high, so 3 grids
            // give 60 x 30.
            this.XtraUserControl1.Size = new Size(20 * this._navigation.Content.ListGrid.Count,30);
        }

        public override void Notify(ViewNotifyState state)
        {
            base.Notify(state);
            if (this.IsHandleCreated == false)
                return;
            if (this.ParentForm == null)
                return;
            // Takes the first maximized open form, or null when none is maximized. Nothing is
            // refreshed unless that form is this view's parent.
            Form form = (System.Windows.Forms.Form)System.Linq.Enumerable.FirstOrDefault(System.Windows.Forms.Application.OpenForms.OfType<System.Windows.Forms.Form>(), x => x.WindowState == System.Windows.Forms.FormWindowState.Maximized);
            if (form == this.ParentForm)
            {
                // Minimized followed by Normal runs the RefreshView override above. Any other
                // state only refreshes the grid descriptions.
                if (this._LastWindowState == FormWindowState.Minimized && this.WindowState == FormWindowState.Normal)
                {
                    this.RefreshView();
                }
                else
                {
                    this.Navigation.Grid.RefreshDescription();
                }
            }


            // Not reached after the early returns, so the state only advances while the view has a
            // handle and a parent form.
            _LastWindowState = WindowState;

        }

        protected override void Dispose(bool disposing)
        {
            // Only components is released here. This class adds no handler to the shared
            // EventManager.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);

        }

        /// <summary>
        /// pnl is not docked. It sits at (0, 30) with a fixed 800 x 570 size, directly below the
        /// top-docked 30 px XtraUserControl1.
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
            this.Name = "装材汇总补充装材导航Form";
            this.Text = "装材汇总补充装材导航";
            this.XtraUserControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
