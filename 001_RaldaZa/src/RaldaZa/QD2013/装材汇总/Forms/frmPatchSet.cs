/*
 * A modal batch-edit window over the 装材 rows in AllItems, which Init binds to the tree list
 * tlZcItems. Each setter on the left pairs a value box with a button, and the material attribute
 * and class buttons pass an upper-case field name and the box's text to UpdateData. The factor
 * group takes a field from GetFieldName, an operator from GetOpr and a coefficient from tbxXS,
 * then hands them to the three-argument UpdateData, which numbers a new FhMemento with Ax.SNO. The
 * operator buttons and the YSLX choice decide which factor controls are enabled or shown.
 * GSJDItem, which pairs a name with an Fxgc node, is at the end.
 */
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
            // Only creates and wires the controls. The tree list has no data source until Init
            // calls refreshZcItem, and the operator buttons start unchecked, so Init's
            // rdb1.Checked = true is what first runs rbtnRange_CheckedChanged.
            InitializeComponent();
        }

        /// <summary>
        /// The form only passes this on, to each FhMemento that the three-argument UpdateData
        /// creates.
        /// </summary>
        public IDocumentWorkspace Workspace { get; set; }
        /// <summary>
        /// 所有的装材数据
        /// </summary>
        public List<ZpsClItem> AllItems { get; set; }

        public bool IsNeedCal { get; set; }

        /// <summary>
        /// A list of name and Fxgc node pairs, as defined by GSJDItem at the end of this file.
        /// </summary>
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

            // refreshZcItem calls VisibleGs itself, so VisibleGs runs twice during Init: once
            // after the rebind and once on the next line.
            refreshZcItem();
            VisibleGs();
            InitGsjdList();
        }

        /// <summary>
        /// Holds the catalog type. The GetActiveCatalogType getter below is what writes it.
        /// </summary>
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
                // The chained assignment stores DXGC in ActiveCatalogType and in the local in one
                // statement, so the property and the returned value always agree.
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

        /// <summary>
        /// Init attaches this to tlZcItems.OnGetNodeValue and InitializeComponent does not, so it
        /// receives nothing before Init runs.
        /// </summary>
        private void DoGetNodeValueEvent(object sender, GetNodeValueEventArgs e)
        {
        }

        /// <summary>
        /// Each read builds a new List, so two reads never return the same instance, and changing
        /// the returned list changes nothing in the form.
        /// </summary>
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
            // Worked case: an item with Stlb = 3 is rejected while WZSX is on 全部. With WZSX on 材料
            // (index 2) and an Audittype text of 材料, the attribute test sets isOk back to true.
            var isOk = true;

            // The Stlb and JYZC exclusions only decide the result when no material attribute is
            // chosen. A chosen attribute below replaces isOk with its own test.
            if (item.ZPSClhead.Stlb == 3)
            {
                isOk = false;
            }
            else if (item.ZPSClhead.JYZC == 1)
            {
                // The JYZC test is reached only when Stlb is not 3. The item is rejected either
                // way, so the order of the two tests does not change the result.
                isOk = false;
            }

            var flSx = "";
            // Index 0, and -1 when nothing is selected, leave flSx empty, so no attribute filter
            // applies.
            switch (this.WZSX.SelectedIndex)
            {
                // The indices follow the WZSX items added in InitializeComponent: 0 is 全部, and 1
                // to 6 carry the same texts as these cases. Reordering those items means changing
                // this switch too.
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

        /// <summary>
        /// Wired to the CheckedChanged of all four operator buttons. Moving the choice from one
        /// button to another raises it for the button cleared and for the one checked. Since it
        /// reads the Checked states afresh each time, the last run leaves the state that matches
        /// the final choice.
        /// </summary>
        private void rbtnRange_CheckedChanged(object sender, EventArgs e)
        {
            // The field group is disabled when only rdb3 (＋) is checked, or when no operator is
            // checked.
            this.grpOpr.Enabled = this.rdb2.Checked || this.rdb1.Checked || this.rdb4.Checked;
            // YSLX_SelectedIndexChanged also sets chkAutoApplay.Visible, so the checkbox shows
            // whatever the later of the two handlers set. Here it is shown with × and hidden with
            // ＋.
            this.chkAutoApplay.Visible = this.grpOpr.Enabled;
            // grpOpr contains the four operator buttons, the field group, tbxXS, btnAdjustXs,
            // btnApplyAll and chkAutoApplay, so disabling it disables every one of them, rdb1 to
            // rdb4 included.
            if (!this.grpOpr.Enabled)
            {
                // Once every field button is cleared, GetFieldName falls back to "BZ" for as long
                // as the group stays disabled.
                var rdbs = new[] { this.rdbBZXS, this.rdbDJ, this.rdbDZ, this.rdbSHL, this.rdbTLDj, this.rdbSL };
                foreach (var rdb in rdbs)
                {
                    // The field buttons have no CheckedChanged handler, so clearing them here runs
                    // no other code.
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

        /// <summary>
        /// Each setter handler from here to btnWZFL_Click is wired in InitializeComponent to the
        /// button beside its value box in tableLayoutPanel1. This one belongs to 运输类型 (YSLX).
        /// </summary>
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

        /// <summary>
        /// The YSLX list holds only an empty entry and ZpsClHead.YgldkssType. Worked case: picking
        /// the empty entry takes the else branch, which shows 调整系数 and disables 调整后单价. Picking the
        /// other entry swaps in 全部应用 and 自动应用.
        /// </summary>
        private void YSLX_SelectedIndexChanged(object sender, EventArgs e)
        {
            // YSLX is a DropDownList combo, so its Text is the displayed text of the selected
            // item, and that is what gets compared with YgldkssType.ToString() below.
            Control ctl = this.YSLX as Control;
            // Only the YgldkssType type offers apply-all and auto-apply and unlocks the TLDJ
            // field. Every other type uses the coefficient adjust button instead, with TLDJ
            // disabled.
            if (ctl.Text == ZpsClHead.YgldkssType.ToString())
            {
                btnApplyAll.Visible = true;
                chkAutoApplay.Visible = true;
                // btnAdjustXs and btnApplyAll sit at the same point in grpOpr, so showing one and
                // hiding the other swaps which button occupies that spot.
                btnAdjustXs.Visible = false;
                rdbTLDj.Enabled = true;
            }
            else
            {
                btnApplyAll.Visible = false;
                chkAutoApplay.Visible = false;
                btnAdjustXs.Visible = true;
                // Disabling rdbTLDj does not clear it. If it was already checked, GetFieldName
                // still returns TLDJ.
                rdbTLDj.Enabled = false;
            }
        }

        /// <summary>
        /// Wired to 全选 on the tool strip. 取消选中 also goes through DoSetCheckStade, with false.
        /// </summary>
        private void btnSelAll_Click(object sender, EventArgs e)
        {
            DoSetCheckStade(true);
        }

        /// <summary>
        /// Ends in a full rebind through refreshZcItem, which sets the tree list's data source to
        /// AllItems again.
        /// </summary>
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

        /// <summary>
        /// Maps the checked field button to its field code: 包装系数 gives BZXS, 单价 DJ, 定值 an empty
        /// string, 损耗率 SHL, 数量 SL and 调整后单价 TLDJ.
        /// </summary>
        private string GetFieldName()
        {
            // "BZ" is the result when no field button is checked. This happens whenever
            // rbtnRange_CheckedChanged has cleared them.
            var fieldName = "BZ";

            // The six buttons share grpField, so checking one clears the others, and after a click
            // at most one test here can match.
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
                // Choosing 定值 (rdbDZ) yields an empty string, which differs from the BZ returned
                // when nothing is checked, so callers can tell the two cases apart.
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

        /// <summary>
        /// Maps the operator buttons: rdb1 gives ×, rdb2 =, rdb3 ＋ and rdb4 -. The four share
        /// grpOpr, so a click leaves only one of them checked.
        /// </summary>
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
                // This minus is the plain ASCII hyphen, unlike the full-width plus above.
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
            // ObjToDouble trims the text and falls back to 0. A blank 系数 box, or text such as abc,
            // reaches UpdateData as xs = 0, while " 2 " gives 2.
            var xs = OperateUtility.ObjToDouble(this.tbxXS.Text);

            // Each call draws a new Ax.SNO, so every click makes a memento with a higher number
            // than the one before.
            this.UpdateData(fieldName, opr, xs);
        }

        /// <summary>
        /// Reachable only while YSLX shows YgldkssType, because that is the only case in which the
        /// button is made visible.
        /// </summary>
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

        /// <summary>
        /// Public field, reset to false by frmPatchSet_FormClosed.
        /// </summary>
        public bool IsChangeGs;

        private void pnlBottom_Paint(object sender, PaintEventArgs e)
        {

        }
        private void rbtnContent_CheckedChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Runs on each edit of the box, and also when 清除 empties a box that was not already empty.
        /// </summary>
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

        /// <summary>
        /// False whenever the search box lacks focus, for example after a click on 清除 has moved
        /// focus to that button.
        /// </summary>
        private bool _canFind;

        private void buttonClear_Click(object sender, EventArgs e)
        {
            // Setting Text to empty raises the search box's TextChanged, as a typed edit would,
            // when it was not already empty.
            this.txtSearch.Text = "";
        }

        /// <summary>
        /// btnOK has DialogResult OK and is the form's AcceptButton. A click, or an Enter press
        /// that the focused control does not take, runs this handler, and the modal form closes
        /// with OK once it returns.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// btnCancel is the form's CancelButton with DialogResult Cancel, and that result is set on
        /// the form before this handler runs. This is why resetting it below can still keep the
        /// form open. An Esc press that the focused control does not handle also lands here.
        /// </summary>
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
            // base.Dispose runs in both modes. With disposing true it also disposes the child
            // controls added in InitializeComponent.
            base.Dispose(disposing);
        }

        /// <summary>
        /// The window's controls: the field setters (运输类型, 人运, 汽运, 船运, 供应方式, 甲供数量, 甲供比例, 物资属性, 物资分类) on top, the
        /// factor group (operator ×, =, ＋, -; field; 系数) beside them, the rows below, OK and cancel at the bottom.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.YSLX = new System.Windows.Forms.ComboBox();
            this.GYFS = new System.Windows.Forms.ComboBox();
            this.WZSX = new System.Windows.Forms.ComboBox();
            this.WZFL = new System.Windows.Forms.ComboBox();
            this.RY = new System.Windows.Forms.TextBox();
            this.QY = new System.Windows.Forms.TextBox();
            this.CY = new System.Windows.Forms.TextBox();
            this.JGSL = new System.Windows.Forms.TextBox();
            this.JGBL = new System.Windows.Forms.TextBox();
            this.tbxXS = new System.Windows.Forms.TextBox();
            this.btnYSLX = new System.Windows.Forms.Button();
            this.btnRY = new System.Windows.Forms.Button();
            this.btnQY = new System.Windows.Forms.Button();
            this.btnCY = new System.Windows.Forms.Button();
            this.btnGYFS = new System.Windows.Forms.Button();
            this.btnJGSL = new System.Windows.Forms.Button();
            this.btnJGBL = new System.Windows.Forms.Button();
            this.btnWZSX = new System.Windows.Forms.Button();
            this.btnWZFL = new System.Windows.Forms.Button();
            this.grpOpr = new System.Windows.Forms.GroupBox();
            this.grpField = new System.Windows.Forms.GroupBox();
            this.rdb1 = new System.Windows.Forms.RadioButton();
            this.rdb2 = new System.Windows.Forms.RadioButton();
            this.rdb3 = new System.Windows.Forms.RadioButton();
            this.rdb4 = new System.Windows.Forms.RadioButton();
            this.rdbBZXS = new System.Windows.Forms.RadioButton();
            this.rdbDJ = new System.Windows.Forms.RadioButton();
            this.rdbDZ = new System.Windows.Forms.RadioButton();
            this.rdbSHL = new System.Windows.Forms.RadioButton();
            this.rdbSL = new System.Windows.Forms.RadioButton();
            this.rdbTLDj = new System.Windows.Forms.RadioButton();
            this.btnAdjustXs = new System.Windows.Forms.Button();
            this.btnApplyAll = new System.Windows.Forms.Button();
            this.chkAutoApplay = new System.Windows.Forms.CheckBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnSelAll = new System.Windows.Forms.ToolStripButton();
            this.btnCancelSel = new System.Windows.Forms.ToolStripButton();
            this.txtSearch = new DevExpress.XtraEditors.TextEdit();
            this.buttonClear = new System.Windows.Forms.Button();
            this.tlZcItems = new RaldaZa.UIControl.cxTreeList();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // the field setters: a value box and its button in each row
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.tableLayoutPanel1.Width = 260;
            this.YSLX.Name = "YSLX";
            this.tableLayoutPanel1.Controls.Add(this.YSLX, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnYSLX, 1, 0);
            this.RY.Name = "RY";
            this.tableLayoutPanel1.Controls.Add(this.RY, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnRY, 1, 1);
            this.QY.Name = "QY";
            this.tableLayoutPanel1.Controls.Add(this.QY, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.btnQY, 1, 2);
            this.CY.Name = "CY";
            this.tableLayoutPanel1.Controls.Add(this.CY, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.btnCY, 1, 3);
            this.GYFS.Name = "GYFS";
            this.tableLayoutPanel1.Controls.Add(this.GYFS, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.btnGYFS, 1, 4);
            this.JGSL.Name = "JGSL";
            this.tableLayoutPanel1.Controls.Add(this.JGSL, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.btnJGSL, 1, 5);
            this.JGBL.Name = "JGBL";
            this.tableLayoutPanel1.Controls.Add(this.JGBL, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.btnJGBL, 1, 6);
            this.WZSX.Name = "WZSX";
            this.tableLayoutPanel1.Controls.Add(this.WZSX, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.btnWZSX, 1, 7);
            this.WZFL.Name = "WZFL";
            this.tableLayoutPanel1.Controls.Add(this.WZFL, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.btnWZFL, 1, 8);
            this.btnYSLX.Name = "btnYSLX";
            this.btnYSLX.Text = "运输类型";
            this.btnYSLX.Click += new System.EventHandler(this.btnYSLX_Click);
            this.btnRY.Name = "btnRY";
            this.btnRY.Text = "人运";
            this.btnRY.Click += new System.EventHandler(this.btnRY_Click);
            this.btnQY.Name = "btnQY";
            this.btnQY.Text = "汽运";
            this.btnQY.Click += new System.EventHandler(this.btnQY_Click);
            this.btnCY.Name = "btnCY";
            this.btnCY.Text = "船运";
            this.btnCY.Click += new System.EventHandler(this.btnCY_Click);
            this.btnGYFS.Name = "btnGYFS";
            this.btnGYFS.Text = "供应方式";
            this.btnGYFS.Click += new System.EventHandler(this.btnGYFS_Click);
            this.btnJGSL.Name = "btnJGSL";
            this.btnJGSL.Text = "甲供数量";
            this.btnJGSL.Click += new System.EventHandler(this.btnJGSL_Click);
            this.btnJGBL.Name = "btnJGBL";
            this.btnJGBL.Text = "甲供比例";
            this.btnJGBL.Click += new System.EventHandler(this.btnJGBL_Click);
            this.btnWZSX.Name = "btnWZSX";
            this.btnWZSX.Text = "物资属性";
            this.btnWZSX.Click += new System.EventHandler(this.btnWZSX_Click);
            this.btnWZFL.Name = "btnWZFL";
            this.btnWZFL.Text = "物资分类";
            this.btnWZFL.Click += new System.EventHandler(this.btnWZFL_Click);
            this.YSLX.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.YSLX.Items.AddRange(new object[] { "", ZpsClHead.YgldkssType });
            this.YSLX.SelectedIndexChanged += new System.EventHandler(this.YSLX_SelectedIndexChanged);
            this.GYFS.Items.AddRange(new object[] { "自行采购", "甲供", "甲定乙供" });
            this.GYFS.SelectedIndexChanged += new System.EventHandler(this.GYFS_SelectedIndexChanged);
            this.WZSX.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.WZSX.Items.AddRange(new object[] { "全部", "人工", "材料", "普通机械", "大型机械", "设备", "国标设备" });
            this.WZSX.SelectedIndexChanged += new System.EventHandler(this.WZSX_SelectedIndexChanged);
            this.WZFL.SelectedIndexChanged += new System.EventHandler(this.WZFL_SelectedIndexChanged);
            this.RY.TextChanged += new System.EventHandler(this.RY_TextChanged);
            this.QY.TextChanged += new System.EventHandler(this.QY_TextChanged);
            this.CY.TextChanged += new System.EventHandler(this.CY_TextChanged);
            this.JGSL.TextChanged += new System.EventHandler(this.JGSL_TextChanged);
            this.JGBL.TextChanged += new System.EventHandler(this.JGBL_TextChanged);
            // the factor group: operator, field and factor
            this.grpOpr.Name = "grpOpr";
            this.grpOpr.Text = "运算";
            this.grpOpr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rdb1.Name = "rdb1";
            this.rdb1.Text = "×";
            this.rdb1.Location = new System.Drawing.Point(10, 20);
            this.rdb1.AutoSize = true;
            this.rdb1.CheckedChanged += new System.EventHandler(this.rbtnRange_CheckedChanged);
            this.grpOpr.Controls.Add(this.rdb1);
            this.rdb2.Name = "rdb2";
            this.rdb2.Text = "=";
            this.rdb2.Location = new System.Drawing.Point(60, 20);
            this.rdb2.AutoSize = true;
            this.rdb2.CheckedChanged += new System.EventHandler(this.rbtnRange_CheckedChanged);
            this.grpOpr.Controls.Add(this.rdb2);
            this.rdb3.Name = "rdb3";
            this.rdb3.Text = "＋";
            this.rdb3.Location = new System.Drawing.Point(110, 20);
            this.rdb3.AutoSize = true;
            this.rdb3.CheckedChanged += new System.EventHandler(this.rbtnRange_CheckedChanged);
            this.grpOpr.Controls.Add(this.rdb3);
            this.rdb4.Name = "rdb4";
            this.rdb4.Text = "-";
            this.rdb4.Location = new System.Drawing.Point(160, 20);
            this.rdb4.AutoSize = true;
            this.rdb4.CheckedChanged += new System.EventHandler(this.rbtnRange_CheckedChanged);
            this.grpOpr.Controls.Add(this.rdb4);
            this.grpField.Name = "grpField";
            this.grpField.Text = "字段";
            this.grpField.Location = new System.Drawing.Point(10, 45);
            this.grpField.Size = new System.Drawing.Size(300, 50);
            this.rdbBZXS.Name = "rdbBZXS";
            this.rdbBZXS.Text = "包装系数";
            this.rdbBZXS.Location = new System.Drawing.Point(5, 20);
            this.rdbBZXS.AutoSize = true;
            this.grpField.Controls.Add(this.rdbBZXS);
            this.rdbDJ.Name = "rdbDJ";
            this.rdbDJ.Text = "单价";
            this.rdbDJ.Location = new System.Drawing.Point(53, 20);
            this.rdbDJ.AutoSize = true;
            this.grpField.Controls.Add(this.rdbDJ);
            this.rdbDZ.Name = "rdbDZ";
            this.rdbDZ.Text = "定值";
            this.rdbDZ.Location = new System.Drawing.Point(101, 20);
            this.rdbDZ.AutoSize = true;
            this.grpField.Controls.Add(this.rdbDZ);
            this.rdbSHL.Name = "rdbSHL";
            this.rdbSHL.Text = "损耗率";
            this.rdbSHL.Location = new System.Drawing.Point(149, 20);
            this.rdbSHL.AutoSize = true;
            this.grpField.Controls.Add(this.rdbSHL);
            this.rdbSL.Name = "rdbSL";
            this.rdbSL.Text = "数量";
            this.rdbSL.Location = new System.Drawing.Point(197, 20);
            this.rdbSL.AutoSize = true;
            this.grpField.Controls.Add(this.rdbSL);
            this.rdbTLDj.Name = "rdbTLDj";
            this.rdbTLDj.Text = "调整后单价";
            this.rdbTLDj.Location = new System.Drawing.Point(245, 20);
            this.rdbTLDj.AutoSize = true;
            this.grpField.Controls.Add(this.rdbTLDj);
            this.grpOpr.Controls.Add(this.grpField);
            this.tbxXS.Name = "tbxXS";
            this.tbxXS.Location = new System.Drawing.Point(10, 100);
            this.btnAdjustXs.Name = "btnAdjustXs";
            this.btnAdjustXs.Text = "调整系数";
            this.btnAdjustXs.Location = new System.Drawing.Point(120, 100);
            this.btnAdjustXs.Click += new System.EventHandler(this.btnAdjustXs_Click);
            this.btnApplyAll.Name = "btnApplyAll";
            this.btnApplyAll.Text = "全部应用";
            this.btnApplyAll.Location = new System.Drawing.Point(120, 100);
            this.btnApplyAll.Visible = false;
            this.btnApplyAll.Click += new System.EventHandler(this.btnApplyAll_Click);
            this.chkAutoApplay.Name = "chkAutoApplay";
            this.chkAutoApplay.Text = "自动应用";
            this.chkAutoApplay.Location = new System.Drawing.Point(210, 100);
            this.chkAutoApplay.Visible = false;
            this.grpOpr.Controls.Add(this.tbxXS);
            this.grpOpr.Controls.Add(this.btnAdjustXs);
            this.grpOpr.Controls.Add(this.btnApplyAll);
            this.grpOpr.Controls.Add(this.chkAutoApplay);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Height = 140;
            this.pnlTop.Controls.Add(this.grpOpr);
            this.pnlTop.Controls.Add(this.tableLayoutPanel1);
            // the rows: select all / none, search
            this.btnSelAll.Name = "btnSelAll";
            this.btnSelAll.Text = "全选";
            this.btnSelAll.Click += new System.EventHandler(this.btnSelAll_Click);
            this.btnCancelSel.Name = "btnCancelSel";
            this.btnCancelSel.Text = "取消选中";
            this.btnCancelSel.Click += new System.EventHandler(this.btnCancelSel_Click);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.btnSelAll, this.btnCancelSel });
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtSearch.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
            this.txtSearch.Enter += new System.EventHandler(this.txtSearch_Enter);
            this.txtSearch.Leave += new System.EventHandler(this.txtSearch_Leave);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Text = "清除";
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            this.tlZcItems.Name = "tlZcItems";
            this.tlZcItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlZcItems.AddColumn("编号", "BH", 80, false);
            this.tlZcItems.AddColumn("名称", "CLMC", 160, false);
            this.tlZcItems.AddColumn("规格", "CLGG", 100, false);
            this.tlZcItems.AddColumn("单位", "CLDW", 50, false);
            this.tlZcItems.AddColumn("数量", "SL", 70, false);
            this.tlZcItems.AddColumn("单价", "DJ", 70, false);
            // OK and cancel
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "确定";
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "取消";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnOK.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Name = "panel2";
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Height = 30;
            this.panel2.Controls.Add(this.btnOK);
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Controls.Add(this.buttonClear);
            this.Controls.Add(this.tlZcItems);
            this.Controls.Add(this.txtSearch);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.pnlTop);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(760, 520);
            this.Name = "frmPatchSet";
            this.Text = "批量修改";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmPatchSet_FormClosed);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// InitializeComponent creates this container but adds nothing to it, so Dispose disposes
        /// an empty container.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlTop;
        /// <summary>
        /// InitializeComponent does not create pnlBottom. The bottom strip with OK, cancel and 清除
        /// is panel2.
        /// </summary>
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ImageList imageList1;
        /// <summary>
        /// Added to pnlTop after grpOpr, so it docks first along the left edge at 260 wide, and
        /// grpOpr fills what remains.
        /// </summary>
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
        /// <summary>
        /// GYFS keeps the default DropDown style, so besides its three listed ways of supply the
        /// user can type any text.
        /// </summary>
        private System.Windows.Forms.ComboBox GYFS;
        private System.Windows.Forms.ComboBox WZSX;
        /// <summary>
        /// WZFL gets no items in InitializeComponent and keeps the default DropDown style. The text
        /// btnWZFL_Click stores is therefore whatever is typed or loaded later.
        /// </summary>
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
        /// <summary>
        /// InitializeComponent creates none of the bands, columns and repository items declared
        /// from here on. The columns seen in the tree list are the six added through
        /// tlZcItems.AddColumn.
        /// </summary>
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
        /// <summary>
        /// Added first to the form's Controls, so it docks last. After pnlTop, panel2, toolStrip1
        /// and txtSearch have taken their edges, its Fill gets the rest.
        /// </summary>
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

        /// <summary>
        /// Plain get and set over _GsjdNode with no check, so the node is null until assigned and
        /// may be set back to null.
        /// </summary>
        public Fxgc GsjdNode
        {
            get { return _GsjdNode; }
            set { _GsjdNode = value; }
        }
    }
}
