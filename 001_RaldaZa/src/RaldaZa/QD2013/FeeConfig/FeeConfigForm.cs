using DevExpress.XtraEditors;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using RaldaZa.UIControl;

using DevExpress.XtraEditors.Repository;
using RaldaZa.QD2013.TemplateCenter;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using DevExpress.XtraGrid.Columns;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.取费设置;
using RaldaZa.QD2013.取费设置.Actions;
using RaldaZa.QD2013.Model.控制价;
using RaldaZa.QD2013.Actions;

namespace RaldaZa.QD2013.FeeConfig
{
    public class FeeConfigForm : BaseFeeConfigForm
    {
        /// <summary>
        /// Both lists start empty rather than null, so code can enumerate them or add to them
        /// before anything has been loaded.
        /// </summary>
        private List<FyTable> listOldFyTables = new List<FyTable>();
        private List<FyTable> listNewFyTables = new List<FyTable>();
        private IContainer components;
        private Panel panel2;
        private Panel panel3;
        private Panel panel4;
        private Panel panel5;
        private Panel panel1;
        private Label label4;
        private Label label3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colLB;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colXTFL;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3333333;
        private Panel panel7;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colBH;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colMC;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colFL;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colJSS;
        private Panel panel8;
        private ComboBox cbbZjMb;
        private Label label2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colXMMC;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colXMNR;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colTYQFFW;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colBL;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colISDEF;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit rIBtnEdtArear;
        private Panel panel6;
        private RepositoryItemComboBox CbbXMNR;
        private RepositoryItemComboBox CbbQFFW;
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        private RepositoryItemTextEdit repositoryItemTextEdit2;
        /// <summary>
        /// The three trees are public so code outside the form can reach them. The band helpers
        /// wrap these same instances, so swapping a field changes which tree a helper acts on.
        /// </summary>
        public cxTreeList treeListQGF;
        public cxTreeList treeListTYQF;
        public cxTreeList treeListFYTJ;
        #region 主工具栏
        private ToolStrip toolStrip1;
        private ToolStripLabel toolStripLabel1;
        private ToolStripButton toolStripButton1;
        private ToolStripButton toolStripButton2;
        private ToolStripButton toolStripButton3;
        private ToolStripButton toolStripButton4;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolStripButton5;
        private ToolStripButton toolStripButton6;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton toolStripButton7;
        private ToolStripButton toolStripButton8;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton toolStripButton9;
        #endregion
        #region 分部控制台相关
        private ToolStrip toolStrip2;
        private ToolStripLabel toolStripLabel2;
        private ToolStripLabel toolStripLabel3;
        private ToolStripButton toolStripButton10;
        private RepositoryItemButtonEdit btnShowForm;
        #endregion
        #region 费用控制台
        private ToolStrip toolStrip3;
        private ToolStripButton toolStripButton11;
        private ToolStripButton toolStripButton12;
        private ToolStripButton toolStripButton13;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton toolStripButton14;
        private ToolStripButton toolStripButton15;
        private ToolStripButton toolStripButton16;
        private Button button1;
        public Label lblExtProps;
        #endregion
        private DevExpress.XtraTreeList.Columns.TreeListBand bindBH;
        private DevExpress.XtraTreeList.Columns.TreeListBand bindMC;
        private DevExpress.XtraTreeList.Columns.TreeListBand bindFL;
        private DevExpress.XtraTreeList.Columns.TreeListBand bindJSS;
        private DevExpress.XtraTreeList.Columns.TreeListBand bindBL;
        private DevExpress.XtraTreeList.Columns.TreeListBand bindXMMC;
        private DevExpress.XtraTreeList.Columns.TreeListBand bindXMNR;
        private DevExpress.XtraTreeList.Columns.TreeListBand bindTYQFFW;
        private ToolStripSplitButton toolStripSplitButton1;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripSplitButton toolStripSplitButton2;
        private ToolStripMenuItem toolStripMenuItem3;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem toolStripMenuItem4;
        private cxSplitter cxSplitter1;
        private cxSplitter cxSplitter2;
        private ToolStripSeparator toolStripSeparator7;
        private DevExpress.XtraTreeList.Columns.TreeListBand bindLB;
        private DevExpress.XtraTreeList.Columns.TreeListBand bindXTFL;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListCBind3333333;
        private DevExpress.XtraTreeList.Columns.TreeListBand bindISDEF;

        public FeeConfigForm()
        {
        }

        /// <summary>
        /// Each get builds a new helper around its tree, so nothing stored on one helper instance
        /// carries over to the next access. Keep a local variable if several calls must share that
        /// state. Helper 1 wraps treeListTYQF, 2 wraps treeListFYTJ and 3 wraps treeListQGF, so the
        /// numbers do not follow the order the trees are declared in.
        /// </summary>
        FeeConfigBandHelper BandHelper1
        {
            // A fresh helper is created on every read, so reading this in a loop allocates one
            // helper per pass.
            get { return new FeeConfigBandHelper(treeListTYQF); }
        }

        FeeConfigBandHelper BandHelper2
        {
            get { return new FeeConfigBandHelper(treeListFYTJ); }
        }

        FeeConfigBandHelper BandHelper3
        {
            get { return new FeeConfigBandHelper(treeListQGF); }
        }

        private void treeListFYTJ_OnQueryCellOptionsValue(object sender, QueryCellOptionsValueEventArgs e)
        {

        }

        private void treeListFYTJ_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
        }
    }
}
