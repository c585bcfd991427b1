namespace RaldaZa.QD2013.装材汇总
{
    /// <summary>
    /// 装材汇总扩展视图(装材导航, 定额导航, 组件导航, 补充装材导航)的基类.
    /// Holds the controls every navigation panel lays out in its InitializeComponent: a 30-high
    /// strip (XtraUserControl1) carrying the tab header (xtraTabControl1 with tabPage1) and the
    /// panel (pnl) below it that hosts the navigation grid.
    /// </summary>
    public class 装材汇总基础扩展视图 : BaseDocumentExpansionView
    {
        /// <summary>
        /// 顶部的标签条
        /// </summary>
        protected DevExpress.XtraEditors.XtraUserControl XtraUserControl1;

        /// <summary>
        /// 标签控件
        /// </summary>
        protected DevExpress.XtraTab.XtraTabControl xtraTabControl1;

        /// <summary>
        /// 标签页
        /// </summary>
        protected DevExpress.XtraTab.XtraTabPage tabPage1;

        /// <summary>
        /// 导航表格所在的面板
        /// </summary>
        protected System.Windows.Forms.Panel pnl;

        /// <summary>
        /// The data sets the panel shows.
        /// </summary>
        public 装材汇总静态数据 StaticGC { get; } = new 装材汇总静态数据();

        /// <summary>
        /// The remarks pane beside the panel.
        /// </summary>
        public 装材汇总备注 StaticRemarks { get; } = new 装材汇总备注();

        /// <summary>
        /// Builds the navigation's view again and shows it (only repainted when isOnlyRepaint).
        /// </summary>
        protected void RefreshView2(RaldaZa.QD2013.BaseNavigation.IBaseDataNavigation navigation, bool isOnlyRepaint)
        {
            if (navigation == null)
                return;
            if (isOnlyRepaint)
                navigation.Grid.RefreshDescription();
            else
                navigation.CreateView2();
        }

        /// <summary>
        /// The word (caption) of the page shown: 装材汇总 while the 装材汇总 page is shown, else none.
        /// </summary>
        protected string CurrentWord
        {
            get { return 装材汇总Form.Shown == null ? null : 装材汇总Form.Shown.Text; }
        }
    }
}
