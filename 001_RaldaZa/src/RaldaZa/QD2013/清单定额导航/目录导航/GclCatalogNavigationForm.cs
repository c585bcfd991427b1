/*
 * Catalog tree pane: the base navigation form takes its view from GenerateNavigationView, which
 * here builds a CatalogNavigationFrm.
 */
using RaldaZa.QD2013.BaseNavigation;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.清单定额导航.Base;
using System.Windows.Forms;

namespace RaldaZa.QD2013.清单定额导航.目录导航
{
    /// <summary>
    /// Catalog tree panel. All of its behaviour comes from the base form and the
    /// CatalogNavigationFrm view.
    /// </summary>
    public class GclCatalogNavigationForm
         : BaseGclNavigationForm
    {
        #region 构造函数、初始化
        /// <summary>
        /// 窗体设计器默认构造函数
        /// </summary>
        public GclCatalogNavigationForm()
        {
            InitializeComponent();
        }
        #endregion
        #region 初始化：继承
        protected override IBaseDataNavigation GenerateNavigationView()
        {
            // A new view on each call; nothing here keeps a reference to it.
            return new RaldaZa.QD2013.QdViewShare.基础数据导航.Forms.CatalogNavigationFrm();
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

        /// <summary>
        /// Empty, so components stays null and Dispose only reaches base.Dispose.
        /// </summary>
        private void InitializeComponent()
        {
        }

        #endregion
    }
}
