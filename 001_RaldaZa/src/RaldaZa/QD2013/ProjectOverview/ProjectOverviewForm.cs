/*
 * Declares the controls of a document view derived from BaseDocumentExpansionView. It has three
 * WinForms tree views, a DevExpress tree list with three columns, two popup containers, and
 * repository editors for in-place editing.
 */
namespace RaldaZa.QD2013.ProjectOverview
{
    public class ProjectOverviewForm : BaseDocumentExpansionView
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TreeView treeView1;
        private RaldaZa.UIControl.cxSplitter cxSplitter1;
        private RaldaZa.UIControl.cxTreeList cxTreeList1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.XtraEditors.PopupContainerControl popupContainerControl1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        /// <summary>
        /// panel3, tvArea and ItemTree are public, so code outside this form can reach and change
        /// them directly.
        /// </summary>
        public System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.TreeView tvArea;
        /// <summary>
        /// A repository item only describes an in-place editor and takes effect once a column's
        /// ColumnEdit is set to it. A popup container edit drops down whatever control its
        /// PopupControl property refers to.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit repositoryItemPopupContainerEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit repositoryItemPopupContainerEdit2;
        private DevExpress.XtraEditors.PopupContainerControl popupContainerControl2;
        public System.Windows.Forms.TreeView ItemTree;
    }
}
