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
    }
}
