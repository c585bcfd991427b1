/*
 * Data compatibility form. It holds two fee ration tables, source and target, a SQL helper and a
 * load path, beside three tree views, two splitters, an eight-column grid and a toolbar button.
 */
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data;
using RaldaZa.QD2013.Common.Utility;
using RaldaZa.QD2013.Common.Common;
using RaldaZa.QD2013.Common.FeeConfigFile;
using RaldaZa.QD2013.Cx.ServiceFactory;
using RaldaZa.QD2013.ZcZx;
using RaldaZa.QD2013.Cx.ServiceFactory.Models.Request;
using RaldaZa.QD2013.Common;
using DevExpress.XtraEditors;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    /// <summary>
    /// 数据兼容
    /// </summary>
    public partial class DataAdaptation : Form
    {
        /// <summary>
        /// Both tables start null; any code that uses them before they are loaded must allow for
        /// that.
        /// </summary>
        DataTable dtSourceDef = null;// 源费用定额
        DataTable dtConvertDef = null;// 目标费用定额
        sqlhelper SqlHelper;
        /// <summary>
        /// Load path; null until assigned.
        /// </summary>
        string m_loadpath;

        private System.ComponentModel.IContainer components;
        private Panel panel1;
        private Panel panel2;
        private Splitter splitter1;
        private TreeView treeView1;
        private TreeView treeView2;
        private Splitter splitter2;
        private Panel panel3;
        /// <summary>
        /// Grid with eight text columns, column1 to column8.
        /// </summary>
        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn column1;
        private DataGridViewTextBoxColumn column2;
        private DataGridViewTextBoxColumn column3;
        private DataGridViewTextBoxColumn column4;
        private DataGridViewTextBoxColumn column5;
        private DataGridViewTextBoxColumn column6;
        private DataGridViewTextBoxColumn column7;
        private DataGridViewTextBoxColumn column8;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButton1;
        private TreeView treeView3;

        public DataAdaptation()
        {
            // Builds only the designer controls; the tables, the helper and the path stay unset.
            InitializeComponent();
        }

    }
}
