/*
 * Dialog that gives lines of rations the code, name, unit and price of one picked material. Init
 * flattens the given items to distinct rations, Listed filters them by FilterText and the
 * block-only box, BandItems puts them in listBox1, and ShowItem shows the ration at _index with
 * its block lines pre-ticked. PickMaterial sets _material. Convert then changes the ticked lines
 * of the shown ration, or the block lines of every listed ration, through
 * RationConversionStep.Run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.HsUI;
using DevExpress.XtraEditors;

namespace RaldaZa.QD2013.HsUI
{
    /// <summary>
    /// 块换算窗体
    /// </summary>
    public class KdhsForm : Form
    {
        private IEnumerable<XmItem > _xmItems = null;

        private XmItem _selectXmItem = null;

        private string _filterText = "";

        private int _index = 0;

        private int _count = 0;

        private IContainer components;
        private ImageList imageList1;
        private SplitContainer splitContainer1;
        private Panel panel1;
        private ListBox listBox1;
        private Panel panel2;
        private CheckEdit checkEdit1;
        private SimpleButton simpleButton1;
        private SimpleButton simpleButton2;
        private Panel panel3;
        private Panel panel4;
        private ListView listView1;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private Panel panel5;
        private SimpleButton simpleButton3;
        private SimpleButton simpleButton4;
        private SimpleButton simpleButton5;
        private SimpleButton simpleButton6;
        private Panel panel6;
        private Label label1;
        private FlowLayoutPanel flowLayoutPanel1;
        private CheckEdit checkEdit2;

        /// <summary>
        /// The material the checked block lines are replaced by (picked with 选择材料).
        /// </summary>
        private IMaterialData _material = null;

        public KdhsForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The workspace whose history takes the conversion.
        /// </summary>
        public IDocumentWorkspace Workspace { get; set; }

        /// <summary>
        /// The text the listed rations' code or name holds; empty lists them all.
        /// </summary>
        public string FilterText
        {
            get { return _filterText; }
            set
            {
                // Null is stored as an empty string, and the list is rebuilt starting from the
                // first ration.
                _filterText = value ?? "";
                BandItems();
            }
        }

        /// <summary>
        /// The form on the items given (bill items give their rations).
        /// </summary>
        public void Init(IDocumentWorkspace workspace, IEnumerable<XmItem> xmItems)
        {
            Workspace = workspace;
            // A bill with rations is replaced by its non-null rations, any other item stands for
            // itself, and Distinct drops a ration reached twice.
            _xmItems = (xmItems ?? Enumerable.Empty<XmItem>()).Where(p => p != null)
                .SelectMany(p => p.XmItems != null && p.XmItems.Count > 0 ? p.XmItems.Where(de => de != null) : new[] { p }).Distinct().ToList();
            BandItems();
        }

        private static bool IsBlockLine(HLItem line)
        {
            // A line counts as block material when its name contains 砖 or 块; a null name never
            // does.
            return line.MC != null && (line.MC.Contains("砖") || line.MC.Contains("块"));
        }

        /// <summary>
        /// The rations listed: those the filter takes (with 只列含块材的定额 those holding a block line).
        /// </summary>
        private List<XmItem> Listed()
        {
            // Example: the filter "01" keeps a ration whose BH or MC contains 01. A null BH or MC
            // counts as empty, so that ration passes only an empty filter.
            return (_xmItems ?? Enumerable.Empty<XmItem>()).Where(de => (!checkEdit2.Checked || de.HLItems.Any(IsBlockLine))
                && (_filterText.Length == 0 || (de.BH ?? "").Contains(_filterText) || (de.MC ?? "").Contains(_filterText))).ToList();
        }

        private void BandItems()
        {
            var listed = Listed();
            listBox1.Items.Clear();
            listBox1.Items.AddRange(listed.Cast<object>().ToArray());
            _count = listed.Count;
            _index = 0;
            ShowItem();
        }

        /// <summary>
        /// The ration at _index: selected in the list, its block lines shown checked.
        /// </summary>
        private void ShowItem()
        {
            _selectXmItem = _index < _count ? (XmItem)listBox1.Items[_index] : null;
            // Set only when it differs; the list box handler then finds its index equal to _index
            // and does not call ShowItem again.
            if (listBox1.SelectedIndex != (_selectXmItem == null ? -1 : _index))
                listBox1.SelectedIndex = _selectXmItem == null ? -1 : _index;
            label1.Text = _count == 0 ? "无可换算的定额" : string.Format("第 {0}/{1} 条 {2} {3}", _index + 1, _count, _selectXmItem.BH, _selectXmItem.MC);
            listView1.Items.Clear();
            if (_selectXmItem == null)
                return;
            // Ticks are reset on each call, block lines ticked and the rest not, so hand-made
            // ticks last only until the next ShowItem.
            foreach (HLItem line in _selectXmItem.HLItems)
                listView1.Items.Add(new ListViewItem(new[] { line.BH, line.MC, line.SL.ToString() }) { Tag = line, Checked = IsBlockLine(line) });
        }

        private void Move(int step)
        {
            if (_count == 0)
                return;
            // Clamped to the list: with five rations, Move(1) on the fifth stays on the fifth, and
            // Move(-1) on the first stays there.
            _index = Math.Max(0, Math.Min(_count - 1, _index + step));
            ShowItem();
        }

        private void PickMaterial()
        {
            using (var form = new RaldaZa.QD2013.Consumption.Forms.SelectMaterialFrm())
            {
                form.Text = "块换算";
                form.SetSelectType = RaldaZa.QD2013.Consumption.Forms.SelectMaterialFrm.SelectMaterialFrmXhlType.XHL;
                form.CanSelectMaterial = true;
                // Cancelling, or a dialog that returns no material, keeps the earlier pick; the
                // button caption shows the current one either way.
                if (form.ShowDialog(this) == DialogResult.OK && form.SelectMaterial != null)
                    _material = form.SelectMaterial;
            }
            simpleButton1.Text = _material == null ? "选择材料" : "材料: " + _material.MC;
        }

        /// <summary>
        /// 块换算: the checked lines of the ration shown (with 应用到全部定额 the block lines of every listed ration) take the
        /// material picked (code, name, unit, price; the quantity stays), one step of the history.
        /// </summary>
        public bool Convert()
        {
            if (_material == null || _selectXmItem == null)
                return false;
            IMaterialData material = _material;
            var checkedLines = listView1.Items.Cast<ListViewItem>().Where(row => row.Checked).Select(row => (HLItem)row.Tag).ToList();
            // The all-rations box takes every ration the current filter lists, not only the shown
            // one.
            var rations = checkEdit1.Checked ? Listed() : new List<XmItem> { _selectXmItem };
            bool done = RationConversionStep.Run(Workspace, "块换算", rations, HsType.ReplaceHl, de =>
            {
                // Hand ticks count only for the shown ration when the all-rations box is off. With
                // it on, every ration, the shown one included, uses the block-line test.
                var lines = de == _selectXmItem && !checkEdit1.Checked ? checkedLines : de.HLItems.Where(IsBlockLine).ToList();
                if (lines.Count == 0)
                    return null;
                var names = new List<string>();
                foreach (HLItem line in lines)
                {
                    names.Add(line.MC + "→" + material.MC);
                    line.BH = material.BH;
                    line.MC = material.MC;
                    line.DW = material.DW;
                    // SL is not touched; names collects text such as old→new for each line.
                    line.DJ = material.DJ;
                }
                return "块换算 " + string.Join(" ", names);
            });
            // Redraws the shown ration; replaced lines now carry the material's name, so they are
            // ticked again only if it contains 砖 or 块.
            ShowItem();
            return done;
        }

        /// <summary>
        /// The left pane lists rations by MC above the block-only box; the right pane shows the
        /// lines with 上一条, 下一条, 选择材料, 应用到全部定额 and 换算. 确定 converts and then closes with OK whatever
        /// Convert returned. listView1 has no ItemChecked handler, so ticks are read only when
        /// Convert runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.imageList1 = new ImageList(this.components);
            this.splitContainer1 = new SplitContainer();
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.panel3 = new Panel();
            this.panel4 = new Panel();
            this.panel5 = new Panel();
            this.panel6 = new Panel();
            this.listBox1 = new ListBox();
            this.listView1 = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.checkEdit1 = new CheckEdit();
            this.checkEdit2 = new CheckEdit();
            this.simpleButton1 = new SimpleButton();
            this.simpleButton2 = new SimpleButton();
            this.simpleButton3 = new SimpleButton();
            this.simpleButton4 = new SimpleButton();
            this.simpleButton5 = new SimpleButton();
            this.simpleButton6 = new SimpleButton();
            this.label1 = new Label();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.SuspendLayout();
            // 左: 定额列表
            this.listBox1.Name = "listBox1";
            this.listBox1.Dock = DockStyle.Fill;
            this.listBox1.DisplayMember = "MC";
            this.listBox1.SelectedIndexChanged += (s, e) =>
            {
                if (this.listBox1.SelectedIndex >= 0 && this.listBox1.SelectedIndex != this._index)
                {
                    this._index = this.listBox1.SelectedIndex;
                    this.ShowItem();
                }
            };
            this.checkEdit2.Name = "checkEdit2";
            this.checkEdit2.Text = "只列含块材的定额";
            this.checkEdit2.Checked = true;
            this.checkEdit2.Dock = DockStyle.Fill;
            this.checkEdit2.CheckedChanged += (s, e) => this.BandItems();
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Height = 28;
            this.panel2.Controls.Add(this.checkEdit2);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Controls.Add(this.listBox1);
            this.panel1.Controls.Add(this.panel2);
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Panel1.Controls.Add(this.panel1);
            // 右: 所示定额的工料机, 块材勾选
            this.label1.Dock = DockStyle.Fill;
            this.panel6.Dock = DockStyle.Top;
            this.panel6.Height = 24;
            this.panel6.Controls.Add(this.label1);
            this.columnHeader1.Text = "编号";
            this.columnHeader2.Text = "名称";
            this.columnHeader2.Width = 200;
            this.columnHeader3.Text = "数量";
            this.listView1.Name = "listView1";
            this.listView1.Columns.AddRange(new[] { this.columnHeader1, this.columnHeader2, this.columnHeader3 });
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.CheckBoxes = true;
            this.listView1.FullRowSelect = true;
            this.listView1.SmallImageList = this.imageList1;
            this.listView1.Dock = DockStyle.Fill;
            this.panel4.Dock = DockStyle.Fill;
            this.panel4.Controls.Add(this.listView1);
            this.simpleButton3.Name = "simpleButton3";
            this.simpleButton3.Text = "上一条";
            this.simpleButton3.Click += (s, e) => this.Move(-1);
            this.simpleButton4.Name = "simpleButton4";
            this.simpleButton4.Text = "下一条";
            this.simpleButton4.Click += (s, e) => this.Move(1);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Text = "选择材料";
            this.simpleButton1.Width = 140;
            this.simpleButton1.Click += (s, e) => this.PickMaterial();
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Text = "换算";
            this.simpleButton2.Click += (s, e) => this.Convert();
            this.checkEdit1.Name = "checkEdit1";
            this.checkEdit1.Text = "应用到全部定额";
            this.checkEdit1.Width = 120;
            this.flowLayoutPanel1.Dock = DockStyle.Fill;
            this.flowLayoutPanel1.Controls.AddRange(new Control[] { this.simpleButton3, this.simpleButton4, this.simpleButton1, this.checkEdit1, this.simpleButton2 });
            this.panel3.Dock = DockStyle.Bottom;
            this.panel3.Height = 32;
            this.panel3.Controls.Add(this.flowLayoutPanel1);
            this.splitContainer1.Panel2.Controls.Add(this.panel4);
            this.splitContainer1.Panel2.Controls.Add(this.panel3);
            this.splitContainer1.Panel2.Controls.Add(this.panel6);
            // 下: 确定, 取消
            this.simpleButton5.Name = "simpleButton5";
            this.simpleButton5.Text = "确定";
            this.simpleButton5.Location = new System.Drawing.Point(520, 6);
            this.simpleButton5.Click += (s, e) => { this.Convert(); this.DialogResult = DialogResult.OK; };
            this.simpleButton6.Name = "simpleButton6";
            this.simpleButton6.Text = "取消";
            this.simpleButton6.Location = new System.Drawing.Point(600, 6);
            this.simpleButton6.DialogResult = DialogResult.Cancel;
            this.panel5.Dock = DockStyle.Bottom;
            this.panel5.Height = 36;
            this.panel5.Controls.Add(this.simpleButton5);
            this.panel5.Controls.Add(this.simpleButton6);
            this.CancelButton = this.simpleButton6;
            this.ClientSize = new System.Drawing.Size(700, 440);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panel5);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "块换算";
            this.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
