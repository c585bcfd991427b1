/*
 * Copies the rations of one chosen bill onto other bills in the project that match it. ChangeQdx
 * sets the chosen bill and empties the list. 查询 (btnQuery_Click) scans the document's Fxgc
 * catalogs for other undeleted bills that pass the ticked 特征, 编码, 名称 and 单位 conditions, and binds
 * them as flat rows whose Tag is an XtQdItem. The user ticks rows in the 使用 column with the
 * toolbar, a double-click or the cell editor. 应用 (Apply) then copies the rations onto each ticked
 * bill, gathering one memento per bill into a single command. Rows that were applied to carry a
 * true value in the 绿色 column and are painted light green until the next binding.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using RaldaZa.Framework.UIBase;
using RaldaZa.QD2013.BaseNavigation;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QdViewShare.基础数据导航.Interface;
using RaldaZa.UIControl;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace RaldaZa.QD2013.QdViewShare.相同清单组价应用
{
    public partial class XtQdZjNavigationFrm : BaseNavigationViewFrom, IXtQdZjNavigation
    {
        /// <summary>
        /// The workspace supplies the document that 查询 searches, and the command processor and
        /// change notifications that Apply uses.
        /// </summary>
        private IDocumentWorkspace documentWorkspace;
        /// <summary>
        /// The chosen bill. Apply and 查询 both stop with a message while it is null, and its
        /// undeleted rations are what gets copied.
        /// </summary>
        private XmItem qdXmItem;
        /// <summary>
        /// X position of the 工程量 column as laid out when the form is constructed.
        /// </summary>
        private float beginColumnX;
        private System.ComponentModel.IContainer components;
        public RaldaZa.UIControl.cxTreeList tlXmList;
        private TreeListColumn treeListColumn12;
        private TreeListColumn treeListColumn11;
        private RepositoryItemCheckEdit chkSelect;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn5;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn6;
        private Panel panel1;
        private ToolStrip toolStrip1;
        private Panel panel2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn7;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn8;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn9;
        private RaldaZa.UIControl.cxSplitter cxSplitter1;
        private ToolStripButton tslCheckAll;
        private ToolStripButton tslNotCheck;
        private GroupBox groupBox9;
        private ComboBox comboBox_Bh;
        private ComboBox comboBox_Mc;
        private TextBoxEx textBox_Bh;
        private TextBoxEx textBox_Mc;
        private CheckBox chkBh;
        private CheckBox chkMc;
        private CheckBox chkDw;
        private Button btnUse;
        private CheckBox chkKzjDj;
        private CheckBox chkZhdj;
        private Button btnQuery;
        private Panel panel3;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit _XMMC_;
        private ComboBox comboBox_Tz;
        private TextBoxEx textBox_Tz;
        private CheckBox chkTz;
        private ComboBox comboBox_KzjDj;
        private Panel panel4;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripLabel toolStripLabel1;
        
        public XtQdZjNavigationFrm(IDocumentWorkspace documentWorkspace)
        {
            this.documentWorkspace = documentWorkspace;
            InitializeComponent();
            // Read after InitializeComponent, because treeListColumn5 only exists once that has
            // run.
            this.beginColumnX = (float)this.treeListColumn5.X;
        }

        public override void Init()
        {

        }

        public void ChangeQdx(XmItem qd)
        {
            // Binding an empty list clears the rows left from the previous item. Rows only appear
            // again once a query fills them.
            QdXmItem = qd;
            List<XtQdItem> xtQdItems = new List<XtQdItem>();
            BandTreeList(xtQdItems);
        }

        public XmItem QdXmItem
        {
            get { return this.qdXmItem; }
            set 
            { 
                this.qdXmItem = value;
            }
        }



        /// <summary>
        /// Called by the tree list to read a cell. Apart from the group test, only the 使用 column is
        /// adjusted; other columns keep the value already in e.Value.
        /// </summary>
        protected void DoGetNodeValue(object sender, GetNodeValueEventArgs e)
        {
            if (e.VType == GetNodeValueType.IsGroup)
            {
                XtQdItem group = e.Node.Tag as XtQdItem;
                // A node counts as a group when its Tag is not an XtQdItem, which includes a null
                // Tag. BandTreeList always sets the Tag, so its rows are never groups.
                e.Value = group == null;
            }
            else if (this.treeListColumn9 == e.Column)
            {
                // An unset "Checked" value is shown as unticked rather than as an indeterminate
                // box.
                if (e.Value == null || e.Value == DBNull.Value)
                    e.Value = false;
                else
                    e.Value = Convert.ToBoolean(e.Value);
            }
        }

        protected void DoSetNodeValue(object sender, SetNodeValueEventArgs e)
        {
            if (this.treeListColumn9 == e.Column)
            {
                // Ticking the 使用 column is written back to the node's "Checked" field.
                e.Node["Checked"] = e.Value;
            }
        }

        private void tlXmList_CustomDrawNodeCell(object sender, DevExpress.XtraTreeList.CustomDrawNodeCellEventArgs e)
        {
        }

        private void btnUse_Click(object sender, EventArgs e)
        {
            this.Apply();
        }

        /// <summary>
        /// Each row is filled from its bill: 编码, 名称, 单位 and 工程量, the 使用 tick from Checked, and the
        /// 绿色 flag reset to false. A new query or ChangeQdx therefore drops the green marking left
        /// by earlier applies.
        /// </summary>
        private void BandTreeList(List<XtQdItem> xtQdItems)
        {
            // Cleared first, so each binding replaces the rows instead of appending to them.
            this.tlXmList.Nodes.Clear();

            for (int i = 0; i < xtQdItems.Count; i++)
            {
                XmItem xmItem = xtQdItems[i].QdXmItem;
                // AppendNode with a null parent makes every row top-level, which is why the
                // tick-all and untick-all loops only walk Nodes.
                TreeListNode geguiFhlNode = this.tlXmList.AppendNode(null, null);
                // Id is the 1-based position in the list, not a key of the bill item.
                geguiFhlNode.SetValue(this.treeListColumn1, i + 1);
                geguiFhlNode.SetValue(this.treeListColumn3, xmItem.BH);
                geguiFhlNode.SetValue(this.treeListColumn11, xmItem.MC);
                geguiFhlNode.SetValue(this.treeListColumn4, xmItem.DW);
                geguiFhlNode.SetValue(this.treeListColumn5, xmItem.SL);
                geguiFhlNode.SetValue(this.treeListColumn9, xtQdItems[i].Checked);
                geguiFhlNode.SetValue(this.treeListColumn12, false);
                geguiFhlNode.Expanded = false;
                // The Tag holds the XtQdItem, which DoGetNodeValue relies on to tell rows from
                // groups.
                geguiFhlNode.Tag = xtQdItems[i];
            }
        }
        private string MatchComboBox(string Str, string matchStr, string matchRule)
        {
            bool flag;
            // Str is escaped, so it is matched as literal text, case-insensitively, anywhere
            // inside matchStr. A null on either side is treated as an empty string.
            Match match = new Regex(Regex.Escape(Str ?? ""), RegexOptions.Multiline | RegexOptions.CultureInvariant | RegexOptions.Compiled | RegexOptions.IgnoreCase).Match(matchStr ?? "");
            if (matchRule == "=")
            {
                flag = match.Value.Equals(matchStr);
            }
            else if (matchRule == "!=")
            {
                // For "!=", other text that is exactly Str (ignoring case) fails. Any other
                // non-empty text passes, including text that merely contains Str.
                flag = !match.Value.Equals(matchStr);
            }
            else if (matchRule == "%?")
            {
                // For example, Str "0101" against "010101" returns "", because the matched text
                // does not start with the whole of "010101". Against "0101" it returns "0101".
                flag = match.Value.StartsWith(matchStr ?? "");
            }
            else
            {
                // Any rule other than "=", "!=" and "%?" passes only for "?%", and "?%" passes
                // whatever the match. For example, Str "0101" in matchStr "010101" with rule "="
                // returns "", because the matched text "0101" is not the whole of "010101".
                flag = matchRule == "?%";
            }
            // Returns Str when the rule holds and "" when it does not.
            return flag ? Str : "";
        }

        private void tslCheckAll_Click(object sender, EventArgs e)
        {
            // Only top-level nodes are visited, so the tree is collapsed before everything is
            // ticked.
            this.tlXmList.CollapseAll();
            for (int i = 0; i < this.tlXmList.Nodes.Count; i++)
            {
                this.tlXmList.Nodes[i].SetValue(this.treeListColumn9, true);
            }
        }

        /// <summary>
        /// Unlike 全选清单, this leaves the tree's expansion as it is.
        /// </summary>
        private void tslNotCheck_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.tlXmList.Nodes.Count; i++)
            {
                this.tlXmList.Nodes[i].SetValue(this.treeListColumn9, false);
            }
        }
        /// <summary>
        /// 应用相同的清单组价方式
        /// </summary>
        private void OperateXmItem(XmItem xmItem, GenAndSetMementoMonitor _mementoes) 
        {
            // A new dialog is created for each target bill, so with several ticked bills the user
            // answers it once per bill.
            CopySettingFm copySettingfm = new CopySettingFm(this.documentWorkspace);
            // Modal, so the copy settings are chosen before anything is applied. The item is
            // processed even if the dialog is cancelled (its rations are then added after its own).
            copySettingfm.ShowDialog();
            // A failure on one bill is logged and Apply carries on with the next. A memento
            // already added for that bill stays in the list.
            try
            {
                // The target's ration list is recorded first, so undo puts it back as it was.
                _mementoes.Add(xmItem.XmItems.CreateMemento());
                // The source rations are read from the chosen bill again for every target, leaving
                // out deleted ones.
                List<XmItem> rations = this.QdXmItem.XmItems.Where(x => !x.Deleted).ToList();
                if (copySettingfm.ReplaceAll)
                {
                    xmItem.XmItems.Clear();
                }
                else if (copySettingfm.UpdateSameCode)
                {
                    // Rations of the same code are taken out and come again as the source has them.
                    foreach (XmItem same in xmItem.XmItems.Where(x => rations.Any(r => r.BH == x.BH)).ToList())
                        xmItem.XmItems.Remove(same);
                }
                // Each source ration is added as ration.Clone(), after any clearing or removal
                // above, so the copies land after the target's remaining rations.
                foreach (XmItem ration in rations)
                    xmItem.XmItems.Add(ration.Clone());
            }
            catch (Exception ex) 
            {
                //log4的日志输出
                RaldaZa.Framework.Logging.LogHelper.ErrorLog(ex, ex.Message);
            }
            finally
            {
                copySettingfm.Dispose();
            }
        }

        /// <summary>
        /// 应用: the chosen bill's rations (with their lines) go under each ticked bill, as one step to undo;
        /// the bills applied to are shown on green.
        /// </summary>
        public void Apply()
        {
            if (this.QdXmItem == null)
            {
                MessageBoxEx.Show("请选择具体清单!");
                return;
            }
            // Only rows whose Tag is an XtQdItem and whose 使用 value is exactly boolean true are
            // taken, so an unset value counts as unticked.
            List<TreeListNode> nodes = this.tlXmList.Nodes.Cast<TreeListNode>()
                .Where(node => node.Tag is XtQdItem && true.Equals(node.GetValue(this.treeListColumn9))).ToList();
            if (nodes.Count == 0)
            {
                MessageBoxEx.Show("请勾选要应用组价的清单！");
                return;
            }
            // Every OperateXmItem call below adds to this same monitor, which is how all the
            // ticked bills end up in one entry under this name.
            var mementoes = new GenAndSetMementoMonitor(null, this.documentWorkspace.Document) { Name = "相同清单组价应用" };
            foreach (TreeListNode node in nodes)
                OperateXmItem(((XtQdItem)node.Tag).QdXmItem, mementoes);
            // The edits were already made by OperateXmItem. Here the collected mementos are handed
            // to the command processor, wrapped in one ExecuteMemento with InfluenceDegree.Total.
            this.documentWorkspace.CommandProcessor.Execute(this.documentWorkspace, work => new ExecuteMemento(new List<IMemento>(mementoes), "相同清单组价应用", InfluenceDegree.Total));
            this.documentWorkspace.SetDocumentModified();
            // The page showing the bills shows them again with their new rations.
            this.documentWorkspace.RaiseDataChanged();
            // Marking happens after the command has been executed; tlXmList_NodeCellStyle paints
            // these rows light green.
            foreach (TreeListNode node in nodes)
                node.SetValue(this.treeListColumn12, true);
        }

        /// <summary>
        /// 查询: the project's other bills that hold what the ticked conditions ask of the chosen bill (特征, 编码,
        /// 名称 by their rule and the text typed, 单位 alike), each ticked for 应用.
        /// </summary>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            XmItem qd = this.QdXmItem;
            if (qd == null)
            {
                MessageBoxEx.Show("请选择具体清单!");
                return;
            }
            List<XtQdItem> xtQdItems = new List<XtQdItem>();
            // ForEachDescendants visits the elements under the document, and only Fxgc catalogs
            // are looked at. Their bills are kept when they are not the chosen bill, not deleted,
            // and pass IsSameQd. Each kept bill starts ticked and records its catalog path.
            this.documentWorkspace.Document.ForEachDescendants(catalog =>
            {
                Fxgc fxgc = catalog as Fxgc;
                if (fxgc == null)
                    return;
                foreach (XmItem item in fxgc.XmItems)
                    if (item != qd && !item.Deleted && IsSameQd(qd, item))
                        xtQdItems.Add(new XtQdItem { QdXmItem = item, Checked = true, Path = GetCatalogPath(fxgc) });
            });
            BandTreeList(xtQdItems);
        }

        /// <summary>
        /// The conditions are joined with &amp;&amp;, so a bill must pass every ticked one, and the
        /// first failure stops the checks. 单位 is an exact, case-sensitive comparison with null
        /// taken as empty. Example: with only 编码 ticked, rule "=" and no text typed, a chosen BH of
        /// "010101001" keeps "010101001" and drops "010101001001".
        /// </summary>
        private bool IsSameQd(XmItem qd, XmItem item)
        {
            return Holds(chkTz, comboBox_Tz, textBox_Tz, qd.Tz, item.Tz)
                && Holds(chkBh, comboBox_Bh, textBox_Bh, qd.BH, item.BH)
                && Holds(chkMc, comboBox_Mc, textBox_Mc, qd.MC, item.MC)
                && (!chkDw.Checked || (qd.DW ?? "") == (item.DW ?? ""));
        }

        /// <summary>
        /// A ticked condition holds when the bill's value matches, by the rule, the text typed (with none typed,
        /// the chosen bill's own value); an empty value matches only an empty one.
        /// </summary>
        private bool Holds(CheckBox on, ComboBox rule, TextBoxEx text, string own, string other)
        {
            if (!on.Checked)
                return true;
            string value = text.Text.Trim().Length > 0 ? text.Text.Trim() : (own ?? "");
            if (value.Length == 0)
                return string.IsNullOrEmpty(other);
            // MatchComboBox returns the value itself when the rule holds and "" otherwise, so
            // comparing its result with value turns it into a bool.
            return MatchComboBox(value, other, rule.Text) == value;
        }

        /// <summary>
        /// Walks up Parent links from the Fxgc, putting each catalog name in front, and stops at
        /// the Document or at the first element that is not a GcCatalog. For example, an Fxgc named
        /// B (itself a GcCatalog) under a GcCatalog A directly under the document gives "A/B".
        /// </summary>
        private static string GetCatalogPath(Fxgc fxgc)
        {
            var names = new List<string>();
            for (Element catalog = fxgc; catalog is GcCatalog && !(catalog is Document); catalog = catalog.Parent)
                names.Insert(0, ((GcCatalog)catalog).Name);
            return string.Join("/", names);
        }

        private void tlXmList_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            // The colour applies to every cell of a row whose 绿色 flag is true.
            if (true.Equals(e.Node.GetValue(this.treeListColumn12)))
                e.Appearance.BackColor = Color.LightGreen;
        }

        /// <summary>
        /// A double-click on a row turns its 使用 tick over.
        /// </summary>
        private void tlXmList_DoubleClick(object sender, EventArgs e)
        {
            // Rows without an XtQdItem Tag are ignored. An unset value counts as unticked, so the
            // first double-click on such a row ticks it.
            TreeListNode node = this.tlXmList.FocusedNode;
            if (node != null && node.Tag is XtQdItem)
                node.SetValue(this.treeListColumn9, !true.Equals(node.GetValue(this.treeListColumn9)));
        }
        
        /// <summary>
        /// Disposes the designer container together with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region 窗体布局
        /// <summary>
        /// Lays out the toolbar over the tree list and the 筛选 box docked at the bottom. 特征, 编码, 名称
        /// and 单位 all start ticked, and their three rule boxes start at "%?", the rule 查询 uses
        /// unless the user changes it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tslCheckAll = new System.Windows.Forms.ToolStripButton();
            this.tslNotCheck = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tlXmList = new RaldaZa.UIControl.cxTreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn5 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn6 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn7 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn8 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn9 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn11 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn12 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.chkSelect = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this._XMMC_ = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.cxSplitter1 = new RaldaZa.UIControl.cxSplitter();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.chkBh = new System.Windows.Forms.CheckBox();
            this.chkMc = new System.Windows.Forms.CheckBox();
            this.chkTz = new System.Windows.Forms.CheckBox();
            this.chkDw = new System.Windows.Forms.CheckBox();
            this.comboBox_Bh = new System.Windows.Forms.ComboBox();
            this.comboBox_Mc = new System.Windows.Forms.ComboBox();
            this.comboBox_Tz = new System.Windows.Forms.ComboBox();
            this.comboBox_KzjDj = new System.Windows.Forms.ComboBox();
            this.btnUse = new System.Windows.Forms.Button();
            this.chkKzjDj = new System.Windows.Forms.CheckBox();
            this.chkZhdj = new System.Windows.Forms.CheckBox();
            this.btnQuery = new System.Windows.Forms.Button();
            this.textBox_Bh = new RaldaZa.Framework.UIBase.TextBoxEx();
            this.textBox_Mc = new RaldaZa.Framework.UIBase.TextBoxEx();
            this.textBox_Tz = new RaldaZa.Framework.UIBase.TextBoxEx();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tlXmList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSelect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._XMMC_)).BeginInit();
            this.groupBox9.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.cxSplitter1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(415, 338);
            this.panel1.TabIndex = 5;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(415, 212);
            this.panel2.TabIndex = 8;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.tlXmList);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 25);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(415, 187);
            this.panel3.TabIndex = 1;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.toolStrip1);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(415, 25);
            this.panel4.TabIndex = 0;
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.Transparent;
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(28, 28);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslCheckAll,
            this.tslNotCheck,
            this.toolStripSeparator1,
            this.toolStripLabel1});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(415, 25);
            this.toolStrip1.TabIndex = 8;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tslCheckAll
            // 
            this.tslCheckAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tslCheckAll.Name = "tslCheckAll";
            this.tslCheckAll.Size = new System.Drawing.Size(89, 25);
            this.tslCheckAll.Text = "全选清单";
            this.tslCheckAll.Click += new System.EventHandler(this.tslCheckAll_Click);
            // 
            // tslNotCheck
            // 
            this.tslNotCheck.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tslNotCheck.Name = "tslNotCheck";
            this.tslNotCheck.Size = new System.Drawing.Size(101, 25);
            this.tslNotCheck.Text = "全不选清单";
            this.tslNotCheck.Click += new System.EventHandler(this.tslNotCheck_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(133, 25);
            this.toolStripLabel1.Text = "相同清单批量组价";
            // 
            // tlXmList
            // 
            this.tlXmList.BackColor = System.Drawing.Color.White;
            this.tlXmList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1,
            this.treeListColumn3,
            this.treeListColumn2,
            this.treeListColumn4,
            this.treeListColumn5,
            this.treeListColumn6,
            this.treeListColumn7,
            this.treeListColumn8,
            this.treeListColumn9,
            this.treeListColumn11,
            this.treeListColumn12});
            this.tlXmList.Appearance.FocusedRow.BackColor = System.Drawing.Color.Moccasin;
            this.tlXmList.Appearance.FocusedRow.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.tlXmList.Appearance.FocusedRow.Options.UseBackColor = true;
            this.tlXmList.Appearance.FocusedRow.Options.UseFont = true;
            this.tlXmList.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.tlXmList_CustomDrawNodeCell);
            this.tlXmList.DoGetNodeValue += new RaldaZa.UIControl.GetNodeValueEventHandler(this.DoGetNodeValue);
            this.tlXmList.DoSetNodeValue += new RaldaZa.UIControl.SetNodeValueEventHandler(this.DoSetNodeValue);
            this.tlXmList.NodeCellStyle += new DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler(this.tlXmList_NodeCellStyle);
            this.tlXmList.DoubleClick += new System.EventHandler(this.tlXmList_DoubleClick);
            this.tlXmList.Dock = DockStyle.Fill;
            this.tlXmList.ColumnPanelRowHeight = 30;
            this.tlXmList.Location = new System.Drawing.Point(0, 0);
            this.tlXmList.Name = "tlXmList";
            this.tlXmList.NodeMinHeight = 23;
            this.tlXmList.OptionsTip.ShowHints = false;
            this.tlXmList.OptionsTip.ShowPicture = true;
            this.tlXmList.OptionsView.ShowCheckBoxes = true;
            this.tlXmList.ReadOnly = false;
            this.tlXmList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.chkSelect,
            this._XMMC_});
            this.tlXmList.SelectImageList = null;
            this.tlXmList.Toolbar = null;
            this.tlXmList.TreeLineStyle = System.Drawing.Drawing2D.DashStyle.Custom;
            this.tlXmList.UseDirectX = false;
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.Caption = "Id";
            this.treeListColumn1.FieldName = "ID";
            this.treeListColumn1.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.treeListColumn1.MinWidth = 47;
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.Width = 47;
            // 
            // treeListColumn3
            // 
            this.treeListColumn3.Caption = "清单编码";
            this.treeListColumn3.FieldName = "Col1";
            this.treeListColumn3.MinWidth = 70;
            this.treeListColumn3.Name = "treeListColumn3";
            this.treeListColumn3.Width = 190;
            // 
            // treeListColumn2
            // 
            this.treeListColumn2.Caption = "次序";
            this.treeListColumn2.FieldName = "ParentID";
            this.treeListColumn2.MinWidth = 44;
            this.treeListColumn2.Name = "treeListColumn2";
            this.treeListColumn2.Width = 44;
            // 
            // treeListColumn4
            // 
            this.treeListColumn4.Caption = "单位";
            this.treeListColumn4.FieldName = "Dw";
            this.treeListColumn4.MinWidth = 44;
            this.treeListColumn4.Name = "treeListColumn4";
            this.treeListColumn4.Width = 44;
            // 
            // treeListColumn5
            // 
            this.treeListColumn5.Caption = "工程量";
            this.treeListColumn5.FieldName = "XmGcL";
            this.treeListColumn5.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.treeListColumn5.Format.FormatString = "0.#####;";
            this.treeListColumn5.MinWidth = 55;
            this.treeListColumn5.Name = "treeListColumn5";
            this.treeListColumn5.Width = 55;
            // 
            // treeListColumn6
            // 
            this.treeListColumn6.Caption = "奖罚系数";
            this.treeListColumn6.FieldName = "JflXs";
            this.treeListColumn6.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.treeListColumn6.Format.FormatString = "0.#####;";
            this.treeListColumn6.MinWidth = 55;
            this.treeListColumn6.Name = "treeListColumn6";
            this.treeListColumn6.Width = 55;
            // 
            // treeListColumn7
            // 
            this.treeListColumn7.Format.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.treeListColumn7.Format.FormatString = "yyyy/M/d HH:mm";
            this.treeListColumn7.Name = "treeListColumn7";
            this.treeListColumn7.OptionsColumn.AllowMove = false;
            this.treeListColumn7.OptionsColumn.AllowSize = false;
            this.treeListColumn7.Width = 50;
            // 
            // treeListColumn8
            // 
            this.treeListColumn8.Format.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.treeListColumn8.Format.FormatString = "yyyy/M/d HH:mm";
            this.treeListColumn8.Name = "treeListColumn8";
            this.treeListColumn8.OptionsColumn.AllowMove = false;
            this.treeListColumn8.OptionsColumn.AllowSize = false;
            this.treeListColumn8.Width = 50;
            // 
            // treeListColumn9
            // 
            this.treeListColumn9.Caption = "使用";
            this.treeListColumn9.ColumnEdit = this.chkSelect;
            this.treeListColumn9.FieldName = "Checked";
            this.treeListColumn9.MinWidth = 40;
            this.treeListColumn9.Name = "treeListColumn9";
            this.treeListColumn9.Width = 40;
            // 
            // treeListColumn11
            // 
            this.treeListColumn11.Caption = "清单名称";
            this.treeListColumn11.ColumnEdit = this._XMMC_;
            this.treeListColumn11.FieldName = "Col2";
            this.treeListColumn11.MinWidth = 150;
            this.treeListColumn11.Name = "treeListColumn11";
            this.treeListColumn11.OptionsColumn.AllowSort = false;
            this.treeListColumn11.Width = 400;
            // 
            // treeListColumn12
            // 
            this.treeListColumn12.Caption = "绿色";
            this.treeListColumn12.FieldName = "无对比";
            this.treeListColumn12.MinWidth = 40;
            this.treeListColumn12.Name = "treeListColumn12";
            this.treeListColumn12.Width = 10;
            // 
            // chkSelect
            // 
            this.chkSelect.AutoHeight = false;
            this.chkSelect.Name = "chkSelect";
            this.chkSelect.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            // 
            // _XMMC_
            // 
            this._XMMC_.Name = "_XMMC_";
            // 
            // cxSplitter1
            // 
            this.cxSplitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cxSplitter1.Location = new System.Drawing.Point(0, 212);
            this.cxSplitter1.MaximumSize = new System.Drawing.Size(0, 16);
            this.cxSplitter1.MinimumSize = new System.Drawing.Size(0, 16);
            this.cxSplitter1.Name = "cxSplitter1";
            this.cxSplitter1.Parents = new System.Windows.Forms.Control[] {
        this.tlXmList};
            this.cxSplitter1.Size = new System.Drawing.Size(415, 16);
            this.cxSplitter1.SplitterMaxY = 0;
            this.cxSplitter1.SplitterMinY = 0;
            this.cxSplitter1.SplitterPosition = RaldaZa.UIControl.cxSplitter.SplitPosition.Right;
            this.cxSplitter1.TabIndex = 7;
            this.cxSplitter1.TabStop = false;
            // 
            // groupBox9
            // 
            this.groupBox9.BackColor = System.Drawing.Color.Transparent;
            this.groupBox9.Controls.Add(this.chkBh);
            this.groupBox9.Controls.Add(this.chkMc);
            this.groupBox9.Controls.Add(this.chkTz);
            this.groupBox9.Controls.Add(this.chkDw);
            this.groupBox9.Controls.Add(this.comboBox_Bh);
            this.groupBox9.Controls.Add(this.comboBox_Mc);
            this.groupBox9.Controls.Add(this.comboBox_Tz);
            this.groupBox9.Controls.Add(this.comboBox_KzjDj);
            this.groupBox9.Controls.Add(this.btnUse);
            this.groupBox9.Controls.Add(this.chkKzjDj);
            this.groupBox9.Controls.Add(this.chkZhdj);
            this.groupBox9.Controls.Add(this.btnQuery);
            this.groupBox9.Controls.Add(this.textBox_Bh);
            this.groupBox9.Controls.Add(this.textBox_Mc);
            this.groupBox9.Controls.Add(this.textBox_Tz);
            this.groupBox9.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox9.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox9.Location = new System.Drawing.Point(0, 338);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.groupBox9.Size = new System.Drawing.Size(415, 116);
            this.groupBox9.TabIndex = 10;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "筛选";
            // 
            // chkBh
            // 
            this.chkBh.AutoSize = true;
            this.chkBh.BackColor = System.Drawing.Color.Transparent;
            this.chkBh.Checked = true;
            this.chkBh.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBh.Location = new System.Drawing.Point(6, 47);
            this.chkBh.Name = "chkBh";
            this.chkBh.Size = new System.Drawing.Size(48, 17);
            this.chkBh.TabIndex = 9;
            this.chkBh.Text = "编码";
            this.chkBh.UseVisualStyleBackColor = false;
            // 
            // chkMc
            // 
            this.chkMc.AutoSize = true;
            this.chkMc.BackColor = System.Drawing.Color.Transparent;
            this.chkMc.Checked = true;
            this.chkMc.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMc.Location = new System.Drawing.Point(6, 74);
            this.chkMc.Name = "chkMc";
            this.chkMc.Size = new System.Drawing.Size(48, 17);
            this.chkMc.TabIndex = 8;
            this.chkMc.Text = "名称";
            this.chkMc.UseVisualStyleBackColor = false;
            // 
            // chkTz
            // 
            this.chkTz.AutoSize = true;
            this.chkTz.BackColor = System.Drawing.Color.Transparent;
            this.chkTz.Checked = true;
            this.chkTz.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTz.Location = new System.Drawing.Point(6, 20);
            this.chkTz.Name = "chkTz";
            this.chkTz.Size = new System.Drawing.Size(48, 17);
            this.chkTz.TabIndex = 7;
            this.chkTz.Text = "特征";
            this.chkTz.UseVisualStyleBackColor = false;
            // 
            // chkDw
            // 
            this.chkDw.AutoSize = true;
            this.chkDw.BackColor = System.Drawing.Color.Transparent;
            this.chkDw.Checked = true;
            this.chkDw.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDw.Location = new System.Drawing.Point(6, 101);
            this.chkDw.Name = "chkDw";
            this.chkDw.Size = new System.Drawing.Size(48, 17);
            this.chkDw.TabIndex = 6;
            this.chkDw.Text = "单位";
            this.chkDw.UseVisualStyleBackColor = false;
            // 
            // comboBox_Bh
            // 
            this.comboBox_Bh.FormattingEnabled = true;
            this.comboBox_Bh.Location = new System.Drawing.Point(76, 47);
            this.comboBox_Bh.Name = "comboBox_Bh";
            this.comboBox_Bh.Size = new System.Drawing.Size(120, 21);
            this.comboBox_Bh.TabIndex = 5;
            this.comboBox_Bh.Text = "%?";
            // 
            // comboBox_Mc
            // 
            this.comboBox_Mc.FormattingEnabled = true;
            this.comboBox_Mc.Location = new System.Drawing.Point(76, 74);
            this.comboBox_Mc.Name = "comboBox_Mc";
            this.comboBox_Mc.Size = new System.Drawing.Size(120, 21);
            this.comboBox_Mc.TabIndex = 4;
            this.comboBox_Mc.Text = "%?";
            // 
            // comboBox_Tz
            // 
            this.comboBox_Tz.FormattingEnabled = true;
            this.comboBox_Tz.Location = new System.Drawing.Point(76, 20);
            this.comboBox_Tz.Name = "comboBox_Tz";
            this.comboBox_Tz.Size = new System.Drawing.Size(120, 21);
            this.comboBox_Tz.TabIndex = 3;
            this.comboBox_Tz.Text = "%?";
            // 
            // comboBox_KzjDj
            // 
            this.comboBox_KzjDj.FormattingEnabled = true;
            this.comboBox_KzjDj.Items.AddRange(new object[] {
            "=",
            "!=",
            ">",
            ">=",
            "<",
            "<=",
            "∈"});
            this.comboBox_KzjDj.Location = new System.Drawing.Point(76, 99);
            this.comboBox_KzjDj.Name = "comboBox_KzjDj";
            this.comboBox_KzjDj.Size = new System.Drawing.Size(48, 21);
            this.comboBox_KzjDj.TabIndex = 11;
            this.comboBox_KzjDj.Text = "=";
            // 
            // btnUse
            // 
            this.btnUse.Location = new System.Drawing.Point(332, 46);
            this.btnUse.Name = "btnUse";
            this.btnUse.Size = new System.Drawing.Size(45, 25);
            this.btnUse.TabIndex = 11;
            this.btnUse.Text = "应用";
            this.btnUse.UseVisualStyleBackColor = true;
            this.btnUse.Click += new System.EventHandler(this.btnUse_Click);
            // 
            // chkKzjDj
            // 
            this.chkKzjDj.AutoSize = true;
            this.chkKzjDj.BackColor = System.Drawing.Color.Transparent;
            this.chkKzjDj.Checked = true;
            this.chkKzjDj.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkKzjDj.Location = new System.Drawing.Point(6, 101);
            this.chkKzjDj.Name = "chkKzjDj";
            this.chkKzjDj.Size = new System.Drawing.Size(72, 17);
            this.chkKzjDj.TabIndex = 10;
            this.chkKzjDj.Text = "控制单价";
            this.chkKzjDj.UseVisualStyleBackColor = false;
            // 
            // chkZhdj
            // 
            this.chkZhdj.AutoSize = true;
            this.chkZhdj.BackColor = System.Drawing.Color.Transparent;
            this.chkZhdj.Location = new System.Drawing.Point(130, 101);
            this.chkZhdj.Name = "chkZhdj";
            this.chkZhdj.Size = new System.Drawing.Size(84, 17);
            this.chkZhdj.TabIndex = 7;
            this.chkZhdj.Text = "综合单价、、";
            this.chkZhdj.UseVisualStyleBackColor = false;
            this.chkZhdj.Visible = false;
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new System.Drawing.Point(332, 17);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(45, 25);
            this.btnQuery.TabIndex = 6;
            this.btnQuery.Text = "查询";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // textBox_Bh
            // 
            this.textBox_Bh.BackgroundStyle = RaldaZa.Framework.UIBase.TextBoxEx.BackgroundStyles.Auto;
            this.textBox_Bh.BorderStyle = RaldaZa.Framework.UIBase.TextBoxEx.BorderStyles.Origin;
            this.textBox_Bh.ForeColor = System.Drawing.Color.Black;
            this.textBox_Bh.Location = new System.Drawing.Point(202, 47);
            this.textBox_Bh.Match = "^\\d+\\.\\d+$";
            this.textBox_Bh.Multiline = false;
            this.textBox_Bh.Name = "textBox_Bh";
            this.textBox_Bh.Size = new System.Drawing.Size(124, 22);
            this.textBox_Bh.TabIndex = 2;
            // 
            // textBox_Mc
            // 
            this.textBox_Mc.BackgroundStyle = RaldaZa.Framework.UIBase.TextBoxEx.BackgroundStyles.Auto;
            this.textBox_Mc.BorderStyle = RaldaZa.Framework.UIBase.TextBoxEx.BorderStyles.Origin;
            this.textBox_Mc.ForeColor = System.Drawing.Color.Black;
            this.textBox_Mc.Location = new System.Drawing.Point(202, 72);
            this.textBox_Mc.Match = null;
            this.textBox_Mc.Multiline = false;
            this.textBox_Mc.Name = "textBox_Mc";
            this.textBox_Mc.Size = new System.Drawing.Size(124, 22);
            this.textBox_Mc.TabIndex = 1;
            // 
            // textBox_Tz
            // 
            this.textBox_Tz.BackgroundStyle = RaldaZa.Framework.UIBase.TextBoxEx.BackgroundStyles.Auto;
            this.textBox_Tz.BorderStyle = RaldaZa.Framework.UIBase.TextBoxEx.BorderStyles.Origin;
            this.textBox_Tz.ForeColor = System.Drawing.Color.Black;
            this.textBox_Tz.Location = new System.Drawing.Point(202, 20);
            this.textBox_Tz.Match = null;
            this.textBox_Tz.Multiline = false;
            this.textBox_Tz.Name = "textBox_Tz";
            this.textBox_Tz.Size = new System.Drawing.Size(124, 22);
            this.textBox_Tz.TabIndex = 0;
            // 
            // XtQdZjNavigationFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoVadationForm = false;
            this.ClientSize = new System.Drawing.Size(415, 454);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox9);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "XtQdZjNavigationFrm";
            this.Text = "相同清单组价应用";
            this.TopMost = true;
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tlXmList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSelect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._XMMC_)).EndInit();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.ResumeLayout(false);

        }        
        #endregion
    }

    /// <summary>
    /// One candidate row in the list. Checked is the initial value of its 使用 tick.
    /// </summary>
    public class XtQdItem
    {
        /// <summary>
        /// The bill this row stands for; Apply adds the copied rations to it.
        /// </summary>
        private XmItem qdXmItem;
        private bool isChecked;
        /// <summary>
        /// Catalog path built by GetCatalogPath when 查询 creates the row.
        /// </summary>
        private string path;
        public XmItem QdXmItem 
        {
            get 
            {
                return this.qdXmItem;
            }
            set 
            {
                this.qdXmItem = value;
            }
        }
        public bool Checked 
        {
            get 
            {
                return this.isChecked;
            }
            set 
            {
                this.isChecked = value;
            }
        }
        public string Path
        {
            get
            {
                return this.path;
            }
            set 
            {
                this.path = value;
            }
        }
    }
}
