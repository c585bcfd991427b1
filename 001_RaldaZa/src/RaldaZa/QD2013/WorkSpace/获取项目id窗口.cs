/*
 * Window that keeps a project id as an int. It has a split container with a public tree list of
 * four columns grouped by bands, and a panel with a text box and three buttons.
 */
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using DevExpress.XtraTreeList.Nodes;
using Newtonsoft.Json;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.WorkSpace
{
    /// <summary>
    /// 获取项目id窗口
    /// </summary>
    public class 获取项目id窗口 : Form
    {
        /// <summary>
        /// Int field, so it is 0 until assigned; from the field alone, an unset id cannot be told
        /// apart from an id of zero.
        /// </summary>
        private int projectId;
        private System.ComponentModel.IContainer components;
        private SplitContainer splitContainer1;
        /// <summary>
        /// Public, so outside code can fill the list or read its nodes directly.
        /// </summary>
        public cxTreeList tlProjects;
        private TreeListColumn treeListColumn1;
        private TreeListColumn treeListColumn2;
        private RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        private Panel panel1;
        private Button button1;
        private TextBox textBox1;
        /// <summary>
        /// Eight bands group the four columns under shared headers.
        /// </summary>
        private TreeListBand treeListBand1;
        private TreeListBand treeListBand2;
        private TreeListBand treeListBand3;
        private Button button2;
        private Button button3;
        private TreeListColumn treeListColumn3;
        private TreeListColumn treeListColumn4;
        private TreeListBand treeListBand4;
        private TreeListBand treeListBand5;
        private TreeListBand treeListBand6;
        private TreeListBand treeListBand7;
        private TreeListBand treeListBand8;
    }
}
