/*
 * Hosts the bill navigation view, a BillNavigationFrm, inside a navigation pane and keeps it bound
 * to the workspace's document. 清单导航 puts a GclBillNavigationForm into a NavigationBar. Init embeds
 * the view as a borderless child form and then sends the document-changed notification, which
 * binds the data and registers SelectHandler with the runtime navigation event manager. Other
 * views reach the pane through PerformExpansionViewAction, whose QDDHExpandNodeByRation action
 * passes an ShDm code on for node expansion. The view field is set only in Init, so Notify,
 * SelectHandler and that action all need Init to have run first.
 */
using RaldaZa.QD2013.BaseNavigation;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.清单定额导航.Base;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO.Compression;

namespace RaldaZa.QD2013.清单定额导航.清单导航
{
    public class 清单导航 : XmViewExpansion
    {
        public override  Control GenerateControl()
        {
            NavigationBar bar = new NavigationBar();
            // The form is constructed without a workspace; its navigation view is created only
            // later, in Init.
            bar.AddPageGroup(3, "清单导航", new GclBillNavigationForm());
            return bar;
        }
    }

    //清单下拉菜单
    public class GclBillNavigationForm
         : RaldaZa.QD2013.清单定额导航.Base.BaseGclNavigationForm
    {
        #region 构造函数、初始化
        /// <summary>
        /// 窗体设计器默认构造函数
        /// </summary>
        public GclBillNavigationForm()
        {
            InitializeComponent();
        }
        #endregion
        /// <summary>
        /// 窗格的清单导航视图
        /// </summary>
        private BillNavigationFrm _nav;

        /// <summary>
        /// 把清单导航视图放进窗格（充满、无边框），随即按工作区的文档读入数据
        /// </summary>
        public override void Init(IDocumentWorkspace workspace)
        {
            base.Init(workspace);
            // The IBaseDataNavigation returned is cast to Form, which holds for the
            // BillNavigationFrm that GenerateNavigationView creates.
            Form navView = (Form)this.GenerateNavigationView();
            // A Form must have TopLevel false before it can be added to another control's Controls
            // collection; adding a top-level form there throws ArgumentException.
            navView.TopLevel = false;
            navView.Dock = DockStyle.Fill;
            navView.FormBorderStyle = FormBorderStyle.None;
            base.Controls.Add(navView);
            navView.Show();
            // _nav has to be assigned before Notify, because the 文档改变 case calls
            // _nav.SetDataSource straight away.
            this._nav = (BillNavigationFrm)navView;
            this.Notify(ViewNotifyState.文档改变);
        }

        /// <summary>
        /// 工作区点到清单时：导航定位到上次调用的清单
        /// </summary>
        private void SelectHandler(QuerySource source)
        {
            // The manager calls this for every navigation event. Events from other sources are
            // ignored, and nothing happens until the view has ListingData.
            if (source == QuerySource.清单 && _nav.ListingData != null)
                _nav.LocationListing(_nav.ListingData.ItemCode);
        }

        #region 初始化：继承
        protected override RaldaZa.QD2013.BaseNavigation.IBaseDataNavigation GenerateNavigationView()
        {
            // The view receives null as its first argument and the pane's Workspace as it stands
            // at the moment Init calls this method.
            RaldaZa.QD2013.BaseNavigation.IBaseDataNavigation navDisplayer = new BillNavigationFrm(null, Workspace);
            return navDisplayer;
        }
        #endregion
        #region 窗体字体设置：自定义字体大小
        public override void SetFontSize(int size)
        {

        }
        #endregion
        #region 各种通知
        public override void Notify(ViewNotifyState state)
        {
            // Only 文档改变 is handled; every other state leaves the view unchanged.
            switch (state)
            {
                // The view is rebound to the new document before the select event is registered
                // and run, so that the event works on the new data.
                case ViewNotifyState.文档改变:
                    _nav.SetDataSource(Workspace.Document);
                    //清单指引点击单元格变化
                    RunTimeCallBackService.XtNavigationEventManager.AddAndExecuteEvent(new NavigationEvent(SelectHandler, QuerySource.清单));
                    break;
            }
        }
        #endregion
        #region 导航定额选择刷新清单页面
        public void QDDHExpandNodeByRation(string Ration)
        {
            // The node is expanded only when the view is expanded and its flag is 1.
            // RationCatalogIsExpansion is reset to false in either case.
            if (_nav.GetIsExpansion() && _nav.GetFlag() == 1)
                _nav.currentExpandCrtl = RunTimeCallBackService.ScdeNode(Workspace, Ration);  //根据shdm 寻找工作内容，如果工作内容已存在那么返回列，如果不存在返回空值
            RaldaZa.QD2013.QDCommon.QDAutoHiddenForm.RationCatalogIsExpansion = false;
        }
        #endregion
        #region 其他视窗调用本方法，发送改变清单定额行项目指令：重写
        public override bool PerformExpansionViewAction(string actionName
                                                        , Dictionary<string, object> dirObjects)
        {
            // This action needs a string under the key "ShDm". A missing key throws
            // KeyNotFoundException.
            if (actionName == "QDDHExpandNodeByRation")
            {
                // The value must be a string or null; any other type throws InvalidCastException
                // at this cast.
                QDDHExpandNodeByRation((string)dirObjects["ShDm"]);
                return true;
            }
            // Returning false tells the caller that this pane does not handle the named action.
            return false;
        }
        #endregion
        #region 窗体关闭事件
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                if (components != null) { components.Dispose(); }
            }
            base.Dispose(disposing);
        }
        #endregion
        #region 窗体控件设计器安排
        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
        }

        #endregion
    }
}
