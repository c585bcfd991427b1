using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace RaldaZa.QD2013.装材汇总.Forms
{
    /// <summary>
    /// 批量修改
    /// </summary>
    public partial class frmPatchSet : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Builds the controls only. Set Workspace and AllItems first, then call Init, which binds
        /// AllItems to the tree list.
        /// </summary>
        public frmPatchSet()
        {
            InitializeComponent();
        }

        public IDocumentWorkspace Workspace { get; set; }
        /// <summary>
        /// 所有的装材数据
        /// </summary>
        public List<ZpsClItem> AllItems { get; set; }

        public bool IsNeedCal { get; set; }

        public List<GSJDItem> GsjdItems
        {
            get;
            set;
        }
        
        public bool IsSbView { get; set; }

        private bool IsCurCatalog;

        /// <summary>
        /// 当前我们选择的装材节点
        /// </summary>
        public ZpsClItem CurZpsClItem { get; set; }

        private List<IMemento> mt;

        /// <summary>
        /// Call once per instance. Each call attaches DoGetNodeValueEvent again, so a second call
        /// makes the handler run twice for each node value.
        /// </summary>
        public void Init()
        {
            // Checking rdb1 selects the × operator. Since rdb1 is one of rdb1, rdb2 and rdb4, the
            // field group starts enabled.
            rdb1.Checked = true;
            // The handler is attached before refreshZcItem binds the data, so it is already in
            // place for the first load.
            tlZcItems.OnGetNodeValue += DoGetNodeValueEvent;

            refreshZcItem();
            VisibleGs();
            InitGsjdList();
        }

        private ElementType ActiveCatalogType
        {
            get;
            set;
        }

        /// <summary>
        /// 获取当前分部/分项目/单位工程的选择类型
        /// </summary>
        private ElementType GetActiveCatalogType
        {
            // Reading this property has a side effect: it overwrites ActiveCatalogType with DXGC
            // and always returns DXGC.
            get
            {
                var elementType = this.ActiveCatalogType = ElementType.DXGC;

                return elementType;
            }
        }

        private void VisibleGs()
        {
        }

        private void InitGsjdList()
        {
        }

        private void DoGetNodeValueEvent(object sender, GetNodeValueEventArgs e)
        {
        }

        public List<ZpsClItem> GetSelectList
        {
            get
            {
                var list = new List<ZpsClItem>();

                return list;
            }
        }

        /// <summary>
        /// Returns whether an item passes the current filter. Type and attribute are checked in
        /// that order, and the attribute test has the last word.
        /// </summary>
        private bool NewFilter(ZpsClItem item)
        {
            var isOk = true;

            // The Stlb and JYZC exclusions only decide the result when no material attribute is
            // chosen. A chosen attribute below replaces isOk with its own test.
            if (item.ZPSClhead.Stlb == 3)
            {
                isOk = false;
            }
            else if (item.ZPSClhead.JYZC == 1)
            {
                isOk = false;
            }

            var flSx = "";
            // Index 0, and -1 when nothing is selected, leave flSx empty, so no attribute filter
            // applies.
            switch (this.WZSX.SelectedIndex)
            {
                case 0:
                    break;
                case 1:
                    flSx = "人工";
                    break;
                case 2:
                    flSx = "材料";
                    break;
                case 3:
                    flSx = "普通机械";
                    break;
                case 4:
                    flSx = "大型机械";
                    break;
                case 5:
                    flSx = "设备";
                    break;
                case 6:
                    flSx = "国标设备";
                    break;
                default:
                    break;
            }

            if (!string.IsNullOrEmpty(flSx))
            {
                // Substring match on the Audittype text. Choosing 设备 also passes items whose type
                // text is 国标设备, because that text contains 设备.
                isOk = item.Audittype.ToString().Contains(flSx);
            }

            return isOk;
        }

        private void refreshZcItem()
        {
            // Shared by Init and DoSetCheckStade. RefreshDataSource reloads the nodes from
            // AllItems after item values change.
            this.tlZcItems.DataSource = this.AllItems;
            this.tlZcItems.RefreshDataSource();
            VisibleGs();
        }

        private void rbtnRange_CheckedChanged(object sender, EventArgs e)
        {
            // The field group is disabled when only rdb3 (＋) is checked, or when no operator is
            // checked.
            this.grpOpr.Enabled = this.rdb2.Checked || this.rdb1.Checked || this.rdb4.Checked;
            this.chkAutoApplay.Visible = this.grpOpr.Enabled;
            if (!this.grpOpr.Enabled)
            {
                // Once every field button is cleared, GetFieldName falls back to "BZ" for as long
                // as the group stays disabled.
                var rdbs = new[] { this.rdbBZXS, this.rdbDJ, this.rdbDZ, this.rdbSHL, this.rdbTLDj, this.rdbSL };
                foreach (var rdb in rdbs)
                {
                    rdb.Checked = false;
                }
            }
        }

        /// <summary>
        /// 装材信息的相关操作
        /// </summary>
        /// <param name="filedName">字段名-大写</param>
        /// <param name="value">修改后的值</param>
        private void UpdateData(string filedName, object value)
        {
        }

        /// <summary>
        /// 装材信息的相关操作
        /// </summary>
        /// <param name="filedName">字段名-大写</param>
        /// <param name="opr">操作符</param>
        /// <param name="xs">系数</param>
        private void UpdateData(string filedName, string opr, double xs)
        {
            // Workspace must be set before this runs, because it is passed to the memento.
            var memendo = new FhMemento(this.Workspace, Ax.SNO);
        }

        private void button1_Click(object sender, EventArgs e)
        {
        }

        private void btnYSLX_Click(object sender, EventArgs e)
        {
        }

        private void btnRY_Click(object sender, EventArgs e)
        {
        }

        private void btnQY_Click(object sender, EventArgs e)
        {
        }

        private void btnCY_Click(object sender, EventArgs e)
        {
        }

        private void btnGYFS_Click(object sender, EventArgs e)
        {
        }

        private void btnJGSL_Click(object sender, EventArgs e)
        {
        }

        private void btnJGBL_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 修改物资属性
        /// </summary>
        private void btnWZSX_Click(object sender, EventArgs e)
        {
            // Passes the combo's display text, not its index, as the new value. The field name is
            // upper case, as UpdateData expects.
            UpdateData("ZGSWZSX", this.WZSX.Text);
        }

        /// <summary>
        /// 修改物资分类
        /// </summary>
        private void btnWZFL_Click(object sender, EventArgs e)
        {
            // As with the material attribute, the displayed text of the class combo is what gets
            // stored.
            UpdateData("ZGSWZFL", this.WZFL.Text);
        }

        private void YSLX_SelectedIndexChanged(object sender, EventArgs e)
        {
            Control ctl = this.YSLX as Control;
            // Only the YgldkssType type offers apply-all and auto-apply and unlocks the TLDJ
            // field. Every other type uses the coefficient adjust button instead, with TLDJ
            // disabled.
            if (ctl.Text == ZpsClHead.YgldkssType.ToString())
            {
                btnApplyAll.Visible = true;
                chkAutoApplay.Visible = true;
                btnAdjustXs.Visible = false;
                rdbTLDj.Enabled = true;
            }
            else
            {
                btnApplyAll.Visible = false;
                chkAutoApplay.Visible = false;
                btnAdjustXs.Visible = true;
                rdbTLDj.Enabled = false;
            }
        }

        private void btnSelAll_Click(object sender, EventArgs e)
        {
            DoSetCheckStade(true);
        }

        private void DoSetCheckStade(bool stade)
        {
            this.refreshZcItem();
        }

        /// <summary>
        ///取消选中
        /// </summary>
        private void btnCancelSel_Click(object sender, EventArgs e)
        {
            DoSetCheckStade(false);
        }

        private void GYFS_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private string GetFieldName()
        {
            // "BZ" is the result when no field button is checked. This happens whenever
            // rbtnRange_CheckedChanged has cleared them.
            var fieldName = "BZ";

            if (rdbBZXS.Checked)
            {
                fieldName = "BZXS";
            }
            else if (rdbDJ.Checked)
            {
                fieldName = "DJ";
            }
            else if (rdbDZ.Checked)
            {
                fieldName = "";
            }
            else if (rdbSHL.Checked)
            {
                fieldName = "SHL";
            }
            else if (rdbSL.Checked)
            {
                fieldName = "SL";
            }
            else if (rdbTLDj.Checked)
            {
                fieldName = "TLDJ";
            }

            return fieldName;
        }

        private string GetOpr()
        {
            // Each check overwrites opr, so if several were checked the last one wins. With none
            // checked the result is an empty string.
            var opr = "";
            if (this.rdb1.Checked)
            {
                // The × here is the multiplication sign, not the letter x, and the plus below is
                // the full-width ＋. Code that compares opr must use these exact characters.
                opr = "×";
            }
            if (this.rdb2.Checked)
            {
                opr = "=";
            }
            if (this.rdb3.Checked)
            {
                opr = "＋";
            }
            if (this.rdb4.Checked)
            {
                opr = "-";
            }

            return opr;
        }

        private void btnAdjustXs_Click(object sender, EventArgs e)
        {
            // Processes pending window messages before the field, operator and coefficient are
            // read from the controls.
            Application.DoEvents();

            var fieldName = GetFieldName();
            var opr = GetOpr();
            var xs = OperateUtility.ObjToDouble(this.tbxXS.Text);

            this.UpdateData(fieldName, opr, xs);
        }

        private void btnApplyAll_Click(object sender, EventArgs e)
        {
            var fieldName = GetFieldName();
            var opr = GetOpr();
            var xs = OperateUtility.ObjToDouble(this.tbxXS.Text);
            // Apply-all ignores the chosen field and operator. With "1.05" in tbxXS it always
            // sends BZXS × 1.05.
            fieldName = "BZXS";
            opr = "×";

            this.UpdateData(fieldName, opr, xs);
        }

        private void WZSX_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void WZFL_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void RY_TextChanged(object sender, EventArgs e)
        {
        }

        private void QY_TextChanged(object sender, EventArgs e)
        {
        }

        private void CY_TextChanged(object sender, EventArgs e)
        {
        }

        private void JGSL_TextChanged(object sender, EventArgs e)
        {
        }

        private void JGBL_TextChanged(object sender, EventArgs e)
        {

        }

        private void frmPatchSet_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Cleared when the form closes, so a caller reading IsChangeGs after ShowDialog
            // returns sees false.
            IsChangeGs = false;
        }

        public bool IsChangeGs;

        private void pnlBottom_Paint(object sender, PaintEventArgs e)
        {

        }
        private void rbtnContent_CheckedChanged(object sender, EventArgs e)
        {
        }
        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtSearch_Enter(object sender, EventArgs e)
        {
            // _canFind is true only while the search box has focus.
            this._canFind = true;
        }

        private void txtSearch_Leave(object sender, EventArgs e)
        {
            this._canFind = false;
        }

        private bool _canFind;

        private void buttonClear_Click(object sender, EventArgs e)
        {
            // Setting Text to empty raises the search box's TextChanged, as a typed edit would,
            // when it was not already empty.
            this.txtSearch.Text = "";
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (this.tlZcItems.IsEditing)
            {
                // With a cell still in edit, the click only cancels that edit. Resetting
                // DialogResult to None keeps the modal form open.
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                this.tlZcItems.CancelCurrentEdit();
            }
        }

        private void SetYYFW()
        {
        }

        protected override void Dispose(bool disposing)
        {
            // components is null when the designer added no components that need disposing.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button btnGYFS;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox YSLX;
        private System.Windows.Forms.TextBox RY;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox CY;
        private System.Windows.Forms.TextBox QY;
        private System.Windows.Forms.ComboBox GYFS;
        private System.Windows.Forms.ComboBox WZSX;
        private System.Windows.Forms.ComboBox WZFL;
        private System.Windows.Forms.TextBox JGSL;
        private System.Windows.Forms.TextBox JGBL;
        private System.Windows.Forms.Button btnYSLX;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnAdjustXs;
        private System.Windows.Forms.TextBox tbxXS;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.GroupBox grpOpr;
        private System.Windows.Forms.RadioButton rdb4;
        private System.Windows.Forms.RadioButton rdb3;
        private System.Windows.Forms.RadioButton rdb2;
        private System.Windows.Forms.RadioButton rdb1;
        private System.Windows.Forms.GroupBox grpField;
        private System.Windows.Forms.RadioButton rdbTLDj;
        private System.Windows.Forms.RadioButton rdbBZXS;
        private System.Windows.Forms.RadioButton rdbDZ;
        private System.Windows.Forms.RadioButton rdbSHL;
        private System.Windows.Forms.RadioButton rdbSL;
        private System.Windows.Forms.RadioButton rdbDJ;
        private System.Windows.Forms.Button btnApplyAll;
        private System.Windows.Forms.CheckBox chkAutoApplay;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton radioButton5;
        private System.Windows.Forms.RadioButton radioButton4;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnSelAll;
        private System.Windows.Forms.ToolStripButton btnCancelSel;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand1;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand2;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand3;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand4;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand5;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand6;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand7;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand8;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand9;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand10;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand11;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand12;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand13;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand14;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand15;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand16;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand17;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand18;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand19;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand20;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand21;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand22;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand26;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand27;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand28;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand29;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand30;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand31;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand32;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand33;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand34;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand35;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand36;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand37;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand38;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand39;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand40;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand41;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand42;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand43;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand44;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand45;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand46;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand47;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand48;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand49;
        private System.Windows.Forms.Button btnRY;
        private System.Windows.Forms.Button btnQY;
        private System.Windows.Forms.Button btnCY;
        private System.Windows.Forms.Button btnJGSL;
        private System.Windows.Forms.Button btnJGBL;
        private System.Windows.Forms.Button btnWZSX;
        private System.Windows.Forms.Button btnWZFL;
        private RaldaZa.UIControl.cxTreeList tlZcItems;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn5;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn6;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn7;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn8;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn9;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn10;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn11;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn12;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn13;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn14;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn15;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn16;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn17;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn18;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn19;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn20;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn21;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn22;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn23;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkXZ;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit5;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit3;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn24;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Button buttonClear;
        private DevExpress.XtraEditors.TextEdit txtSearch;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.RadioButton rbtnGyfs;
        private System.Windows.Forms.RadioButton rbtnWzfl;
        private System.Windows.Forms.RadioButton rbtnMcGg;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rbtnFxgc;
        private System.Windows.Forms.RadioButton rbtnDwgc;
        private System.Windows.Forms.RadioButton rbtnDxgc;
        private System.Windows.Forms.RadioButton rbtnDoc;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand24;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand23;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand52;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand53;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand57;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand58;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand59;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand60;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand55;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand62;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand63;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand64;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand66;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand67;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand68;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand69;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand70;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand71;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand72;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand73;
    }

    /// <summary>
    /// Holds a Name together with an Fxgc node. frmPatchSet.GsjdItems is a list of these.
    /// </summary>
    public class GSJDItem
    {
        private string _Name;

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private Fxgc _GsjdNode;

        public Fxgc GsjdNode
        {
            get { return _GsjdNode; }
            set { _GsjdNode = value; }
        }
    }
}
