/*
 * Dialog that scales the labour and machine lines of chosen rations by a conversion group's
 * factors. Init takes the workspace and items, builds the tree with each item's rations beneath
 * it, and ticks every ration in _dic. Choosing a node lists that item's rations with their ticks
 * from _dic, and ticking a row writes back to _dic, so ticks persist across nodes. Convert then
 * applies the group selected in listBox1 to every ticked ration it matches through
 * RationConversionStep.Run. It reads only _dic, _cgHsGroup and the workspace from Init.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using RaldaZa.QD2013.Interface;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.HsUI
{
    /// <summary>
    /// 其指导思想是：先由用户选择一个工程项目，然后选择要
    /// 调整的工程项目下的调整范围(列表框)，然后选择调整方式进行
    /// 工程量的调整
    /// </summary>
    public class CgHsForm : Form
    {
        /// <summary>
        /// Tick state of every ration under the given items, keyed by the item itself. It outlives
        /// node changes and is what Convert reads, so a ration never shown still counts as ticked.
        /// </summary>
        private Dictionary<XmItem, bool> _dic = new Dictionary<XmItem, bool>();

        private IEnumerable<XmItem> _xmItems = null;

        private XmItem _selectXmItem = null;

        private XmSelector _xmSelector = null;

        private IDocumentWorkspace _activeDoc = null;

        private CgHsGroup _cgHsGroup = null;

        private IContainer components;
        private Panel panel1;
        private Panel panel2;
        private ListBox listBox1;
        private Panel panel3;
        private ListView listView1;
        private Panel panel4;
        private Panel panel5;
        private Label label1;
        private Button button1;
        private ImageList imageList1;
        private Button button2;
        private Button button3;
        private Button button4;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private Panel panel6;
        private Button button5;
        private Button button6;
        private Panel panel7;
        private Label label2;
        private Button button7;
        private Panel panel8;
        private Panel panel9;
        private TreeView treeView1;
        private Panel panel10;
        private Splitter splitter1;
        private Splitter splitter2;
        private Splitter splitter3;
        private XmSelectionControl xmSelectionControl1;
        private CheckBox checkBox1;

        public CgHsForm()
        {
            // checkBox1 is ticked before its CheckedChanged handler is attached, so construction
            // lists no groups; that waits for Init.
            InitializeComponent();
        }

        /// <summary>
        /// The form on the project items given (bill items, or rations): the tree lists them with their rations, all
        /// rations ticked; the adjustment ways are the conversion groups configured (CgHs.xml beside the program).
        /// </summary>
        public void Init(IDocumentWorkspace workspace, IEnumerable<XmItem> xmItems)
        {
            _activeDoc = workspace;
            _xmItems = (xmItems ?? Enumerable.Empty<XmItem>()).Where(p => p != null).ToList();
            _xmSelector = new XmSelector();
            _xmSelector.Init(workspace, _xmItems);
            xmSelectionControl1.Workspace = workspace;
            xmSelectionControl1.Init(_xmSelector);
            // Cleared so that a second Init starts fresh. The indexer keeps a single key for a
            // ration reached from two items instead of throwing.
            _dic.Clear();
            foreach (XmItem ration in _xmItems.SelectMany(Rations))
                _dic[ration] = true;
            treeView1.Nodes.Clear();
            foreach (XmItem item in _xmItems)
            {
                TreeNode node = treeView1.Nodes.Add(item.BH + " " + item.MC);
                node.Tag = item;
                if (item.XmItems != null)
                    foreach (XmItem de in item.XmItems.Where(p => p != null))
                        node.Nodes.Add(de.BH + " " + de.MC).Tag = de;
            }
            treeView1.ExpandAll();
            BandGroups();
            // Selecting a node raises AfterSelect, which fills listView1. With no items, no node
            // is selected and listView1 is not refilled.
            if (treeView1.Nodes.Count > 0)
                treeView1.SelectedNode = treeView1.Nodes[0];
        }

        /// <summary>
        /// A project item's rations: a bill's rations, a ration itself.
        /// </summary>
        private static IEnumerable<XmItem> Rations(XmItem item)
        {
            // Example: a bill with three rations yields those three; a ration with five HLItems
            // lines yields itself; an item with neither yields nothing.
            if (item.XmItems != null && item.XmItems.Count > 0)
                return item.XmItems.Where(p => p != null);
            return item.HLItems.Count > 0 ? new[] { item } : Enumerable.Empty<XmItem>();
        }

        /// <summary>
        /// The adjustment ways: the displayed groups, with 只列适用的 only those whose code range takes a listed ration.
        /// </summary>
        private void BandGroups()
        {
            listBox1.Items.Clear();
            // Groups marked CNotDisplay are always left out. When checkBox1 is ticked, a group
            // stays only if IsMatch accepts the BH of some key in _dic, whether ticked or not.
            foreach (CgHsGroup group in CghsUtils.HsHelper.HsGroups.Where(p => p != null && !p.CNotDisplay))
                if (!checkBox1.Checked || _dic.Keys.Any(de => group.IsMatch(de.BH)))
                    listBox1.Items.Add(group);
            listBox1.DisplayMember = "Name";
            if (listBox1.Items.Count > 0)
                listBox1.SelectedIndex = 0;
        }

        /// <summary>
        /// The adjustment range of the project item chosen: its rations, ticked as kept in _dic.
        /// </summary>
        private void ShowRations()
        {
            listView1.Items.Clear();
            if (_selectXmItem == null)
                return;
            foreach (XmItem de in Rations(_selectXmItem))
            {
                var row = new ListViewItem(new[] { de.BH, de.MC, de.DW }) { Tag = de, Checked = _dic.ContainsKey(de) && _dic[de] };
                listView1.Items.Add(row);
            }
        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Root and child nodes both carry an XmItem, so picking a child ration shows just that
            // ration, provided it has HLItems lines.
            _selectXmItem = e.Node == null ? null : e.Node.Tag as XmItem;
            ShowRations();
        }

        private void listView1_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            XmItem de = e.Item.Tag as XmItem;
            if (de != null)
                _dic[de] = e.Item.Checked;
        }

        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            _cgHsGroup = listBox1.SelectedItem as CgHsGroup;
            // Factors print in invariant culture, so items A and B with Xs 1.25 and 1.1 read 调整方式:
            // A×1.25 B×1.1 in any locale.
            label2.Text = _cgHsGroup == null ? "" : "调整方式: " + string.Join(" ", _cgHsGroup.HsItems.Select(p => p.Name + "×" + p.Xs.ToString(CultureInfo.InvariantCulture)));
        }

        private void CheckAll(Func<bool, bool> state)
        {
            // Each change of a shown row's tick raises ItemChecked, whose handler updates _dic;
            // rows of other nodes are not touched.
            foreach (ListViewItem row in listView1.Items)
                row.Checked = state(row.Checked);
        }

        /// <summary>
        /// 超高换算 of the ticked rations the chosen group's code range takes: their labour (人) and machine (机) lines'
        /// quantities take the product of the group's factors (Xs), one step of the history; false when nothing changes.
        /// </summary>
        public bool Convert()
        {
            CgHsGroup group = _cgHsGroup;
            if (group == null)
                return false;
            var factors = group.HsItems.Where(p => p.Xs != 0).ToList();
            // Takes the ticked rations under every item, not just the node shown, filtered by the
            // group's code range.
            var rations = _dic.Where(p => p.Value && group.IsMatch(p.Key.BH)).Select(p => p.Key).ToList();
            if (factors.Count == 0 || rations.Count == 0)
                return false;
            return RationConversionStep.Run(_activeDoc, "超高换算", rations, HsType.CgHs, de =>
            {
                // A factor with an empty Debh applies to every ration; one with a Debh applies
                // only to the ration with that exact BH.
                var own = factors.Where(p => string.IsNullOrEmpty(p.Debh) || p.Debh == de.BH).ToList();
                // Example: factors 1.25 and 1.2 that both apply give 1.5, so a line with SL 2
                // becomes 3; a product of exactly 1 returns null below.
                double factor = own.Aggregate(1.0, (product, p) => product * p.Xs);
                if (own.Count == 0 || factor == 1)
                    return null;
                // Only lines whose LB starts with 人 or 机 are scaled; other lines, and lines with
                // an empty LB, keep their SL.
                foreach (HLItem line in de.HLItems)
                    if (!string.IsNullOrEmpty(line.LB) && (line.LB.StartsWith("人") || line.LB.StartsWith("机")))
                        line.SL = line.SL * factor;
                return "超高换算 " + group.Name + " 人工机械数量×" + factor.ToString("R", CultureInfo.InvariantCulture);
            });
        }

        /// <summary>
        /// Lays out three panes, left to right: the item tree with its selection control, the
        /// ration list with 全选, 全清 and 反选, and the group list with its filter box and factor label,
        /// all above a button row. 换算 converts and leaves the form open for another group, while
        /// 确定, the AcceptButton, converts and then closes with OK whatever Convert returned.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.imageList1 = new ImageList(this.components);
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
            this.splitter1 = new Splitter();
            this.splitter2 = new Splitter();
            this.splitter3 = new Splitter();
            this.listBox1 = new ListBox();
            this.listView1 = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.treeView1 = new TreeView();
            this.xmSelectionControl1 = new XmSelectionControl();
            this.checkBox1 = new CheckBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.button1 = new Button();
            this.button2 = new Button();
            this.button3 = new Button();
            this.button4 = new Button();
            this.button5 = new Button();
            this.button6 = new Button();
            this.button7 = new Button();
            this.SuspendLayout();
            // 左: 范围选择与工程项目树
            this.xmSelectionControl1.Dock = DockStyle.Top;
            this.treeView1.Name = "treeView1";
            this.treeView1.Dock = DockStyle.Fill;
            this.treeView1.HideSelection = false;
            this.treeView1.AfterSelect += this.treeView1_AfterSelect;
            this.button7.Text = "展开全部";
            this.button7.Dock = DockStyle.Bottom;
            this.button7.Click += (s, e) => this.treeView1.ExpandAll();
            this.panel8.Dock = DockStyle.Left;
            this.panel8.Width = 260;
            this.panel8.Controls.Add(this.treeView1);
            this.panel8.Controls.Add(this.button7);
            this.panel8.Controls.Add(this.xmSelectionControl1);
            this.splitter1.Dock = DockStyle.Left;
            // 中: 调整范围 (所选项目的定额)
            this.label1.Text = "调整范围";
            this.label1.Dock = DockStyle.Top;
            this.columnHeader1.Text = "编号";
            this.columnHeader2.Text = "名称";
            this.columnHeader2.Width = 200;
            this.columnHeader3.Text = "单位";
            this.listView1.Name = "listView1";
            this.listView1.Columns.AddRange(new[] { this.columnHeader1, this.columnHeader2, this.columnHeader3 });
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.CheckBoxes = true;
            this.listView1.FullRowSelect = true;
            this.listView1.SmallImageList = this.imageList1;
            this.listView1.Dock = DockStyle.Fill;
            this.listView1.ItemChecked += this.listView1_ItemChecked;
            this.button2.Text = "全选";
            this.button2.Click += (s, e) => this.CheckAll(c => true);
            this.button3.Text = "全清";
            this.button3.Click += (s, e) => this.CheckAll(c => false);
            this.button4.Text = "反选";
            this.button4.Click += (s, e) => this.CheckAll(c => !c);
            int x = 4;
            foreach (Button button in new[] { this.button2, this.button3, this.button4 })
            {
                button.Location = new System.Drawing.Point(x, 4);
                button.Width = 60;
                this.panel4.Controls.Add(button);
                x += 64;
            }
            this.panel4.Dock = DockStyle.Bottom;
            this.panel4.Height = 32;
            this.panel3.Dock = DockStyle.Fill;
            this.panel3.Controls.Add(this.listView1);
            this.panel3.Controls.Add(this.panel4);
            this.panel3.Controls.Add(this.label1);
            this.splitter2.Dock = DockStyle.Right;
            // 右: 调整方式 (换算组)
            this.label2.Dock = DockStyle.Bottom;
            this.label2.Height = 40;
            this.listBox1.Name = "listBox1";
            this.listBox1.Dock = DockStyle.Fill;
            this.listBox1.SelectedIndexChanged += this.listBox1_SelectedIndexChanged;
            this.checkBox1.Text = "只列适用的调整方式";
            this.checkBox1.Checked = true;
            this.checkBox1.Dock = DockStyle.Top;
            this.checkBox1.CheckedChanged += (s, e) => this.BandGroups();
            this.panel7.Dock = DockStyle.Right;
            this.panel7.Width = 220;
            this.panel7.Controls.Add(this.listBox1);
            this.panel7.Controls.Add(this.label2);
            this.panel7.Controls.Add(this.checkBox1);
            this.splitter3.Dock = DockStyle.Bottom;
            // 下: 按钮
            this.button1.Name = "button1";
            this.button1.Text = "换算";
            this.button1.Click += (s, e) => this.Convert();
            this.button5.Name = "button5";
            this.button5.Text = "确定";
            this.button5.Click += (s, e) => { this.Convert(); this.DialogResult = DialogResult.OK; };
            this.button6.Name = "button6";
            this.button6.Text = "取消";
            this.button6.DialogResult = DialogResult.Cancel;
            x = 4;
            foreach (Button button in new[] { this.button1, this.button5, this.button6 })
            {
                button.Location = new System.Drawing.Point(x, 6);
                this.panel6.Controls.Add(button);
                x += 80;
            }
            this.panel6.Dock = DockStyle.Right;
            this.panel6.Width = 250;
            this.panel5.Dock = DockStyle.Bottom;
            this.panel5.Height = 36;
            this.panel5.Controls.Add(this.panel6);
            this.panel10.Dock = DockStyle.Fill;
            this.panel9.Dock = DockStyle.Fill;
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.splitter2);
            this.panel2.Controls.Add(this.panel7);
            this.panel2.Controls.Add(this.splitter1);
            this.panel2.Controls.Add(this.panel8);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.splitter3);
            this.panel1.Controls.Add(this.panel5);
            this.AcceptButton = this.button5;
            this.CancelButton = this.button6;
            this.ClientSize = new System.Drawing.Size(820, 480);
            this.Controls.Add(this.panel1);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "超高换算";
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
