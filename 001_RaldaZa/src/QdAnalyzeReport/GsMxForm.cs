using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList.Columns;
using QdAnalyze;
using RaldaZa.UIControl;

namespace QdAnalyzeReport
{
    /// <summary>
    /// Detail form that shows a banded tree list driven by projectHelper.
    /// </summary>
    public class GsMxForm : Form
    {
        private ZbProjectHelper projectHelper;
        private IContainer components;
        /// <summary>
        /// TreeList is public so that other code can reach the tree directly.
        /// </summary>
        public cxTreeList TreeList;
        private TreeListBand band1;
        private TreeListColumn column1;
        private TreeListBand band2;
        private TreeListColumn column2;
        private TreeListBand band3;
        private TreeListColumn column3;
        private TreeListBand band4;
        private TreeListColumn column4;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit textEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit textEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit textEdit3;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit textEdit4;
    }
}
