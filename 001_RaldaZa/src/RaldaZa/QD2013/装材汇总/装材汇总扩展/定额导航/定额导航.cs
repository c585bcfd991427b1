/*
 * Places a navigation grid over StaticGC.Ration inside the 装材汇总 page. 定额导航 is the extension entry
 * point, and it creates 装材汇总定额导航Form. That form's constructor builds a BaseDataNavigation over
 * XmglZcDingEField, docks it into pnlForm and listens for data-invoke events from its content.
 * Init must run next to bind the content to the workspace and attach the grid callbacks. After
 * that, CreateView2 sets the HTML view model and fills the grid. The shared ActiveCatalogChanged
 * event keeps the grid's default search catalog in step, and the auto-move-down checkbox is read
 * from and saved to the project's form config under this form's name.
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
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.装材汇总.装材汇总扩展.定额导航;

namespace RaldaZa.QD2013.装材汇总.装材汇总扩展.定额导航
{
    /// <summary>
    /// Each GenerateControl call returns a new form instance.
    /// </summary>
    public class 定额导航 : ZcHzViewExpansion
    {
        public override Control GenerateControl()
        {
            return new 装材汇总定额导航Form();
        }

        public 定额导航()
        {

        }
    }

    public class 装材汇总定额导航Form : 装材汇总基础扩展视图
    {
        /// <summary>
        /// Created once in the constructor. Only the event handler checks it for null; Init,
        /// CreateView2, SetFontSize, Notify and the catalog handler use it directly.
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
        System.Windows.Forms.Panel panel1;
        System.Windows.Forms.CheckBox chkAutoMoveDown;
        System.Windows.Forms.Panel pnlForm;
        public 装材汇总定额导航Form()
        {
            // Runs first so that pnlForm and chkAutoMoveDown exist before the navigation is added
            // and the saved checkbox state is applied.
            InitializeComponent();
            if (this._navigation == null)
            {
                this._navigation = this.GenerateNavigationView();
                ((RaldaZa.Framework.Core.IAltBrower)this._navigation).NavigateUrl = IContentManage.Instance().UIViewHtml.武汉之星.装材汇总.装材汇总.装材汇总定额导航;
                this._navigation.Dock = System.Windows.Forms.DockStyle.Fill;
                this.pnlForm.Controls.Add(this._navigation);
                // CheckedChanged is already wired by InitializeComponent, so restoring a stored
                // true writes the same value back to config. False is used when nothing is stored.
                this.chkAutoMoveDown.Checked = StaticManager.JAProject.FormPropertyConfig.FindeFormBool("装材汇总定额导航Form", "AutoMoveDown", false);
                ((IDataInvoke2)this._navigation.Content).OnInvokeData += new System.EventHandler<RaldaZa.Framework.Core.EventArgs<RaldaZa.QD2013.QDCommon.InvokeDataObj>>(this.OnInvokeDataHandler);
            }
            // The shared event manager keeps a reference to this form through the handler until
            // Dispose removes it.
            StaticManager.EventManager.ActiveCatalogChanged += ActiveCatalogChanged;
        }

        public void CreateView2()
        {
            // Does nothing unless the current page is a 装材汇总Page and CurrentWord is one of the two
            // listed values.
            if (StaticManager.PageManage.CurrentPage is 装材汇总Page)
            {
                if (CurrentWord == "装材汇总" || CurrentWord == "提累折扣")
                {
                    HtmlDataModel HtmlData = new HtmlDataModel();

                    HtmlData.ViewHtmlFormat = "temp/MVC/Lib/{1}.html";
                    HtmlData.ViewHtmlId = "zc_zhd_定额导航";
                    HtmlData.BreadRoute = StaticManager.JAProject.JAZCHZ.FieldTitle + " 定额导航";
                    HtmlData.ViewKey = StaticManager.JAProject.JAZCHZ.IID;
                    HtmlData.ViewModelType = "装材汇总定额导航";
                    HtmlData.ViewModelTypeExpand = "定额导航";
                    // The page cast here cannot fail because of the type check above.
                    _navigation.SetNavAndHtmlDataModel(false, (装材汇总Page)StaticManager.PageManage.CurrentPage, HtmlData);

                    _navigation.GetContent().Fill(2);
                }

            }
        }

        /// <summary>
        /// 311 refreshes, 470 forwards five 工料机 values, and 323 rebuilds the view. Other codes and null
        /// targets do nothing.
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
                    _navigation.SetUIProperty("CallParentMethods", e.Arg.工料机类别, e.Arg.工料机价格来源, e.Arg.工料机号, e.Arg.工料机从ff, e.Arg.其他从ff);
                }
            }
            else if (e.Arg.已装定额 == 323)
            {
                if (_navigation != null)
                {
                    _currentRation = this.CurrentRation;
                    // Calls the navigation's own CreateView2, not this form's, so the CurrentWord
                    // check in this class is not applied on this path.
                    _navigation.CreateView2();
                }

            }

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
            RaldaZa.QD2013.BaseNavigation.IBaseDataNavigation result = new RaldaZa.QD2013.BaseNavigation.BaseDataNavigation(new RaldaZa.QD2013.装材汇总.Model.XmglZcDingEField(), RaldaZa.Framework.Core.CoreContainer.Instance().ResolveType<RaldaZa.Framework.Core.IAltBrower>(), RaldaZa.QD2013.QDCommon.CoreContainerQD.Instance().ResolveType<RaldaZa.QD2013.IContent.IConvertAndValidate>(), RaldaZa.QD2013.QDCommon.CoreContainerQD.Instance().ResolveType<RaldaZa.QD2013.IContent.IReportContent>());
            // The same string is used as ViewModelType in CreateView2.
            result.Content.AddNoExecMethodList("装材汇总定额导航");
            return result;
        }

        public override void Init(IDocumentWorkspace workspace)
        {
            // Requires the navigation built by the constructor. Each grid cast below is used
            // directly, so the grid must be a StaticCustomGridView and an ISetFontSize.
            _navigation.Content.Init(this.StaticGC.Ration, workspace);
            (_navigation.Grid as UI.QD2013.JA自主平台0925.异步操作.StaticCustomGridView).CreateCombox = RationCombox.CreateCombox;
            (_navigation.Grid as UI.QD2013.JA自主平台0925.异步操作.StaticCustomGridView).GetLayoutTemplate = this.StaticGC.其他.其他4.GetLayout;
            (_navigation.Grid as UI.QD2013.JA自主平台0925.异步操作.StaticCustomGridView).GetLayouts = this.StaticGC.其他.其他4.GetLayoutsString;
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

        public void ActiveCatalogChanged(object sender, System.EventArgs e)
        {
            // sender must be a JADocument. The default parent catalog is updated only when the
            // grid implements ISearch; otherwise the event is ignored.
            if (this._navigation.Content.Grid is ISearch)
            {
                (this._navigation.Content.Grid as ISearch).DefaultParentCatalogId = ((JADocument)sender).ActiveCatalog.IID;
            }
        }

        /// <summary>
        /// 改变数据集的字号

        /// </summary>
        public override void SetFontSize(int size)
        {
            (_navigation.Grid as RaldaZa.QD2013.View.ISetFontSize).SetFontSize(size);
            // The tab strip is 20 px wide per grid in ListGrid and stays 30 px high, so 4 grids
            // give 80 x 30.
            this.XtraUserControl1.Size = new Size(20 * this._navigation.Content.ListGrid.Count,30);
        }

        private void chkAutoMoveDown_CheckedChanged(object sender, System.EventArgs e)
        {
            // Saves under the same form name and key that the constructor reads.
            StaticManager.JAProject.FormPropertyConfig.SaveFormBool("装材汇总定额导航Form", "AutoMoveDown", this.chkAutoMoveDown.Checked);
        }

        public override void Notify(ViewNotifyState state)
        {
            base.Notify(state);
            // These early returns skip the update of _LastWindowState, so the previously recorded
            // state is kept.
            if (this.IsHandleCreated == false)
                return;
            if (this.ParentForm == null)
                return;
            // Takes the first maximized form in Application.OpenForms, or null when none is
            // maximized. Nothing is refreshed unless that form is this view's parent.
            Form form = (System.Windows.Forms.Form)System.Linq.Enumerable.FirstOrDefault(System.Windows.Forms.Application.OpenForms.OfType<System.Windows.Forms.Form>(), x => x.WindowState == System.Windows.Forms.FormWindowState.Maximized);
            if (form == this.ParentForm)
            {
                // A change from Minimized to Normal since the last call runs a full RefreshView.
                // Any other state only refreshes the grid descriptions.
                if (this._LastWindowState == FormWindowState.Minimized && this.WindowState == FormWindowState.Normal)
                {
                    this.RefreshView();
                }
                else
                {
                    this.Navigation.Grid.RefreshDescription();
                }
            }
           

            // Recorded after the comparison so the next Notify compares against this call's state.
            _LastWindowState = WindowState;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Matches the subscription made in the constructor.
                StaticManager.EventManager.ActiveCatalogChanged -= ActiveCatalogChanged;
            }
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);

        }
        /// <summary>
        /// XtraUserControl1 is added last, so it docks first and takes the top 30 px. panel1 then
        /// fills the rest, with the checkbox docked at its bottom.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.chkAutoMoveDown = new System.Windows.Forms.CheckBox();
            this.pnlForm = new System.Windows.Forms.Panel();
            this.XtraUserControl1 = new DevExpress.XtraEditors.XtraUserControl();
            this.tabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.pnl = new System.Windows.Forms.Panel();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.XtraUserControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.chkAutoMoveDown);
            this.panel1.Controls.Add(this.pnlForm);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 30);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(800, 570);
            this.panel1.TabIndex = 3;
            // 
            // chkAutoMoveDown
            // 
            this.chkAutoMoveDown.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.chkAutoMoveDown.Location = new System.Drawing.Point(0, 550);
            this.chkAutoMoveDown.Name = "chkAutoMoveDown";
            this.chkAutoMoveDown.Size = new System.Drawing.Size(800, 20);
            this.chkAutoMoveDown.TabIndex = 0;
            this.chkAutoMoveDown.Text = "录入数据后光标自动下移一栏";
            this.chkAutoMoveDown.UseVisualStyleBackColor = true;
            this.chkAutoMoveDown.CheckedChanged += new System.EventHandler(this.chkAutoMoveDown_CheckedChanged);
            // 
            // pnlForm
            // 
            this.pnlForm.BackColor = System.Drawing.Color.White;
            this.pnlForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlForm.Location = new System.Drawing.Point(0, 0);
            this.pnlForm.Name = "pnlForm";
            this.pnlForm.Size = new System.Drawing.Size(800, 570);
            this.pnlForm.TabIndex = 0;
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
            // 
            // 装材汇总定额导航Form
            // 
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.XtraUserControl1);
            this.Name = "装材汇总定额导航Form";
            this.Text = "装材汇总定额导航";
            this.panel1.ResumeLayout(false);
            this.XtraUserControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
