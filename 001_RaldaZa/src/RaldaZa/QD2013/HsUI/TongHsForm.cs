/*
 * A dialog that replaces concrete materials in rations. Init expands the given items to rations
 * and fills three views: the rations (listView1), the lines of the ration in focus (grdHls) and
 * the candidate concrete materials (grdMats). Selecting a material row records its code, name,
 * unit and price. Convert applies the chosen material to the current, ticked or all listed rations
 * inside RationConversionStep.Run and logs each change in tlAdjustItems. A name counts as concrete
 * when it contains 砼 or 混凝土.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using RaldaZa.UIControl;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.HsUI
{
    /// <summary>
    /// 砼换算窗体: lists the rations holding a concrete line (砼/混凝土), the lines of the ration chosen and the concrete
    /// materials of the project (or one picked from the material library); 换算/确定 replace the chosen ration's
    /// concrete lines (the rows selected, else all), or those of the ticked or of all listed rations, by the material
    /// chosen (code, name, unit, price; the quantity stays), one step of the history.
    /// </summary>
    public partial class TongHsForm
    {
        public TongHsForm()
        {
            InitializeComponent();
        }

        private static bool IsConcrete(string mc)
        {
            // Null names are never concrete; matching is by substring, so any name containing
            // either word qualifies.
            return mc != null && (mc.Contains("砼") || mc.Contains("混凝土"));
        }

        /// <summary>
        /// The form on the items given (bill items give their rations).
        /// </summary>
        public void Init(IDocumentWorkspace workspace, IEnumerable<XmItem> xmItems)
        {
            _workspace = workspace;
            _hsType = ActionName;
            // Bill items with child items are replaced by their children and other items are kept;
            // Distinct drops a ration reached twice.
            _xmItems = (xmItems ?? Enumerable.Empty<XmItem>()).Where(p => p != null)
                .SelectMany(p => p.XmItems != null && p.XmItems.Count > 0 ? p.XmItems.Where(de => de != null) : new[] { p }).Distinct().ToList();
            _xmSelector = new XmSelector();
            _xmSelector.Init(workspace, _xmItems);
            xmSelectionControl1.Workspace = workspace;
            xmSelectionControl1.Init(_xmSelector);
            BandRations();
            BandMaterials();
        }

        private List<XmItem> Listed()
        {
            // With checkBox1 unticked every ration is listed; the same filter sets the scope of
            // 全部定额 in Convert.
            return (_xmItems ?? Enumerable.Empty<XmItem>()).Where(de => !checkBox1.Checked || de.HLItems.Any(l => IsConcrete(l.MC))).ToList();
        }

        private void BandRations()
        {
            listView1.Items.Clear();
            // Every ration starts ticked, so 勾选的定额 covers all listed rations at first.
            foreach (XmItem de in Listed())
                listView1.Items.Add(new ListViewItem(new[] { de.BH, de.MC, de.DW }) { Tag = de, Checked = true });
            if (listView1.Items.Count > 0)
                listView1.Items[0].Selected = true;
            // Shows the first ration, or clears the lines grid when the list is empty.
            ShowRation(listView1.Items.Count > 0 ? (XmItem)listView1.Items[0].Tag : null);
        }

        /// <summary>
        /// The ration chosen: its concrete lines in grdHls (all its lines with 显示全部).
        /// </summary>
        private void ShowRation(XmItem de)
        {
            _xmItem = de;
            // Both fields track the ration in focus; Convert reads _xmItem.
            _selectedXmItem = de;
            label2.Text = de == null ? "" : de.BH + " " + de.MC;
            grdHls.Rows.Clear();
            if (de == null)
                return;
            // Rows.Add returns the new row's index, which is used to attach the line as the row's
            // Tag for Convert.
            foreach (HLItem line in de.HLItems.Where(l => checkBox2.Checked || IsConcrete(l.MC)))
                grdHls.Rows[grdHls.Rows.Add(line.BH, line.MC, line.DW, line.SL)].Tag = line;
        }

        /// <summary>
        /// The concrete materials the project's rations hold (one row a code), those whose code or name holds the text of
        /// textBox1, and those picked from the library.
        /// </summary>
        private void BandMaterials()
        {
            // Library picks are kept across rebuilds so filtering does not lose them; project
            // lines are HLItems and are rebuilt from the rations below.
            var picked = grdMats.Rows.Cast<DataGridViewRow>().Select(r => r.Tag).OfType<IMaterialData>().Where(m => !(m is HLItem)).ToList();
            grdMats.Rows.Clear();
            Document document = _xmItems == null ? null : _xmItems.Select(p => p.Document).FirstOrDefault(p => p != null);
            // With a document, materials come from all of its items, not only those given to Init.
            IEnumerable<XmItem> all = document == null ? _xmItems ?? Enumerable.Empty<XmItem>() : document.GetXmItems(true);
            // One row per code-and-name pair, taken from the first such line, so that line's unit
            // and price stand for the group.
            var lines = all.Where(p => p != null).SelectMany(p => p.HLItems).Where(l => IsConcrete(l.MC))
                .GroupBy(l => l.BH + "|" + l.MC).Select(g => (IMaterialData)g.First());
            string text = textBox1.Text.Trim();
            // Empty filter text shows everything; otherwise a row stays when its code or name
            // contains the text, matched case-sensitively.
            foreach (IMaterialData m in picked.Concat(lines).Where(m => text.Length == 0 || (m.BH ?? "").Contains(text) || (m.MC ?? "").Contains(text)))
                grdMats.Rows[grdMats.Rows.Add(m.BH, m.MC, m.DW, m.DJ)].Tag = m;
        }

        private void PickMaterial()
        {
            using (var form = new RaldaZa.QD2013.Consumption.Forms.SelectMaterialFrm())
            {
                form.Text = ActionName;
                form.SetSelectType = RaldaZa.QD2013.Consumption.Forms.SelectMaterialFrm.SelectMaterialFrmXhlType.XHL;
                form.CanSelectMaterial = true;
                if (form.ShowDialog(this) != DialogResult.OK || form.SelectMaterial == null)
                    return;
                IMaterialData m = form.SelectMaterial;
                // The pick is appended without filtering; making it current raises
                // SelectionChanged, which records it as the chosen material.
                int row = grdMats.Rows.Add(m.BH, m.MC, m.DW, m.DJ);
                grdMats.Rows[row].Tag = m;
                grdMats.CurrentCell = grdMats.Rows[row].Cells[0];
            }
        }

        /// <summary>
        /// The material of the row chosen in grdMats (null when none), kept as the conversion's code, name, unit, price.
        /// </summary>
        private IMaterialData ChosenMaterial()
        {
            // Also called on every selection change, so the fields and textBox2 always follow the
            // current row.
            IMaterialData m = grdMats.CurrentRow == null ? null : grdMats.CurrentRow.Tag as IMaterialData;
            _hsCode = m == null ? null : m.BH;
            _hsName = m == null ? null : m.MC;
            _hsUnit = m == null ? null : m.DW;
            // The price is kept as invariant text, so 1234.5 becomes "1234.5" whatever the
            // regional settings.
            _hsValue = m == null ? null : m.DJ.ToString(CultureInfo.InvariantCulture);
            textBox2.Text = m == null ? "" : m.BH + " " + m.MC + " " + m.DW + " " + _hsValue;
            return m;
        }

        /// <summary>
        /// 砼换算 by the material chosen, on the scope chosen (当前定额, 勾选的定额, 全部定额); false when nothing changes.
        /// </summary>
        public bool Convert()
        {
            IMaterialData m = ChosenMaterial();
            // Nothing happens without a chosen material or a ration in focus.
            if (m == null || _xmItem == null)
                return false;
            string bh = m.BH, mc = m.MC, dw = m.DW;
            double dj = m.DJ;
            // Read before the conversion, because the callback changes lines and ShowRation
            // rebuilds the grid afterwards.
            var selectedLines = grdHls.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Tag).OfType<HLItem>().ToList();
            // radioButton1 means the ration in focus, radioButton2 the ticked rows, and otherwise
            // every listed ration.
            List<XmItem> rations = radioButton1.Checked ? new List<XmItem> { _xmItem }
                : radioButton2.Checked ? listView1.Items.Cast<ListViewItem>().Where(r => r.Checked).Select(r => (XmItem)r.Tag).ToList() : Listed();
            bool done = RationConversionStep.Run(_workspace, ActionName, rations, HsType.TonHs, de =>
            {
                // Selected rows narrow the change only for the ration in focus under 当前定额; other
                // rations take all their concrete lines.
                var lines = de == _xmItem && radioButton1.Checked && selectedLines.Count > 0 ? selectedLines : de.HLItems.Where(l => IsConcrete(l.MC)).ToList();
                // Lines that already carry the chosen code and name are skipped; a ration with
                // none left returns null to Run.
                lines = lines.Where(l => l.BH != bh || l.MC != mc).ToList();
                if (lines.Count == 0)
                    return null;
                var names = new List<string>();
                foreach (HLItem line in lines)
                {
                    names.Add(line.MC + "→" + mc);
                    line.BH = bh;
                    line.MC = mc;
                    line.DW = dw;
                    // The quantity (SL) is not touched; only the code, name, unit and price
                    // change.
                    line.DJ = dj;
                }
                // Example: lines named X and Z replaced by Y give the action name followed by "X→Y
                // Z→Y".
                string text = ActionName + " " + string.Join(" ", names);
                tlAdjustItems.AppendNode(new object[] { de.BH, de.MC, text }, null);
                return text;
            });
            // Reloads the grid so the changed lines show, whatever the scope.
            ShowRation(_xmItem);
            return done;
        }

        /// <summary>
        /// Builds the three-pane layout in code. In each container the Fill control is added first,
        /// so the docked edges added after it take their space before it. 取消 both closes the form
        /// with Cancel and serves as the form's CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.panel3 = new Panel();
            this.panel4 = new Panel();
            this.panel5 = new Panel();
            this.panel6 = new Panel();
            this.panel7 = new Panel();
            this.panel8 = new Panel();
            this.panel9 = new Panel();
            this.panel10 = new Panel();
            this.panel11 = new Panel();
            this.panel12 = new Panel();
            this.panel13 = new Panel();
            this.panel14 = new Panel();
            this.panel15 = new Panel();
            this.panel16 = new Panel();
            this.panel17 = new Panel();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.label6 = new Label();
            this.label7 = new Label();
            this.simpleButton1 = new SimpleButton();
            this.simpleButton2 = new SimpleButton();
            this.simpleButton3 = new SimpleButton();
            this.simpleButton4 = new SimpleButton();
            this.simpleButton5 = new SimpleButton();
            this.textBox1 = new TextBox();
            this.textBox2 = new TextBox();
            this.toolStrip1 = new ToolStrip();
            this._toolButtons = new List<ToolStripButton>();
            this._toolStrips = new List<ToolStrip> { this.toolStrip1 };
            this._activeButtons = new List<ToolStripButton>();
            this.repositoryItemTextEdit1 = new RepositoryItemTextEdit();
            this.repositoryItemTextEdit2 = new RepositoryItemTextEdit();
            this.repositoryItemTextEdit3 = new RepositoryItemTextEdit();
            this.repositoryItemTextEdit4 = new RepositoryItemTextEdit();
            this.repositoryItemTextEdit5 = new RepositoryItemTextEdit();
            this.repositoryItemTextEdit6 = new RepositoryItemTextEdit();
            this.repositoryItemTextEdit7 = new RepositoryItemTextEdit();
            this.repositoryItemTextEdit8 = new RepositoryItemTextEdit();
            this.repositoryItemTextEdit9 = new RepositoryItemTextEdit();
            this.repositoryItemTextEdit10 = new RepositoryItemTextEdit();
            this.repositoryItemTextEdit11 = new RepositoryItemTextEdit();
            this.repositoryItemTextEdit12 = new RepositoryItemTextEdit();
            this.repositoryItemTextEdit13 = new RepositoryItemTextEdit();
            this.repositoryItemTextEdit14 = new RepositoryItemTextEdit();
            this.repositoryItemTextEdit15 = new RepositoryItemTextEdit();
            this.repositoryItemTextEdit16 = new RepositoryItemTextEdit();
            this.repositoryItemTextEdit17 = new RepositoryItemTextEdit();
            this.repositoryItemTextEdit18 = new RepositoryItemTextEdit();
            this.repositoryItemTextEdit19 = new RepositoryItemTextEdit();
            this.repositoryItemTextEdit20 = new RepositoryItemTextEdit();
            this.repositoryItemTextEdit21 = new RepositoryItemTextEdit();
            this.repositoryItemTextEdit22 = new RepositoryItemTextEdit();
            this.repositoryItemTextEdit23 = new RepositoryItemTextEdit();
            this.repositoryItemCheckEdit1 = new RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit2 = new RepositoryItemCheckEdit();
            this.treeListBand1 = new TreeListBand();
            this.treeListBand2 = new TreeListBand();
            this.treeListBand3 = new TreeListBand();
            this.treeListBand4 = new TreeListBand();
            this.treeListBand5 = new TreeListBand();
            this.treeListBand6 = new TreeListBand();
            this.treeListBand7 = new TreeListBand();
            this.treeListBand8 = new TreeListBand();
            this.treeListBand9 = new TreeListBand();
            this.treeListBand10 = new TreeListBand();
            this.treeListBand11 = new TreeListBand();
            this.treeListBand12 = new TreeListBand();
            this.radioButton1 = new RadioButton();
            this.radioButton2 = new RadioButton();
            this.radioButton3 = new RadioButton();
            this.checkBox1 = new CheckBox();
            this.checkBox2 = new CheckBox();
            this.tlAdjustItems = new cxTreeList();
            this.treeListColumn1 = new TreeListColumn();
            this.treeListColumn2 = new TreeListColumn();
            this.treeListColumn3 = new TreeListColumn();
            this.listView1 = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.groupBox1 = new GroupBox();
            this.xmSelectionControl1 = new XmSelectionControl();
            this.grdHls = new DataGridView();
            this.grdMats = new DataGridView();
            this.splitContainer1 = new SplitContainer();
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new DataGridViewTextBoxColumn();
            this.SuspendLayout();
            // 左: 范围, 含砼的定额
            this.xmSelectionControl1.Dock = DockStyle.Top;
            this.label1.Text = "定额";
            this.label1.Dock = DockStyle.Top;
            this.columnHeader1.Text = "编号";
            this.columnHeader2.Text = "名称";
            this.columnHeader2.Width = 160;
            this.columnHeader3.Text = "单位";
            this.listView1.Name = "listView1";
            this.listView1.Columns.AddRange(new[] { this.columnHeader1, this.columnHeader2, this.columnHeader3 });
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.CheckBoxes = true;
            this.listView1.FullRowSelect = true;
            this.listView1.HideSelection = false;
            this.listView1.Dock = DockStyle.Fill;
            this.listView1.SelectedIndexChanged += (s, e) =>
            {
                if (this.listView1.SelectedItems.Count > 0)
                    this.ShowRation((XmItem)this.listView1.SelectedItems[0].Tag);
            };
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Text = "只列含砼的定额";
            this.checkBox1.Checked = true;
            this.checkBox1.Dock = DockStyle.Bottom;
            this.checkBox1.CheckedChanged += (s, e) => this.BandRations();
            this.simpleButton5.Text = "全选";
            this.simpleButton5.Click += (s, e) => { foreach (ListViewItem row in this.listView1.Items) row.Checked = true; };
            this.simpleButton3.Text = "全清";
            this.simpleButton3.Left = 80;
            this.simpleButton3.Click += (s, e) => { foreach (ListViewItem row in this.listView1.Items) row.Checked = false; };
            this.panel16.Dock = DockStyle.Bottom;
            this.panel16.Height = 30;
            this.panel16.Controls.Add(this.simpleButton5);
            this.panel16.Controls.Add(this.simpleButton3);
            this.panel15.Dock = DockStyle.Fill;
            this.panel15.Controls.Add(this.listView1);
            this.panel15.Controls.Add(this.checkBox1);
            this.panel15.Controls.Add(this.panel16);
            this.panel15.Controls.Add(this.label1);
            this.panel14.Dock = DockStyle.Left;
            this.panel14.Width = 280;
            this.panel14.Controls.Add(this.panel15);
            this.panel14.Controls.Add(this.xmSelectionControl1);
            // 中上: 所选定额的砼材料
            this.label2.Dock = DockStyle.Top;
            this.dataGridViewTextBoxColumn1.HeaderText = "编号";
            this.dataGridViewTextBoxColumn2.HeaderText = "名称";
            this.dataGridViewTextBoxColumn3.HeaderText = "单位";
            this.dataGridViewTextBoxColumn4.HeaderText = "数量";
            this.grdHls.Name = "grdHls";
            this.grdHls.AllowUserToAddRows = false;
            this.grdHls.ReadOnly = true;
            this.grdHls.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grdHls.Columns.AddRange(new DataGridViewColumn[] { this.dataGridViewTextBoxColumn1, this.dataGridViewTextBoxColumn2, this.dataGridViewTextBoxColumn3, this.dataGridViewTextBoxColumn4 });
            this.grdHls.Dock = DockStyle.Fill;
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Text = "显示全部工料机";
            this.checkBox2.Dock = DockStyle.Bottom;
            this.checkBox2.CheckedChanged += (s, e) => this.ShowRation(this._xmItem);
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Orientation = Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.grdHls);
            this.splitContainer1.Panel1.Controls.Add(this.checkBox2);
            this.splitContainer1.Panel1.Controls.Add(this.label2);
            // 中下: 换算为的砼材料
            this.label3.Text = "换算为";
            this.label3.Dock = DockStyle.Top;
            this.label4.Text = "过滤";
            this.label4.Dock = DockStyle.Left;
            this.label4.Width = 40;
            this.textBox1.Name = "textBox1";
            this.textBox1.Dock = DockStyle.Fill;
            this.textBox1.TextChanged += (s, e) => this.BandMaterials();
            this.panel9.Dock = DockStyle.Top;
            this.panel9.Height = 24;
            this.panel9.Controls.Add(this.textBox1);
            this.panel9.Controls.Add(this.label4);
            var pick = new ToolStripButton("从材料库选择");
            pick.Click += (s, e) => this.PickMaterial();
            this._toolButtons.Add(pick);
            this.toolStrip1.Items.Add(pick);
            this.toolStrip1.Dock = DockStyle.Top;
            this.dataGridViewTextBoxColumn5.HeaderText = "编号";
            this.dataGridViewTextBoxColumn6.HeaderText = "名称";
            this.dataGridViewTextBoxColumn7.HeaderText = "单位";
            this.dataGridViewTextBoxColumn8.HeaderText = "单价";
            this.grdMats.Name = "grdMats";
            this.grdMats.AllowUserToAddRows = false;
            this.grdMats.ReadOnly = true;
            this.grdMats.MultiSelect = false;
            this.grdMats.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grdMats.Columns.AddRange(new DataGridViewColumn[] { this.dataGridViewTextBoxColumn5, this.dataGridViewTextBoxColumn6, this.dataGridViewTextBoxColumn7, this.dataGridViewTextBoxColumn8 });
            this.grdMats.Dock = DockStyle.Fill;
            this.grdMats.SelectionChanged += (s, e) => this.ChosenMaterial();
            this.label5.Text = "换算材料";
            this.label5.Dock = DockStyle.Left;
            this.label5.Width = 60;
            this.textBox2.ReadOnly = true;
            this.textBox2.Dock = DockStyle.Fill;
            this.panel10.Dock = DockStyle.Bottom;
            this.panel10.Height = 24;
            this.panel10.Controls.Add(this.textBox2);
            this.panel10.Controls.Add(this.label5);
            this.splitContainer1.Panel2.Controls.Add(this.grdMats);
            this.splitContainer1.Panel2.Controls.Add(this.panel10);
            this.splitContainer1.Panel2.Controls.Add(this.panel9);
            this.splitContainer1.Panel2.Controls.Add(this.toolStrip1);
            this.splitContainer1.Panel2.Controls.Add(this.label3);
            this.panel13.Dock = DockStyle.Fill;
            this.panel13.Controls.Add(this.splitContainer1);
            // 右: 换算范围, 已做的换算
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Text = "当前定额";
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new System.Drawing.Point(8, 18);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Text = "勾选的定额";
            this.radioButton2.Location = new System.Drawing.Point(8, 42);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Text = "全部定额";
            this.radioButton3.Location = new System.Drawing.Point(8, 66);
            this.groupBox1.Text = "换算范围";
            this.groupBox1.Dock = DockStyle.Top;
            this.groupBox1.Height = 96;
            this.groupBox1.Controls.AddRange(new Control[] { this.radioButton1, this.radioButton2, this.radioButton3 });
            this.label6.Text = "已做的换算";
            this.label6.Dock = DockStyle.Top;
            this.treeListColumn1.Caption = "编号";
            this.treeListColumn1.Visible = true;
            this.treeListColumn2.Caption = "名称";
            this.treeListColumn2.Visible = true;
            this.treeListColumn3.Caption = "换算";
            this.treeListColumn3.Visible = true;
            this.tlAdjustItems.Name = "tlAdjustItems";
            this.tlAdjustItems.Columns.Add(this.treeListColumn1);
            this.tlAdjustItems.Columns.Add(this.treeListColumn2);
            this.tlAdjustItems.Columns.Add(this.treeListColumn3);
            this.tlAdjustItems.RepositoryItems.AddRange(new RepositoryItem[] { this.repositoryItemTextEdit1, this.repositoryItemTextEdit2, this.repositoryItemTextEdit3, this.repositoryItemTextEdit4, this.repositoryItemTextEdit5, this.repositoryItemTextEdit6, this.repositoryItemTextEdit7, this.repositoryItemTextEdit8, this.repositoryItemTextEdit9, this.repositoryItemTextEdit10, this.repositoryItemTextEdit11, this.repositoryItemTextEdit12, this.repositoryItemTextEdit13, this.repositoryItemTextEdit14, this.repositoryItemTextEdit15, this.repositoryItemTextEdit16, this.repositoryItemTextEdit17, this.repositoryItemTextEdit18, this.repositoryItemTextEdit19, this.repositoryItemTextEdit20, this.repositoryItemTextEdit21, this.repositoryItemTextEdit22, this.repositoryItemTextEdit23, this.repositoryItemCheckEdit1, this.repositoryItemCheckEdit2 });
            this.tlAdjustItems.Dock = DockStyle.Fill;
            this.panel12.Dock = DockStyle.Fill;
            this.panel12.Controls.Add(this.tlAdjustItems);
            this.panel12.Controls.Add(this.label6);
            this.panel11.Dock = DockStyle.Right;
            this.panel11.Width = 240;
            this.panel11.Controls.Add(this.panel12);
            this.panel11.Controls.Add(this.groupBox1);
            // 下: 按钮
            this.label7.Dock = DockStyle.Fill;
            this.simpleButton4.Name = "simpleButton4";
            this.simpleButton4.Text = "换算";
            this.simpleButton4.Click += (s, e) => this.Convert();
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Text = "确定";
            this.simpleButton1.Click += (s, e) => this.DoAction();
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Text = "取消";
            this.simpleButton2.DialogResult = DialogResult.Cancel;
            int x = 4;
            foreach (SimpleButton button in new[] { this.simpleButton4, this.simpleButton1, this.simpleButton2 })
            {
                button.Location = new System.Drawing.Point(x, 6);
                this.panel17.Controls.Add(button);
                x += 80;
            }
            this.panel17.Dock = DockStyle.Right;
            this.panel17.Width = 250;
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Height = 36;
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.panel17);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Controls.Add(this.panel13);
            this.panel1.Controls.Add(this.panel11);
            this.panel1.Controls.Add(this.panel14);
            this.CancelButton = this.simpleButton2;
            this.ClientSize = new System.Drawing.Size(960, 540);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "砼换算";
            this.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            // The component container is disposed only when called from Dispose, not from the
            // finalizer.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
