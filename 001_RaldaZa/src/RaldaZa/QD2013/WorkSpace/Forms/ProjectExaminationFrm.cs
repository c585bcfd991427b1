/*
 * Shows the current document's items in a banded tree, filtered by a search text over chosen
 * fields and put in a chosen order, and sends the workspace to an item the user picks.
 * btnSearch_Click reads the workspace's document, may reset the speciality radio buttons, sorts
 * the document's item list, then calls FillTree, which rebuilds the tree through AddItemNode, one
 * node per item and, recursively, per child. Callbacks wired in InitializeComponent draw each
 * node: OnGetNodeValue builds the first column's text, treeListXmsc_NodeCellStyle colours selected
 * and marked items, and DoGetIndicatorDrawedString labels rows by depth. Two handlers serve the
 * toolbar's collapse and expand menu items, each acting relative to the focused node. GetInstance
 * returns one shared form kept in a static field.
 */
using RaldaZa.Framework.UIBase;
using RaldaZa.UIControl;
using CxXxjDbLibrary;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.Framework.Core;
using RaldaZa.Framework.Extension;
using System.Collections;
using System.Xml.Linq;
using RaldaZa.QD2013.Excel;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList;
using DevExpress.XtraEditors;
namespace RaldaZa.QD2013.WorkSpace.Forms
{
    public partial class ProjectExaminationFrm : Form
    {
        private IDocumentWorkspace amhu;
        /// <summary>
        /// Shared instance created and returned by GetInstance; nothing in this class sets it back
        /// to null, so every later call gets the same form object.
        /// </summary>
        private static ProjectExaminationFrm _form;
        private IContainer components = null;
        private ComboBox cbbOrderby;
        private Label label2;
        private TextBoxEx edtFilterNum;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private RadioButton rbnChooseFWZY;
        private RadioButton rbnChooseYLZY;
        private RadioButton rbnChooseAZZY;
        private RadioButton rbnChooseSZZY;
        private CheckBox chkFbfx;
        private RadioButton rbnAscending;
        private RadioButton rbnDescending;
        private CheckBox chkDisplayTZ;
        private CheckBox chkDjcs;
        private ButtonEx btnSearch;
        /// <summary>
        /// Item tree; each node carries its XmItem, which the handlers read back through
        /// GetTagByNode or the node's Tag.
        /// </summary>
        private cxTreeList treeListXmsc;
        private TreeListColumn treeListColumn1;
        private TreeListColumn treeListColumn2;
        private TreeListColumn treeListColumn3;
        private TreeListColumn treeListColumn4;
        private TreeListColumn treeListColumn5;
        private TreeListColumn treeListColumn6;
        private TreeListBand treeListBand1;
        private TreeListBand treeListBand2;
        private TreeListBand treeListBand3;
        private TreeListBand treeListBand4;
        private TreeListBand treeListBand5;
        private TreeListBand treeListBand6;
        /// <summary>
        /// Memo editor assigned to the first (编码/名称) column; like every column here it is set
        /// read-only in InitializeComponent.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit _XMMC_;
        private TreeListColumn treeListColumn7;
        private TreeListBand treeListBand7;
        private Panel panel1;
        private GroupBox groupBox4;
        /// <summary>
        /// Turns the speciality panel pnlZY on and off; pnlZY starts disabled.
        /// </summary>
        private CheckBox ckbZY;
        /// <summary>
        /// Turns the pnlQT panel on and off; pnlQT starts disabled.
        /// </summary>
        private CheckBox ckbQT;
        private Panel pnlQT;
        private Panel pnlZY;
        private Label label3;
        private RadioButton radioButton1;
        private CheckBox ckbTZ;
        private CheckBox ckbDW;
        private CheckBox ckbMC;
        private CheckBox ckbBH;
        private GroupBox groupBox1;
        private Panel panel2;
        private ToolStrip toolStrip1;
        private ToolStripDropDownButton tsbCollaspe;
        private ToolStripMenuItem tsbCollaspeToQd;
        private ToolStripMenuItem tsbCollaspeToDe;
        private ToolStripDropDownButton tsbExpand;
        private ToolStripMenuItem tsbExpandToQd;
        private ToolStripMenuItem tsbExpandToDe;
        private ToolStripMenuItem tsbCollaspeToGroup;
        private ToolStripMenuItem tsbExpandToGroup;

        public ProjectExaminationFrm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Must be set before 查询 or a double-click, because both handlers call members of amhu
        /// without checking it for null.
        /// </summary>
        public IDocumentWorkspace DocumentWorkspace
        {
            get
            {
                return this.amhu;
            }
            set
            {
                this.amhu = value;
            }
        }

        /// <summary>
        /// Read-only views of the four search-field check boxes, for callers outside the form.
        /// </summary>
        public bool CheckBH => ckbBH.Checked;
        public bool CheckMC => ckbMC.Checked;
        public bool CheckDW => ckbDW.Checked;
        public bool CheckTZ => ckbTZ.Checked;

        /// <summary>
        /// Joins the codes of the checked search fields with '|' and trims the trailing bar: with
        /// the default 编号 and 名称 checked it gives "BH|MC", and with none checked it gives an empty
        /// string.
        /// </summary>
        private string FilterMode
        {
            get
            {
                string filterMode = "";
                if (this.ckbBH.Checked)
                {
                    filterMode += "BH|";
                }
                if (this.ckbMC.Checked)
                {
                    filterMode += "MC|";
                }
                if (this.ckbDW.Checked)
                {
                    filterMode += "DW|";
                }
                if (this.ckbTZ.Checked)
                {
                    filterMode += "TZ|";
                }
                return filterMode.Trim('|');
            }
        }

        /// <summary>
        /// 获取实例（单例实现）
        /// </summary>
        public static ProjectExaminationFrm GetInstance()
        {
            // Created on the first call; later calls return the same object, even one the user has
            // already closed.
            if (ProjectExaminationFrm._form == null)
            {
                ProjectExaminationFrm._form = new ProjectExaminationFrm();
            }
            return ProjectExaminationFrm._form;
        }
        private void RbnEnabledCheck()
        {
        }
        /// <summary>
        /// 当前单位工程是否属于指定的专业
        /// </summary>
        private static bool IsDwgcOfDocument(string zyMc, QD2013.Model.Document doc)
        {
            // True when any speciality entry's Value equals zyMc exactly (ordinal and
            // case-sensitive), so "安装工程" does not match a longer name that contains it; an empty
            // SpecialityClassify gives false.
            return doc.SpecialityClassify.Any(z => z.Value.Equals(zyMc));
        }
        private void treeListXmsc_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                QD2013.Model.XmItem nodeValue = this.treeListXmsc.GetTagByNode<QD2013.Model.XmItem>(this.treeListXmsc.FocusedNode);
                if (nodeValue != null)
                {
                    // The part of the code before the first dot is read as a number: BH "5.1.2"
                    // gives 5 and the item is located, while "3.2" gives 3 and the double-click
                    // does nothing.
                    int value = $"{nodeValue.BH}".Split(new char[] { '.' })[0].ToInt();
                    if (value > 4)
                    {
                        // The workspace shows the item's page and keeps the place on its location stack.
                        amhu.LocateAction(nodeValue);
                    }
                }
            }
            catch (Exception exception)
            {
                // Any exception while reading or locating the item is logged and not rethrown, so
                // the double-click never fails out of the handler.
                Logger.Error(exception.Message, exception);
            }
        }
        private void treeListXmsc_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            // Every cell starts white; the selection rule and then the mark rule below may
            // overwrite this, and the later rule wins.
            e.Appearance.BackColor = Color.White;
            // Selected nodes get black text, plus a light-blue background unless they are at root
            // level.
            if (((cxTreeList)e.Node.TreeList).SelectedNodes.Contains(e.Node))
            {
                e.Appearance.ForeColor = Color.Black;
                if (e.Node.Level != 0)
                {
                    e.Appearance.BackColor = Color.FromArgb(213, 224, 245);
                }
            }
            // A marked item's mark color overrides the selection color (MarkColor 0 green/red text,
            // 1 green/blue, 2 red/red, 3 red/blue). A red mark on a root node is drawn as solid red
            // with white text.
            QD2013.Model.XmItem item = this.treeListXmsc.GetTagByNode<QD2013.Model.XmItem>(e.Node);
            if (item != null && !string.IsNullOrEmpty(item.MarkSymbol))
            {
                // Codes of 2 or more take the red background and the parity of MarkColor picks the
                // text colour, so a code outside 0–3 such as 5 gets a pink background with blue
                // text.
                bool bgRed = item.MarkColor >= 2;
                if ((e.Node.Level == 0) && bgRed)
                {
                    e.Appearance.BackColor = Color.Red;
                    e.Appearance.ForeColor = Color.White;
                }
                else
                {
                    e.Appearance.BackColor = bgRed ? Color.FromArgb(255, 199, 206) : Color.FromArgb(198, 239, 206);
                    e.Appearance.ForeColor = item.MarkColor % 2 == 0 ? Color.Red : Color.Blue;
                }
            }
        }
        /// <summary>
        /// Depth 0 is labelled 单项工程, depth 1 单位工程 and depth 2 分部工程, and deeper rows get no label;
        /// the final 其它 is reached only for a negative level.
        /// </summary>
        private string DoGetIndicatorDrawedString(TreeListNode node)
        {
            int parent_value = node.Level;
            if (parent_value == 0)
            {
                return "单项工程";
            }
            if (parent_value == 1)
            {
                return "单位工程";
            }
            if (parent_value == 2)
            {
                return "分部工程";
            }
            if (parent_value >= 3)
            {
                return "";
            }
            return "其它";
        }
        /// <summary>
        /// The first column of a node bound to an XmItem shows the code, eight spaces, then the
        /// name, for example "5.1        土方"; the other columns show the item's field.
        /// </summary>
        private void OnGetNodeValue(object sender, GetNodeValueEventArgs e)
        {
            // Nodes whose tag is not an XmItem, and every column other than the first, keep the
            // value the tree list produced.
            QD2013.Model.XmItem item = e.Node.Tag as QD2013.Model.XmItem;
            if (item == null || e.Column != this.treeListColumn1)
                return;
            e.Value = item.BH + "        " + item.MC;
        }
        private void ProjectExaminationFrm_SizeChanged(object sender, EventArgs e)
        {
        }
        private void ProjectExaminationFrm_Shown(object sender, EventArgs e)
        {
            RbnEnabledCheck();
        }
        private void ProjectExaminationFrm_Activated(object sender, EventArgs e)
        {
        }
        private void ProjectExaminationFrm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }
        private void btnSearch_Click(object sender, EventArgs e)
        {
            QD2013.Model.Document document = this.amhu.Document;
            // The reset below runs only when 房屋建筑工程 is chosen but the document has no speciality
            // named 房屋建筑工程组织措施费用, and no other chosen speciality is present under its full name;
            // with 房屋建筑工程 unchosen the block is skipped.
            if ((this.rbnChooseFWZY.Checked && (!IsDwgcOfDocument("房屋建筑工程组织措施费用", document))) && (!this.rbnChooseYLZY.Checked || !IsDwgcOfDocument("园林绿化及养护工程组织措施费用", document)) && ((!this.rbnChooseAZZY.Checked || !IsDwgcOfDocument("安装工程", document)) && (!this.rbnChooseSZZY.Checked || !IsDwgcOfDocument("市政与路桥工程", document))))
            {
                // With no speciality entry at all the search stops here and the tree is left as it
                // was.
                QD2013.Model.specialityType rootZyItem = document.SpecialityClassify.FirstOrDefault();
                if (rootZyItem == null)
                    return;
                // Each radio button is set again from whether the document holds the matching
                // short 措施 name.
                this.rbnChooseFWZY.Checked = IsDwgcOfDocument("房建措施", document);
                this.rbnChooseYLZY.Checked = IsDwgcOfDocument("园林措施", document);
                this.rbnChooseAZZY.Checked = IsDwgcOfDocument("安装措施", document);
                this.rbnChooseSZZY.Checked = IsDwgcOfDocument("市政措施", document);
            }
            // Reorders document.XmLists itself, not a copy. Indices 0–2 compare codes as
            // culture-sensitive strings, so "5.10" sorts before "5.2". With nothing selected
            // (index −1, the starting state) the list is not sorted.
            switch (cbbOrderby.SelectedIndex)
            {
                case 0:
                    document.XmLists.Sort((x, y) => $"{x.BH}".CompareTo(y.BH));
                    break;
                case 1:
                    document.XmLists.Sort((x, y) => $"{x.BH}".CompareTo(y.BH));
                    break;
                case 2:
                    document.XmLists.Sort((x, y) => $"{x.BH}".CompareTo(y.BH));
                    break;
                case 3:
                    // 匹配程度 orders items by how many of BH and MC contain the untrimmed search text
                    // (0, 1 or 2), lowest first. With an empty text every item scores 2, so no
                    // item ranks above another.
                    document.XmLists.Sort((x, y) => new string[] { $"{x.BH}", $"{x.MC}" }.Count((string z) => z.Contains(edtFilterNum.Text)).CompareTo(new string[] { $"{y.BH}", $"{y.MC}" }.Count((string z) => z.Contains(edtFilterNum.Text))));
                    break;
            }
            // The tree is rebuilt from the reordered list and then expanded to level 1.
            FillTree(document);
            treeListXmsc.ExpandToLevel(1);


            // Without a focused node after the rebuild, nothing is expanded further and nothing is
            // located.
            if (treeListXmsc.FocusedNode == null)
            {
                return;
            }
            TreeListNode focusedNode = treeListXmsc.FocusedNode;
            // The focused node is kept in a local across ExpandAll and assigned back afterwards,
            // so the same item is the one located.
            treeListXmsc.ExpandAll();
            treeListXmsc.FocusedNode = focusedNode;
            if (document == null)
            {
                return;
            }
            // The focused item is shown in the workspace.
            amhu.LocateAction(treeListXmsc.GetTagByNode<QD2013.Model.XmItem>(focusedNode));
        }

        /// <summary>
        /// Lists the items of the document's active catalog in their order, each with the items
        /// under it; with a filter text only the top items whose checked fields (FilterMode)
        /// hold it are listed.
        /// </summary>
        private void FillTree(QD2013.Model.Document document)
        {
            // RemoveEmptyEntries turns an empty FilterMode into no fields, so with no field
            // checked a non-empty text matches nothing and the tree stays empty.
            string[] fields = FilterMode.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            // The text is trimmed, so an entry of only blanks counts as no filter and every top
            // item is listed.
            string text = edtFilterNum.Text.Trim();
            // BeginUnboundLoad and EndUnboundLoad bracket the rebuild; the finally block ends load
            // mode even if adding a node throws.
            treeListXmsc.BeginUnboundLoad();
            try
            {
                treeListXmsc.ClearNodes();
                foreach (QD2013.Model.XmItem item in document.XmLists)
                {
                    // Unchecked fields become null and are skipped, and so is a checked field
                    // whose value is null; matching is ordinal and case-sensitive, so "土" with 名称
                    // checked keeps an item named "土方".
                    string[] values = { fields.Contains("BH") ? item.BH : null, fields.Contains("MC") ? item.MC : null, fields.Contains("DW") ? item.DW : null, fields.Contains("TZ") ? item.ContentFeatrues : null };
                    // Only top items are tested: a matching item brings in all its descendants,
                    // and a child that matches on its own is not listed.
                    if (text.Length == 0 || values.Any(v => v != null && v.Contains(text)))
                        AddItemNode(item, null);
                }
            }
            finally
            {
                treeListXmsc.EndUnboundLoad();
            }
        }

        private void AddItemNode(QD2013.Model.XmItem item, TreeListNode parentNode)
        {
            // Adds the item's node under parentNode (as a root when it is null), then recurses
            // through item.Children in order, so the tree follows the item hierarchy to any depth.
            TreeListNode node = treeListXmsc.AddNode(item, parentNode);
            foreach (QD2013.Model.XmItem child in item.Children)
                AddItemNode(child, node);
        }
        private void ckbZY_CheckedChanged(object sender, EventArgs e)
        {
            // All four speciality radio buttons are cleared on every toggle, so turning the panel
            // back on starts with none chosen.
            this.pnlZY.Enabled = this.ckbZY.Checked;
            this.rbnChooseSZZY.Checked = (this.rbnChooseFWZY.Checked = (this.rbnChooseYLZY.Checked = (this.rbnChooseAZZY.Checked = false)));
        }
        private void ckbQT_CheckedChanged(object sender, EventArgs e)
        {
            this.pnlQT.Enabled = this.ckbQT.Checked;
        }

        /// <summary>
        /// Builds a dotted path of zero-based sibling indices from below the root down to qd,
        /// leaving out the root's own index: a child at index 2 of a node at index 0 under a root
        /// gives "0.2", a direct child at index 3 gives "3", and a root gives "0".
        /// </summary>
        private string GetQdKey(QD2013.Model.XmItem qd)
        {
            if (qd.Parent == null)
            {
                return "0";
            }
            string text = qd.Parent.Children.IndexOf(qd).ToString();
            QD2013.Model.XmItem xmItem = (QD2013.Model.XmItem)qd.Parent;
            while (xmItem.Parent != null)
            {
                string value = xmItem.Parent.Children.IndexOf(xmItem).ToString();
                text = string.Concat(new string[]
                {
                    value,
                    ".",
                    text,
                    "",
                    ""
                });
                xmItem = (QD2013.Model.XmItem)xmItem.Parent;
            }
            return text;
        }
        private void tsbCollapse_Click(object sender, EventArgs e)
        {
            if (this.treeListXmsc == null)
            {
                return;
            }
            // 折叠到清单: with no node focused the whole tree collapses.
            if (sender.Equals(this.tsbCollaspeToQd))
            {
                TreeListNode planFocusedNode = this.treeListXmsc.FocusedNode;
                if (planFocusedNode == null)
                {
                    this.treeListXmsc.CollapseAll();
                    return;
                }
                // On a root, each child is expanded in full and then the root itself collapsed, so
                // reopening the root shows its subtree already open.
                if (planFocusedNode.Level == 0)
                {
                    foreach (TreeListNode node in planFocusedNode.Nodes)
                    {
                        node.ExpandAll();                        
                    }
                    planFocusedNode.Expanded = false;
                }
                else
                {
                    // On a deeper node, the focused node's siblings are collapsed first; then each
                    // child of the grandparent is expanded in full and the grandparent itself
                    // collapsed.
                    TreeListNode dwgcNode = planFocusedNode.ParentNode;
                    foreach (TreeListNode node2 in dwgcNode.Nodes)
                    {
                        if (node2.Level != null)
                        {
                            node2.Expanded = false;
                        }
                    }
                    TreeListNode dxgcNode = dwgcNode.ParentNode;
                    foreach (TreeListNode node3 in dxgcNode.Nodes)
                    {
                        node3.ExpandAll();                        
                    }
                    dxgcNode.Expanded = false;
                }
                return;
            }
            if (sender.Equals(this.tsbCollaspeToDe))
            {
                TreeListNode deNode2 = this.treeListXmsc.FocusedNode;
                if (deNode2 == null)
                {
                    this.treeListXmsc.CollapseAll();
                    return;
                }
                // 折叠到定额 below the root collapses every sibling of the focused node and then fully
                // expands those at level 1, so a level-1 focus leaves its siblings open and a
                // deeper focus leaves them closed.
                if (deNode2.Level > 0)
                {
                    TreeListNode planDwgcNode = deNode2.ParentNode;
                    foreach(TreeListNode node in planDwgcNode.Nodes)
                    {
                        node.Expanded = false;
                        if (node.Level == 1)
                        {
                            node.ExpandAll();
                        }
                    }
                }
                else
                {
                    // On a root, the child and grandchild collections are copied with ToList
                    // before their expansion changes; the grandchildren and children are
                    // collapsed, then the root itself.
                    List<TreeListNode> planDxgcNodeList = deNode2.Nodes.ToList<TreeListNode>();
                    foreach (TreeListNode node1 in planDxgcNodeList)
                    {
                        List<TreeListNode> planDwgcNodeList = node1.Nodes.ToList<TreeListNode>();

                        foreach (TreeListNode dwgcNode in planDwgcNodeList)
                        {
                            dwgcNode.Expanded = false;
                            if (dwgcNode.Level == 1)
                            {
                                dwgcNode.ExpandAll();
                            }
                        }
                        node1.Expanded = false;
                    }
                    deNode2.Expanded = false;
                }
                return;
            }
            if (sender.Equals(this.tsbCollaspeToGroup))
            {
                TreeListNode deNode = this.treeListXmsc.FocusedNode;
                if (deNode == null)
                {
                    this.treeListXmsc.CollapseAll();
                    return;
                }
                // 折叠所选 collapses the focused node and everything below it.
                deNode.CollapseAll();
            }
        }

        private void tsbExpand_Click(object sender, EventArgs e)
        {
            if (this.treeListXmsc == null)
            {
                return;
            }
            // 展开到清单: with no node focused the whole tree expands.
            if (sender.Equals(this.tsbExpandToQd))
            {
                TreeListNode planFocusedNode = this.treeListXmsc.FocusedNode;
                if (planFocusedNode == null)
                {
                    this.treeListXmsc.ExpandAll();
                    return;
                }
                // From a non-root node, each sibling is expanded in full and then the parent
                // collapsed, so the opened subtrees show when the parent is opened again.
                if (planFocusedNode.Level != 0)
                {
                    TreeListNode dwgcNode = planFocusedNode.ParentNode;
                    foreach(TreeListNode node in dwgcNode.Nodes)
                    {
                        node.ExpandAll();
                    }
                    dwgcNode.Expanded = false;
                    return;
                }
                // From a root, each child's subtree is expanded in full and the root keeps its
                // current state.
                foreach (TreeListNode node in planFocusedNode.Nodes)
                {
                    node.ExpandAll();
                }
                return;
            }
            else if (sender.Equals(this.tsbExpandToDe))
            {
                TreeListNode deNode2 = this.treeListXmsc.FocusedNode;
                if (deNode2 == null)
                {
                    this.treeListXmsc.ExpandAll();
                    return;
                }
                // 展开到定额 below the root expands the focused node's whole subtree; on a root, each
                // child's subtree is expanded but the child rows and the root stay collapsed.
                if (deNode2.Level > 0)
                {
                    deNode2.ExpandAll();
                    return;
                }
                foreach (TreeListNode node in deNode2.Nodes)
                {
                    node.ExpandAll();
                    node.Expanded = false;
                }
                deNode2.Expanded = false;
                return;
            }
            else
            {
                if (sender.Equals(this.tsbExpandToGroup))
                {
                    TreeListNode deNode = this.treeListXmsc.FocusedNode;
                    if (deNode == null)
                    {
                        this.treeListXmsc.ExpandAll();
                        return;
                    }
                    // 展开所选 expands the focused node's whole subtree.
                    deNode.ExpandAll();
                    return;                    
                }
                return;
            }
        }

        /// <summary>
        /// Controls docked Top in one parent stack in reverse order of adding, so the left panel
        /// reads 范围, 查找, 排序, then the 查询 button from top down. The toolbar docks above the tree,
        /// and panel1 is docked left before panel2 fills the rest. Each column gets its own band
        /// with the same caption and width, and the tree allows multiple selection.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.panel1 = new Panel();
            this.groupBox1 = new GroupBox();
            this.btnSearch = new ButtonEx();
            this.groupBox3 = new GroupBox();
            this.cbbOrderby = new ComboBox();
            this.radioButton1 = new RadioButton();
            this.rbnAscending = new RadioButton();
            this.rbnDescending = new RadioButton();
            this.groupBox2 = new GroupBox();
            this.ckbBH = new CheckBox();
            this.ckbMC = new CheckBox();
            this.ckbDW = new CheckBox();
            this.ckbTZ = new CheckBox();
            this.label2 = new Label();
            this.edtFilterNum = new TextBoxEx();
            this.groupBox4 = new GroupBox();
            this.ckbZY = new CheckBox();
            this.pnlZY = new Panel();
            this.label3 = new Label();
            this.rbnChooseFWZY = new RadioButton();
            this.rbnChooseYLZY = new RadioButton();
            this.rbnChooseAZZY = new RadioButton();
            this.rbnChooseSZZY = new RadioButton();
            this.ckbQT = new CheckBox();
            this.pnlQT = new Panel();
            this.chkFbfx = new CheckBox();
            this.chkDjcs = new CheckBox();
            this.chkDisplayTZ = new CheckBox();
            this.panel2 = new Panel();
            this.toolStrip1 = new ToolStrip();
            this.tsbCollaspe = new ToolStripDropDownButton();
            this.tsbCollaspeToQd = new ToolStripMenuItem();
            this.tsbCollaspeToDe = new ToolStripMenuItem();
            this.tsbCollaspeToGroup = new ToolStripMenuItem();
            this.tsbExpand = new ToolStripDropDownButton();
            this.tsbExpandToQd = new ToolStripMenuItem();
            this.tsbExpandToDe = new ToolStripMenuItem();
            this.tsbExpandToGroup = new ToolStripMenuItem();
            this.treeListXmsc = new cxTreeList();
            this._XMMC_ = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.treeListColumn1 = new TreeListColumn();
            this.treeListColumn2 = new TreeListColumn();
            this.treeListColumn3 = new TreeListColumn();
            this.treeListColumn4 = new TreeListColumn();
            this.treeListColumn5 = new TreeListColumn();
            this.treeListColumn6 = new TreeListColumn();
            this.treeListColumn7 = new TreeListColumn();
            this.treeListBand1 = new TreeListBand();
            this.treeListBand2 = new TreeListBand();
            this.treeListBand3 = new TreeListBand();
            this.treeListBand4 = new TreeListBand();
            this.treeListBand5 = new TreeListBand();
            this.treeListBand6 = new TreeListBand();
            this.treeListBand7 = new TreeListBand();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox4: 范围
            // 
            this.ckbZY.Text = "专业";
            this.ckbZY.Location = new Point(8, 18);
            this.ckbZY.Size = new Size(60, 20);
            this.ckbZY.CheckedChanged += new EventHandler(this.ckbZY_CheckedChanged);
            this.label3.Text = "措施专业";
            this.label3.Location = new Point(4, 2);
            this.label3.Size = new Size(180, 16);
            this.rbnChooseFWZY.Text = "房屋建筑工程";
            this.rbnChooseFWZY.Location = new Point(4, 20);
            this.rbnChooseFWZY.Size = new Size(100, 20);
            this.rbnChooseYLZY.Text = "园林绿化工程";
            this.rbnChooseYLZY.Location = new Point(104, 20);
            this.rbnChooseYLZY.Size = new Size(100, 20);
            this.rbnChooseAZZY.Text = "安装工程";
            this.rbnChooseAZZY.Location = new Point(4, 42);
            this.rbnChooseAZZY.Size = new Size(100, 20);
            this.rbnChooseSZZY.Text = "市政与路桥工程";
            this.rbnChooseSZZY.Location = new Point(104, 42);
            this.rbnChooseSZZY.Size = new Size(110, 20);
            this.pnlZY.Controls.AddRange(new Control[] { this.label3, this.rbnChooseFWZY, this.rbnChooseYLZY, this.rbnChooseAZZY, this.rbnChooseSZZY });
            this.pnlZY.Enabled = false;
            this.pnlZY.Location = new Point(8, 40);
            this.pnlZY.Size = new Size(216, 66);
            this.ckbQT.Text = "其他";
            this.ckbQT.Location = new Point(8, 110);
            this.ckbQT.Size = new Size(60, 20);
            this.ckbQT.CheckedChanged += new EventHandler(this.ckbQT_CheckedChanged);
            this.chkFbfx.Text = "分部分项";
            this.chkFbfx.Checked = true;
            this.chkFbfx.Location = new Point(4, 2);
            this.chkFbfx.Size = new Size(100, 20);
            this.chkDjcs.Text = "单价措施";
            this.chkDjcs.Location = new Point(104, 2);
            this.chkDjcs.Size = new Size(100, 20);
            this.chkDisplayTZ.Text = "显示项目特征";
            this.chkDisplayTZ.Location = new Point(4, 24);
            this.chkDisplayTZ.Size = new Size(120, 20);
            this.pnlQT.Controls.AddRange(new Control[] { this.chkFbfx, this.chkDjcs, this.chkDisplayTZ });
            this.pnlQT.Enabled = false;
            this.pnlQT.Location = new Point(8, 132);
            this.pnlQT.Size = new Size(216, 48);
            this.groupBox4.Controls.AddRange(new Control[] { this.ckbZY, this.pnlZY, this.ckbQT, this.pnlQT });
            this.groupBox4.Text = "范围";
            this.groupBox4.Dock = DockStyle.Top;
            this.groupBox4.Height = 186;
            // 
            // groupBox2: 查找
            // 
            this.label2.Text = "查找内容";
            this.label2.Location = new Point(8, 22);
            this.label2.Size = new Size(60, 20);
            this.edtFilterNum.Location = new Point(70, 19);
            this.edtFilterNum.Size = new Size(150, 21);
            this.ckbBH.Text = "编号";
            this.ckbBH.Checked = true;
            this.ckbBH.Location = new Point(8, 46);
            this.ckbBH.Size = new Size(52, 20);
            this.ckbMC.Text = "名称";
            this.ckbMC.Checked = true;
            this.ckbMC.Location = new Point(62, 46);
            this.ckbMC.Size = new Size(52, 20);
            this.ckbDW.Text = "单位";
            this.ckbDW.Location = new Point(116, 46);
            this.ckbDW.Size = new Size(52, 20);
            this.ckbTZ.Text = "特征";
            this.ckbTZ.Location = new Point(170, 46);
            this.ckbTZ.Size = new Size(52, 20);
            this.groupBox2.Controls.AddRange(new Control[] { this.label2, this.edtFilterNum, this.ckbBH, this.ckbMC, this.ckbDW, this.ckbTZ });
            this.groupBox2.Text = "查找";
            this.groupBox2.Dock = DockStyle.Top;
            this.groupBox2.Height = 74;
            // 
            // groupBox3: 排序
            // 
            this.cbbOrderby.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbbOrderby.Items.AddRange(new object[] { "编号", "清单编号", "分部编号", "匹配程度" });
            this.cbbOrderby.Location = new Point(8, 20);
            this.cbbOrderby.Size = new Size(212, 20);
            this.radioButton1.Text = "不排序";
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new Point(8, 46);
            this.radioButton1.Size = new Size(70, 20);
            this.rbnAscending.Text = "升序";
            this.rbnAscending.Location = new Point(80, 46);
            this.rbnAscending.Size = new Size(60, 20);
            this.rbnDescending.Text = "降序";
            this.rbnDescending.Location = new Point(142, 46);
            this.rbnDescending.Size = new Size(60, 20);
            this.groupBox3.Controls.AddRange(new Control[] { this.cbbOrderby, this.radioButton1, this.rbnAscending, this.rbnDescending });
            this.groupBox3.Text = "排序";
            this.groupBox3.Dock = DockStyle.Top;
            this.groupBox3.Height = 74;
            // 
            // groupBox1: 查询
            // 
            this.btnSearch.Text = "查询";
            this.btnSearch.Location = new Point(146, 14);
            this.btnSearch.Size = new Size(75, 25);
            this.btnSearch.Click += new EventHandler(this.btnSearch_Click);
            this.groupBox1.Controls.Add(this.btnSearch);
            this.groupBox1.Dock = DockStyle.Top;
            this.groupBox1.Height = 46;
            this.panel1.Controls.AddRange(new Control[] { this.groupBox1, this.groupBox3, this.groupBox2, this.groupBox4 });
            this.panel1.Dock = DockStyle.Left;
            this.panel1.Width = 232;
            // 
            // toolStrip1
            // 
            this.tsbCollaspeToQd.Text = "折叠到清单";
            this.tsbCollaspeToQd.Click += new EventHandler(this.tsbCollapse_Click);
            this.tsbCollaspeToDe.Text = "折叠到定额";
            this.tsbCollaspeToDe.Click += new EventHandler(this.tsbCollapse_Click);
            this.tsbCollaspeToGroup.Text = "折叠所选";
            this.tsbCollaspeToGroup.Click += new EventHandler(this.tsbCollapse_Click);
            this.tsbCollaspe.Text = "折叠";
            this.tsbCollaspe.DropDownItems.AddRange(new ToolStripItem[] { this.tsbCollaspeToQd, this.tsbCollaspeToDe, this.tsbCollaspeToGroup });
            this.tsbExpandToQd.Text = "展开到清单";
            this.tsbExpandToQd.Click += new EventHandler(this.tsbExpand_Click);
            this.tsbExpandToDe.Text = "展开到定额";
            this.tsbExpandToDe.Click += new EventHandler(this.tsbExpand_Click);
            this.tsbExpandToGroup.Text = "展开所选";
            this.tsbExpandToGroup.Click += new EventHandler(this.tsbExpand_Click);
            this.tsbExpand.Text = "展开";
            this.tsbExpand.DropDownItems.AddRange(new ToolStripItem[] { this.tsbExpandToQd, this.tsbExpandToDe, this.tsbExpandToGroup });
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.tsbCollaspe, this.tsbExpand });
            this.toolStrip1.Dock = DockStyle.Top;
            // 
            // treeListXmsc
            // 
            this.treeListColumn1.Caption = "编码/名称";
            this.treeListColumn1.FieldName = "BH";
            this.treeListColumn1.ColumnEdit = this._XMMC_;
            this.treeListColumn1.Width = 260;
            this.treeListColumn2.Caption = "单位";
            this.treeListColumn2.FieldName = "DW";
            this.treeListColumn2.Width = 60;
            this.treeListColumn3.Caption = "工程量";
            this.treeListColumn3.FieldName = "SL";
            this.treeListColumn3.Width = 80;
            this.treeListColumn4.Caption = "单价";
            this.treeListColumn4.FieldName = "DJ";
            this.treeListColumn4.Width = 80;
            this.treeListColumn5.Caption = "合价";
            this.treeListColumn5.FieldName = "HJ";
            this.treeListColumn5.Width = 90;
            this.treeListColumn6.Caption = "项目特征";
            this.treeListColumn6.FieldName = "ContentFeatrues";
            this.treeListColumn6.Width = 160;
            this.treeListColumn7.Caption = "备注";
            this.treeListColumn7.FieldName = "Memo";
            this.treeListColumn7.Width = 100;
            TreeListColumn[] columns = { this.treeListColumn1, this.treeListColumn2, this.treeListColumn3, this.treeListColumn4, this.treeListColumn5, this.treeListColumn6, this.treeListColumn7 };
            TreeListBand[] bands = { this.treeListBand1, this.treeListBand2, this.treeListBand3, this.treeListBand4, this.treeListBand5, this.treeListBand6, this.treeListBand7 };
            this.treeListXmsc.Columns.AddRange(columns);
            for (int i = 0; i < columns.Length; i++)
            {
                columns[i].Visible = true;
                columns[i].OptionsColumn.AllowEdit = false;
                bands[i].Caption = columns[i].Caption;
                bands[i].Width = columns[i].Width;
                bands[i].Columns.Add(columns[i]);
            }
            this.treeListXmsc.Bands.AddRange(bands);
            this.treeListXmsc.RepositoryItems.Add(this._XMMC_);
            this.treeListXmsc.Dock = DockStyle.Fill;
            this.treeListXmsc.OptionsSelection.MultiSelect = true;
            this.treeListXmsc.CustomNodeIndicator = true;
            this.treeListXmsc.OnGetIndicatorDrawedString = this.DoGetIndicatorDrawedString;
            this.treeListXmsc.GetNodeValue += new GetNodeValueEventHandler(this.OnGetNodeValue);
            this.treeListXmsc.NodeCellStyle += new GetCustomNodeCellStyleEventHandler(this.treeListXmsc_NodeCellStyle);
            this.treeListXmsc.DoubleClick += new EventHandler(this.treeListXmsc_DoubleClick);
            this.panel2.Controls.Add(this.treeListXmsc);
            this.panel2.Controls.Add(this.toolStrip1);
            this.panel2.Dock = DockStyle.Fill;
            // 
            // ProjectExaminationFrm
            // 
            this.ClientSize = new Size(960, 560);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "工程检查";
            this.Activated += new EventHandler(this.ProjectExaminationFrm_Activated);
            this.FormClosed += new FormClosedEventHandler(this.ProjectExaminationFrm_FormClosed);
            this.Shown += new EventHandler(this.ProjectExaminationFrm_Shown);
            this.SizeChanged += new EventHandler(this.ProjectExaminationFrm_SizeChanged);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            // Container-owned components are disposed only on an explicit Dispose, not when a
            // finalizer calls this.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
