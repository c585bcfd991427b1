/*
 * Shows expansion views as pages of one tab control. AddPages appends the views to expansionViews
 * and gives each new page a Tag holding its view's index in that list. ActiveExpansionView and the
 * page-change handler both find a view through that Tag. When the user picks a page, its view is
 * passed to the workspace's action factory. AddPages, RefreshView and Dispose detach the handler
 * while they change pages, so their own selection changes are not forwarded.
 * MySkinViewInfoRegistrator registers a tab view that draws with MySkinPainter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013;
using DevExpress.XtraTab;
using DevExpress.XtraTab.Registrator;
using System.Diagnostics;

namespace RaldaZa.QD2013.清单定额导航.Base
{
    public class TabPageForm : BaseGclExpansionView
    {
        private DevExpress.XtraTab.XtraTabControl xtraTabControl;   

        public IBaseExpansionView ActiveExpansionView
        {
            get
            {
                // With no page selected, for example before any AddPages call, there is no view to
                // return.
                if (xtraTabControl.SelectedTabPage == null)
                    return null;
                // The Tag set in AddPages is the page's index in expansionViews, so the selected
                // page maps straight to its view.
                return expansionViews[(int)xtraTabControl.SelectedTabPage.Tag];
            }
        }


        public void AddPages(params BaseGclExpansionView[] views)
        {
            // Adding the first page selects it before its Tag is set.
            xtraTabControl.SelectedPageChanged -= XtraTabControl_SelectedPageChanged;
            expansionViews.AddRange(views);
            for (int i = 0; i < views.Length; i++)
            {
                BaseGclExpansionView se = views[i];
                XtraTabPage page = new XtraTabPage();
                 
                page.Text = se.BigCaption;
                // Each view is placed in its own page and fills it, so the page shows only that
                // view.
                page.Controls.Add((Control)se);
                page.Margin = new System.Windows.Forms.Padding(0);
                 
                page.Dock = DockStyle.Fill;
                xtraTabControl.TabPages.Add(page);   
                // After AddRange, Count already includes the new views. With 3 views already
                // present and 2 added, Count is 5, so i = 0 gives Tag 3 and i = 1 gives Tag 4. The
                // page is added before its Tag is set, which is why the handler must be detached
                // first.
                page.Tag = expansionViews.Count - views.Length + i;

                // Runs on every pass with the same value: the control's own font family at size
                // 10, shared by all tab headers.
                xtraTabControl.Appearance.Header.Font = new Font(fontFamily, 10);
                  
            }



            xtraTabControl.Dock = System.Windows.Forms.DockStyle.Fill;



            // The handler is detached (at the top) while the pages are added and LastTabIdx is
            // selected, so the initial selection is not forwarded to the action manager. It is
            // attached again right after.
            SelectTab(LastTabIdx);  
            xtraTabControl.SelectedPageChanged += XtraTabControl_SelectedPageChanged;
        }

        private void XtraTabControl_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // The Tag is unboxed to an int, so any page without an int Tag would throw here.
            int index = (int)e.Page.Tag;
            Debug.Assert(index >= 0 && index < expansionViews.Count, "indx超出范围");

  
            // Only user-driven page changes reach this line.
            Workspace.ActionFactory.segaree(expansionViews[index]);
              
        }

        private List<BaseGclExpansionView> expansionViews = new List<BaseGclExpansionView>();

        private System.ComponentModel.IContainer components = null;

        #region 构造、初始化、dispose
        public TabPageForm()
        {
            InitializeComponent();
        }

        public override void Init(IDocumentWorkspace workspace)
        {
            base.Init(workspace);
        }

        public override void RefreshView(bool isOnlyRepaint = false)
        {
            // Detached so that page changes while views refresh are not forwarded to the action
            // factory.
            xtraTabControl.SelectedPageChanged -= XtraTabControl_SelectedPageChanged;
            int count = xtraTabControl.TabPages.Count;
            // Page i and expansionViews[i] are the same view because AddPages adds pages and views
            // in the same order.
            for (int i = 0; i < count; i++)
            {
                (expansionViews[i] as BaseGclExpansionView).RefreshView(isOnlyRepaint);
                // The caption is read again, because refreshing the view can change its
                // BigCaption.
                xtraTabControl.TabPages[i].Text = (expansionViews[i] as BaseGclExpansionView).BigCaption;
            }
            xtraTabControl.SelectedPageChanged += XtraTabControl_SelectedPageChanged;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Detached before base disposal, so a page change during teardown does not reach the
            // workspace.
            xtraTabControl.SelectedPageChanged -= XtraTabControl_SelectedPageChanged;
            


            base.Dispose(disposing);
        }
        #endregion

        #region 设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.xtraTabControl = new DevExpress.XtraTab.XtraTabControl();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).BeginInit();
            this.SuspendLayout();
            // 
            // xtraTabControl
            // 
            this.xtraTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControl.MultiLine = DevExpress.Utils.DefaultBoolean.True;
            this.xtraTabControl.Name = "xtraTabControl";
            this.xtraTabControl.Size = new System.Drawing.Size(1440, 1004);
            this.xtraTabControl.TabIndex = 0;
            this.xtraTabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.XtraTabControl_SelectedPageChanged);
            // 
            // TabPageForm
            // 
            this.Controls.Add(this.xtraTabControl);
            this.Name = "TabPageForm";
            this.Size = new System.Drawing.Size(1440, 1004);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// 页签标题的字体
        /// </summary>
        private string fontFamily
        {
            // Only the family name is taken; header size is fixed at 10 in AddPages.
            get { return this.Font.FontFamily.Name; }
        }

        /// <summary>
        /// 加页后选中的页（序号）
        /// </summary>
        public int LastTabIdx { get; set; }

        /// <summary>
        /// 选中第 idx 页；没有这一页时不变
        /// </summary>
        public void SelectTab(int idx)
        {
            if (idx >= 0 && idx < xtraTabControl.TabPages.Count)
            {
                xtraTabControl.SelectedTabPageIndex = idx;
            }
        }

      
    }

    /// <summary>
    /// Registers a tab view named "MyPurple" whose painter is a new MySkinPainter for each tab
    /// control.
    /// </summary>
    public class MySkinViewInfoRegistrator : SkinViewInfoRegistrator
    {
        #region ISkinViewInfoRegistrator 成员

        public override string ViewName
        {
            get { return "MyPurple";}
        }

        public override DevExpress.XtraTab.Drawing.BaseTabPainter CreatePainter(IXtraTab tabControl)
        {
            return new MySkinPainter(tabControl);
        }

        #endregion
    }
}
