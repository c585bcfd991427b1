/*
 * Pane for applying pricing across identical bill items, built on the base navigation form. Its
 * view is a NavigationRationManualControl keyed "QdZjFrom" and kept in _nav. It reports the
 * "DealQd" action as handled.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;
using DevExpress.Data;
using DevExpress.Spreadsheet;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace RaldaZa.QD2013.清单定额导航.相同清单组价应用
{
    public class XtQdZjFrom
         : RaldaZa.QD2013.清单定额导航.Base.BaseGclNavigationForm
    {
        private RaldaZa.QD2013.BaseNavigation.IBaseDataNavigation _nav;
        #region 窗体设计器默认构造函数
        public XtQdZjFrom()
        {
            InitializeComponent();
        }
        #endregion
        protected override RaldaZa.QD2013.BaseNavigation.IBaseDataNavigation GenerateNavigationView()
        {
            // The key string given to the view is "QdZjFrom".
            _nav = new Base.NavigationRationManualControl("QdZjFrom");
            return _nav;
        }
        #region 其他视窗调用本方法，发送改变清单定额行项目指令：重写
        public override bool PerformExpansionViewAction(string actionName
                                                        , Dictionary<string, object> dirObjects)
        {
            // "DealQd" is reported as handled without doing anything else; every other action name
            // returns false.
            if (actionName == "DealQd")
            {
                return true;
            }
            return false;
        }
        public void ChangeQdx(XmItem qd)
        {
        }

        #endregion
        #region （虚方法）清单调用
        public override void Apply()
        {
        }
        #endregion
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
        /// <summary>
        /// Empty, so components stays null and Dispose reaches only base.Dispose.
        /// </summary>
        private void InitializeComponent()
        {
        }

        #endregion
    }
}
