using RaldaZa.Classes.Extend;
using RaldaZa.Framework.UIBase;
using RaldaZa.Framework.Utils;
using RaldaZa.QD2013.Classes;
using RaldaZa.QD2013.Classes.Data;
using RaldaZa.Spreadsheet;
using RaldaZa.QD2013.WorkSpace.Docs.Excel;
using RaldaZa.UIControl;
using CxControls;
using CxXxjDbLibrary;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.Framework.Log;
using RaldaZa.Framework.Core;
using System.Collections;
using System.Xml.Linq;
using RaldaZa.QD2013.Excel;
using RaldaZa.QD2013.WorkSpace.Util;
using RaldaZa.QD2013.WorkSpace.Docs;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList;
using RaldaZa.Framework.Control;
using RaldaZa.QD2013.NewDoc.AppLogic;
using RaldaZa.QD2013.NewDoc;
using CxControls.BZ;
using RaldaZa.QD2013.Classes.AppLogic;
using RaldaZa.QD2013.WorkSpace.Forms.Bill;
using DevExpress.XtraEditors;
namespace RaldaZa.QD2013.WorkSpace.Forms
{
    public partial class ProjectExaminationFrm : Form
    {
        private IDocumentWorkspace amhu;
        /// <summary>
        /// Shared instance handed out by GetInstance.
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
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit _XMMC_;
        private TreeListColumn treeListColumn7;
        private TreeListBand treeListBand7;
        private Panel panel1;
        private GroupBox groupBox4;
        private CheckBox ckbZY;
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
        /// Must be set before the form handles a double-click, a search or cell styling, because
        /// those handlers use the workspace without checking it for null.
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

        public bool CheckBH => ckbBH.Checked;
        public bool CheckMC => ckbMC.Checked;
        public bool CheckDW => ckbDW.Checked;
        public bool CheckTZ => ckbTZ.Checked;

        /// <summary>
        /// Joins the checked match fields in the fixed order BH, MC, DW, TZ with '|' between them;
        /// for example, BH and DW checked gives "BH|DW", and nothing checked gives an empty result.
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
                // Each field appends a trailing '|', so trimming turns "BH|DW|" into "BH|DW".
                return filterMode.Trim('|');
            }
        }

        /// <summary>
        /// 获取实例（单例实现）
        /// </summary>
        public static ProjectExaminationFrm GetInstance()
        {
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
            foreach (QD2013.Model.Document.Category current in ((IList)(from c in EntityProvider<DocDbDictionary>.GetCollection()
                    where c.DOCNAME.Equals("document")
                    select c).FirstOrDefault().GetDictionaryValue(CommonData.DataType.专业类型)))
            {
                if (current.DM.Equals(zyMc) && doc.HasCategory(current.Name))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Opens the focused item in the workspace. Exceptions are logged, not rethrown, so a
        /// failed open does not escape the event handler.
        /// </summary>
        private void treeListXmsc_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                QD2013.Model.XmItem nodeValue = this.treeListXmsc.GetNodeValue<QD2013.Model.XmItem>(this.treeListXmsc.FocusedNode);
                if (nodeValue != null)
                {
                    // Only the first dot-separated segment of the code is compared: "5.2.1" gives
                    // 5 and opens, while "3.1" gives 3 and is ignored.
                    int value = nodeValue.Value.Split(new char[] { '.' })[0].ToInt();
                    if (value > 4)
                    {
                        // DzllBzFrm and HzbFrm sheets stay visible; any other active sheet is
                        // hidden before the item is opened.
                        if ((this.amhu.ActiveSheet != null) && (!(amhu.ActiveSheet is DzllBzFrm) && (!(amhu.ActiveSheet is HzbFrm))))
                        {
                            amhu.ActiveSheet.HideSheet();
                        }
                        AppRuntimeContext context1 = (AppRuntimeContext)amhu.ServiceProvider.GetService(typeof(AppRuntimeContext));
                        // The item is recorded in the runtime context before the workspace expands
                        // it.
                        context1.DirectedXmItem = nodeValue;
                        amhu.ExpandSingleProject(nodeValue, false);
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.Error(exception.Message, exception);
            }
        }
        /// <summary>
        /// Every node starts from a white background, so the later assignments decide its final
        /// colors.
        /// </summary>
        private void treeListXmsc_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            e.Appearance.BackColor = Color.White;
            if (((cxTreeList)e.Node.TreeList).SelectedNodes.Contains(e.Node))
            {
                e.Appearance.ForeColor = Color.Black;
                // Root nodes keep the white background even when selected; deeper selected nodes
                // get light blue.
                if (e.Node.Level != 0)
                {
                    e.Appearance.BackColor = Color.FromArgb(213, 224, 245);
                }
            }
            // When an XmscFrm sheet is active, its highlight color overrides the selection color.
            // A red mark on a root node is drawn as solid red with white text.
            if (this.amhu.ActiveSheet is XmscFrm)
            {
                Colors78233 color = (this.amhu.ActiveSheet as XmscFrm).Find(this.treeListXmsc.GetNodeValue<QD2013.Model.XmItem>(e.Node));
                if (color != Colors78233.Empty)
                {
                    if ((e.Node.Level == 0) && (color == Colors78233.BgRed))
                    {
                        e.Appearance.BackColor = Color.Red;
                        e.Appearance.ForeColor = Color.White;
                    }
                    else
                    {
                        e.Appearance.BackColor = color.ToColor();
                    }
                }
            }
        }
        /// <summary>
        /// Maps tree depth to a row label: 0 single project, 1 unit project, 2 division; depth 3
        /// and deeper gets a blank label.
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
        /// Expects e.Value to be an XmItem, otherwise the cast throws. Shows the code, eight
        /// spaces, then the name, for example "5.1        土方".
        /// </summary>
        private void OnGetNodeValue(object sender, GetNodeValueEventArgs e)
        {
            e.Value = ((QD2013.Model.XmItem)e.Value).Value + "        " + ((QD2013.Model.XmItem)e.Value).Text;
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
            AppRuntimeContext instance = AppRuntimeContext.CurrentInstance;
            QD2013.Model.Document document = instance.CurrentDocument;
            if ((this.rbnChooseFWZY.Checked && (document.DocDocumentCategoryList.Where((QD2013.Model.Document.DocCategory c) => c.Category.Equals("房屋建筑工程组织措施费用")).Count<QD2013.Model.Document.DocCategory>() <= 0)) && (!this.rbnChooseYLZY.Checked || document.DocDocumentCategoryList.Where((QD2013.Model.Document.DocCategory c) => c.Category.Equals("园林绿化及养护工程组织措施费用")).Count<QD2013.Model.Document.DocCategory>() <= 0) && ((!this.rbnChooseAZZY.Checked || document.DocDocumentCategoryList.Where((QD2013.Model.Document.DocCategory c) => c.Category.Equals("安装工程")).Count<QD2013.Model.Document.DocCategory>() <= 0) && (!this.rbnChooseSZZY.Checked || document.DocDocumentCategoryList.Where((QD2013.Model.Document.DocCategory c) => c.Category.Equals("市政与路桥工程")).Count<QD2013.Model.Document.DocCategory>() <= 0)))
            {
                // Without a root trade entry (ParentID null) the handler returns here, skipping
                // the sort and the expansion below.
                QD2013.Model.DateTimeCategory rootZyItem = (from z in QD2013.Model.Document.CurrentDocument.ZyColl
                    where z.ParentID == null
                    select z).FirstOrDefault();
                if (rootZyItem == null)
                    return;
                // Each trade button is checked only when the document has a trade entry with that
                // DM and a null Lb.
                this.rbnChooseFWZY.Checked = QD2013.Model.Document.CurrentDocument.ZyColl.Any((QD2013.Model.DateTimeCategory z) => z.DM.Equals("房建措施") && z.Lb == null);
                this.rbnChooseYLZY.Checked = QD2013.Model.Document.CurrentDocument.ZyColl.Any((QD2013.Model.DateTimeCategory z) => z.DM.Equals("园林措施") && z.Lb == null);
                this.rbnChooseAZZY.Checked = QD2013.Model.Document.CurrentDocument.ZyColl.Any((QD2013.Model.DateTimeCategory z) => z.DM.Equals("安装措施") && z.Lb == null);
                this.rbnChooseSZZY.Checked = QD2013.Model.Document.CurrentDocument.ZyColl.Any((QD2013.Model.DateTimeCategory z) => z.DM.Equals("市政措施") && z.Lb == null);
            }
            // Sorts in place, so the document's own item order changes. An index outside 0–3
            // leaves the order as it is.
            switch (cbbOrderby.SelectedIndex)
            {
                case 0:
                    document.XmItems.Sort((x, y) => $"{x.Value}".CompareTo(y.Value));
                    break;
                case 1:
                    document.XmItems.Sort((x, y) => $"{x.Value}".CompareTo(y.Value));
                    break;
                case 2:
                    document.XmItems.Sort((x, y) => $"{x.Value}".CompareTo(y.Value));
                    break;
                case 3:
                    // Orders by how many of code and name contain the filter text (0, 1 or 2),
                    // ascending, so items matching both come last.
                    document.XmItems.Sort((x, y) => new string[] { x.Value, x.Text }.Count((string z) => z.Contains(edtFilterNum.Text)).CompareTo(new string[] { y.Value, y.Text }.Count((string z) => z.Contains(edtFilterNum.Text))));
                    break;
            }
            // Without a focused node the handler stops after this one-level expansion.
            treeListXmsc.ExpandToLevel(1);


            if (treeListXmsc.FocusedNode == null)
            {
                return;
            }
            // The focused node is saved and reassigned around ExpandAll so the same row stays
            // focused.
            TreeListNode focusedNode = treeListXmsc.FocusedNode;
            treeListXmsc.ExpandAll();
            treeListXmsc.FocusedNode = focusedNode;
            if (document == null)
            {
                return;
            }
            // Requires an active sheet; its current item is expanded in the workspace.
            amhu.ExpandSingleProject(amhu.ActiveSheet.CurrentSelectedXmItem, false);
        }
        private void ckbZY_CheckedChanged(object sender, EventArgs e)
        {
            this.pnlZY.Enabled = this.ckbZY.Checked;
            // Toggling the trade box either way clears all four trade buttons, so a trade must be
            // chosen again.
            this.rbnChooseSZZY.Checked = (this.rbnChooseFWZY.Checked = (this.rbnChooseYLZY.Checked = (this.rbnChooseAZZY.Checked = false)));
        }
        private void ckbQT_CheckedChanged(object sender, EventArgs e)
        {
            this.pnlQT.Enabled = this.ckbQT.Checked;
        }

        /// <summary>
        /// Builds a dotted path of zero-based child indexes from below the root down to qd; the
        /// root's own position is not included. For example, child 2 of a node that is child 1 of a
        /// root gives "1.2", and a root gives "0".
        /// </summary>
        private string GetQdKey(QD2013.Model.XmItem qd)
        {
            if (qd.Parent == null)
            {
                return "0";
            }
            string text = qd.Parent.Children.IndexOf(qd).ToString();
            QD2013.Model.XmItem xmItem = qd.Parent;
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
                xmItem = xmItem.Parent;
            }
            return text;
        }
        /// <summary>
        /// Shared by the three collapse menu items, which are told apart by sender. With no focused
        /// node, every mode collapses the whole tree.
        /// </summary>
        private void tsbCollapse_Click(object sender, EventArgs e)
        {
            if (this.treeListXmsc == null)
            {
                return;
            }
            if (sender.Equals(this.tsbCollaspeToQd))
            {
                TreeListNode planFocusedNode = this.treeListXmsc.FocusedNode;
                if (planFocusedNode == null)
                {
                    this.treeListXmsc.CollapseAll();
                    return;
                }
                // A root keeps its children's subtrees fully expanded but is closed itself, so
                // reopening it shows them already open.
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
                // Collapses every sibling of the focused node, then fully re-expands the siblings
                // at level 1.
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
                    // Iterates over copies of the child lists while changing the nodes' expanded
                    // state.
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
                // Collapses the focused node together with every node below it.
                deNode.CollapseAll();
            }
        }

        /// <summary>
        /// Shared by the three expand menu items, which are told apart by sender. With no focused
        /// node, every mode expands the whole tree.
        /// </summary>
        private void tsbExpand_Click(object sender, EventArgs e)
        {
            if (this.treeListXmsc == null)
            {
                return;
            }
            if (sender.Equals(this.tsbExpandToQd))
            {
                TreeListNode planFocusedNode = this.treeListXmsc.FocusedNode;
                if (planFocusedNode == null)
                {
                    this.treeListXmsc.ExpandAll();
                    return;
                }
                // For a non-root node, the parent's children are fully expanded and the parent is
                // then closed, so the expansion shows once the parent is reopened.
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
                if (deNode2.Level > 0)
                {
                    deNode2.ExpandAll();
                    return;
                }
                // Each child's subtree is opened and the child itself closed, so the inner levels
                // are ready when the child is reopened.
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
                    deNode.ExpandAll();
                    return;                    
                }
                return;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
