using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.BaseNavigation;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.QDCommon;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using RaldaZa.QD2013.清单定额导航.Base;

namespace RaldaZa.QD2013.清单定额导航.新清单指引
{
    public class 新清单指引 : XmViewExpansion
    {
        public override string GetName()
        {
            return "新清单指引";
        }
        public override Control GenerateControl()
        {
            NavigationBar bar = new NavigationBar();
            bar.AddPageGroup(4, "新清单指引", new NewQdzyForm());
            return bar;
        }





    }
    /// <summary>
    /// New bill guidance panel. Its view is a manual quota control keyed "NewQdzyForm".
    /// </summary>
    public class NewQdzyForm : BaseGclNavigationForm
    {
        private IBaseDataNavigation _nav;
        #region 窗体设计器默认构造函数
        public NewQdzyForm()
        {
            InitializeComponent();
        }
        #endregion
        protected override IBaseDataNavigation GenerateNavigationView()
        {
            // The view is kept in _nav as well as returned, so this form can reach it later.
            _nav = new NavigationRationManualControl("NewQdzyForm");
            return _nav;
        }
        #region 其他视窗调用本方法，发送改变清单定额行项目指令：重写
        /// <summary>
        /// This panel handles no actions: every action name returns false.
        /// </summary>
        public override bool PerformExpansionViewAction(string actionName
                                                        , Dictionary<string, object> dirObjects)
        {
            return false;
        }
        public void ChangeQdx(XmItem qd)
        {
        }
        #endregion
        #region 窗体关闭事件
        /// <summary>
        /// InitializeComponent here creates nothing, so components stays null and only the base
        /// form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                if (components != null) { components.Dispose(); }
            }
            base.Dispose(disposing);
        }

        #region 窗体控件设计器安排
        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
        }

        #endregion
        #endregion
    }
}
