/*
 * Applies a 综合单价 composition template to the workspace's bill data. Init needs WorkSpace to be set
 * first. It builds a project selector from a clone of the XmItem instance, fills tlXmItem with the
 * fees of the workspace's 综合单价 tables as a flat checkbox list, and loads the matching templates.
 * Selecting a template in lbTemplateCatalog rebuilds tlIntegratedUnitPrice from its
 * ExportDataTemplate. Apply requires at least one checked fee, takes a workspace memento and
 * exports the price tree's data source into the qdgl/bz node. The toolbar and check handlers only
 * change node check states and the 是否询价材料 attribute on each fee's XElement.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Newtonsoft.Json;
using System.Collections;
using RaldaZa.QD2013.TemplateCenter;
using System.Xml.Linq;
using DevExpress.XtraTreeList.Columns;

namespace RaldaZa.QD2013.基础单价.右键菜单窗体
{
    public partial class 批量更新综合价组成窗体 : Form
    {
        /// <summary>
        /// Templates kept by LoadZhdjTemplateList and shown in lbTemplateCatalog; the selection
        /// handler expects the list items to be TemplateInfoItem objects.
        /// </summary>
        List<TemplateInfoItem> _templateFiles;

        /// <summary>
        /// 当前的一级节点
        /// </summary>
        private IEnumerable<XElement> _currentE;

        /// <summary>
        /// Created in Init over the cloned XmItem and handed to xmSelectionControl1.
        /// </summary>
        private XmSelector _selector;

        public bool IsRefresh = false;

        /// <summary>
        /// Backing field of WorkSpace; btnApply_Click reads it directly, so both paths see the same
        /// workspace.
        /// </summary>
        private IDocumentWorkspace ansy;


        private int _lock = 0;

        private IContainer components;
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        private XmSelectionControl xmSelectionControl1;
        private ListBox lbTemplateCatalog;
        private Panel panel4;
        private Label label2;
        private Label label1;
        private Panel panel5;
        private ToolStrip toolStrip1;
        private ToolStripButton tsrCheckedAll;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tsrUnCheckedAll;
        private ToolStripSeparator toolStripSeparator2;
        private cxTreeList tlXmItem;
        private TreeListColumn treeListColumn5;
        private TreeListColumn treeListColumn6;
        private TreeListColumn treeListColumn7;
        private TreeListColumn treeListColumn9;
        private TreeListColumn treeListColumn10;
        private cxTreeList tlIntegratedUnitPrice;
        private TreeListColumn treeListColumn1;
        private TreeListColumn treeListColumn2;
        private TreeListColumn treeListColumn4;
        private TreeListColumn treeListColumn8;
        private TreeListColumn treeListColumn11;
        private TreeListColumn treeListColumn3;
        private Button btnApply;
        private Button btnClose;
        private Button button1;
        private ToolStripButton tsrExpandAll;
        private ToolStripButton tsrCollapseAll;

        public 批量更新综合价组成窗体()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the 1-based position of the node as its indicator text. The node whose
        /// HierarchyIndex + 1 equals the root-node count gets an empty string. With 3 root nodes,
        /// index 0 shows "1" and index 2 shows "".
        /// </summary>
        private string DoGetIndicatorDrawedString(TreeListNode node)
        {
            if ((node.HierarchyIndex + 1) == tlXmItem.Nodes.Count)
            {
                return "";
            }
            else
            {
                return (node.HierarchyIndex + 1).ToString();
            }
        }

        /// <summary>
        /// 基础模板管理主要用于导出综合价组成，
        /// 所以更改为使用当前正在操作的区域来导出
        /// </summary>
        public IDocumentWorkspace WorkSpace
        {
            get { return ansy; }
            set { ansy = value; }
        }
        
        /// <summary>
        /// WorkSpace must be set before this is called. Each call attaches SectionChange again, so
        /// call it once per form instance.
        /// </summary>
        public void Init()
        {
            var workSpace = WorkSpace;
            // The defaults set below are written to the object Clone returns, not to the
            // GetInstance object itself.
            var xm = XmItem.GetInstance().Clone();
            // Default attribute values for the cloned XmItem come from the project-information
            // node of the workspace.
            var xmxxNode = workSpace.GetNode("xmxx/*[ItemName='项目信息']");
            var xmxxElement = ApiUtil.SelectSingleNode<XElement>(xmxxNode);
            DianZiWinform.ZltJi.设置默认属性值.SetDefaultValue(xm, xmxxElement);
            _selector = new XmSelector();
            _selector.Init(null, xm);
            xmSelectionControl1.Init(_selector);
            xmSelectionControl1.SectionChange += xmSelectionControl1_SectionChange;

            xmSelectionControl1.EnableMenu();
            // The template list is loaded last. Selecting its first entry immediately builds the
            // price tree, which needs WorkSpace.
            InitSectionXmItem();

            LoadZhdjTemplateList();
        }

        public void InitSectionXmItem()
        { 
            // The fees the update reaches: those of the project's 综合单价 tables, each shown with its element
            // (费用代号 BL, 名称 MC), unchecked.
            tlXmItem.BeginUnboundLoad();
            // Clearing first makes a repeated call replace the fee list instead of appending to
            // it. BeginUnboundLoad and EndUnboundLoad group the appends into a single tree update.
            tlXmItem.Nodes.Clear();
            var tables = WorkSpace.Document.FyTables;
            // A document without fee tables leaves the tree empty, and btnApply_Click then stops
            // at its no-selection message.
            if (tables != null)
            {
                foreach (var table in tables.Where(t => t.IsZhdjTable()))
                {
                    foreach (FyItem fee in table.FyItems)
                    {
                        // The element gets "" for a null BL or MC, while the visible cells below
                        // receive the raw values.
                        var element = new XElement("FyItem", new XAttribute("BL", fee.BL ?? ""), new XAttribute("MC", fee.MC ?? ""),
                            new XAttribute(Resources.Strings.是否询价材料, "false"));
                        // Values follow the column order Check, BL, MC, Expr, Element. The null
                        // parent makes every fee a root node, so this tree is flat and the
                        // child-propagation code finds nothing below these nodes.
                        tlXmItem.AppendNode(new object[] { false, fee.BL, fee.MC, fee.Expr, element }, null);
                    }
                }
            }
            tlXmItem.EndUnboundLoad();
        }
        public void LoadXmItem()
        {
        }

        /// <summary>
        /// 显示模板文件
        /// </summary>
        public void LoadZhdjTemplateList()
        {
            // Only development-file templates whose file exists and whose name is one of the two
            // composition templates are offered. If none match, the list stays empty and no
            // template tree is built.
            _templateFiles = TemplateFactory.GetFactory.TemplateInfoList.
                        Where(o => o.TemplateType == TemplateType.开发文件 && o.FileExit &&
                            (o.TemplateName == "项目总造价组成(综合单价2013标准)" ||
                            o.TemplateName == "分部分项工程量清单综合单价组成(2013标准)") ).ToList();

            ApiUtil.LoadListBox(lbTemplateCatalog, _templateFiles, "TemplateName");
            // Setting SelectedIndex raises SelectedIndexChanged, and that is what loads the first
            // template.
            if (lbTemplateCatalog.Items.Count > 0)
            {
                lbTemplateCatalog.SelectedIndex = 0;
            }
        }

        private void lbTemplateCatalog_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no selection, SelectedItem is null and the current price tree is left as it is.
            var template = lbTemplateCatalog.SelectedItem as TemplateInfoItem;
            if (template != null)
            {
                LoadZhdjTemplate(template);
            }
        }

        /// <summary>
        /// 显示模板
        /// </summary>
        /// <param name="template"></param>
        public void LoadZhdjTemplate(TemplateInfoItem template)
        {
            // Rebuilds the price tree from the template's ExportDataTemplate. Each call also
            // attaches DoGetNodeValue once more.
            RaldaZa.QD2013.Helper.UdfHelper.CreateFillNodes(tlIntegratedUnitPrice, null, template.ExportDataTemplate,
                WorkSpace, true);
            tlIntegratedUnitPrice.GetNodeValue += DoGetNodeValue;
            tlIntegratedUnitPrice.ExpandAll();
        }



        private void DoGetNodeValue(object sender, GetNodeValueEventArgs e)
        {
        }

        private void DoGetXmNodeValue(object sender, GetNodeValueEventArgs e)
        {
        }

        private void xmSelectionControl1_SectionChange(object sender, EventArgs e)
        {
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Checking a node pushes its state down to every descendant. Ancestors are not recomputed
        /// here.
        /// </summary>
        private void tlXmItem_AfterCheckNode(object sender, NodeEventArgs e)
        {
            CheckChildNodeByParentNode(e.Node);

            // Puts the tree in the same animation mode that the check-all and uncheck-all handlers
            // restore after their bulk changes.
            tlXmItem.OptionsView.AnimationType = DevExpress.XtraTreeList.TreeListAnimationType.AnimateAllContent;
        }
        /// <summary>
        /// Recursive, so the whole subtree takes the parent's Checked value, not only direct
        /// children.
        /// </summary>
        private void CheckChildNodeByParentNode(TreeListNode nodes)
        {
            int intStates = (nodes.Checked == true ? 1 : 0);
            foreach (TreeListNode child in nodes.Nodes)
            {
                // Descendants only ever get Checked or Unchecked. Unlike the toolbar handlers,
                // this does not touch the 是否询价材料 attribute on their elements.
                child.CheckState = intStates == 1 ? CheckState.Checked : CheckState.Unchecked;
                CheckChildNodeByParentNode(child);
            }
        }

        /// <summary>
        /// Only a leaf's own parent is recomputed. Higher ancestors are still visited, but they
        /// have children, so they are left unchanged. With 3 siblings: 0 checked gives Unchecked, 2
        /// gives Indeterminate, and 3 gives Checked.
        /// </summary>
        private void CheckParentNodeByChildNode(TreeListNode node)
        {
            if (node == null || node.ParentNode == null) return;
            var parent = node.ParentNode;
            if (node.Nodes.Count == 0)
            {
                int intCheckedCount = 0;
                foreach (TreeListNode brother in parent.Nodes)
                {
                    if (brother.Checked)
                    {
                        intCheckedCount++;
                    }
                }
                parent.CheckState = ((intCheckedCount < parent.Nodes.Count) &&
                    (intCheckedCount > 0)) ? CheckState.Indeterminate :
                    (intCheckedCount == 0 ? CheckState.Unchecked : CheckState.Checked);


            }

            CheckParentNodeByChildNode(parent);
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            var workspace = ansy;
            var root = workspace.GetNode("qdgl/bz");

            int checkedCount = 0;
            // GetNodeList covers nodes at every depth, so one checked child is enough to continue.
            foreach (TreeListNode n in tlXmItem.GetNodeList())
            {
                if(n.Checked == true)
                {
                    checkedCount = checkedCount + 1;
                }
            }
            
            // The checked count only decides whether to continue; the export call below is given
            // the price tree's data source, not the checked fees.
            if (checkedCount == 0)
            {
                MessageBox.Show("请勾选需要批量更新的费用！");
                return;
            }
            
            //增加撤销功能
            var mementos = new List<IMemento>();


            {
                // The snapshot is taken before the export, so it holds the state before the
                // update.
                mementos.Add(workspace.GenerateMemento());

                // Writes the composition held in the template tree's data source into the bill
                // root qdgl/bz.
                RaldaZa.QD2013.Helper.UdfHelper.ExportXszjCostFile(root, tlIntegratedUnitPrice.MyDataSource, workspace);

                MessageBox.Show("更新综合单价组成成功！");
            }
        }
        private void tsrCheckedAll_Click(object sender, EventArgs e)
        {
            try
            {
                // Animation is off while nodes change in bulk and is restored after EndInit.
                tlXmItem.OptionsView.AnimationType = DevExpress.XtraTreeList.TreeListAnimationType.Default;
                tlXmItem.BeginInit();
                // Only root nodes and their direct children are touched. Deeper levels keep their
                // state.
                foreach (TreeListNode root in tlXmItem.Nodes)
                {
                    // Element holds the XElement created in InitSectionXmItem, so this attribute
                    // change edits that object in place and stays with the node.
                    XElement rootElement = (root).GetValue("Element") as XElement;
                    // true.ToString() gives "True", and ToLower stores "true" on the element.
                    rootElement.SetAttributeValue(Resources.Strings.是否询价材料,
                        true.ToString().ToLower());
                    // The node state and the element attribute are set together, so the checkbox
                    // and the stored 是否询价材料 value agree.
                    root.CheckState = CheckState.Checked;
                    if (root.Nodes != null && root.Nodes.Count > 0)
                    {
                        foreach (TreeListNode child in root.Nodes)
                        {
                            XElement childElement = (child).GetValue("Element") as XElement;
                            childElement.SetAttributeValue(Resources.Strings.是否询价材料,
                                true.ToString().ToLower());
                            child.CheckState = CheckState.Checked;
                        }
                    }
                }

                // EndInit closes the BeginInit above before the animation mode is switched back.
                tlXmItem.EndInit();
                tlXmItem.OptionsView.AnimationType =
                    DevExpress.XtraTreeList.TreeListAnimationType.AnimateAllContent;
            }
            catch (Exception ex)
            {

            }
        }


        /// <summary>
        /// Mirror of check-all: the same two levels are written, and "false" is stored on each
        /// element.
        /// </summary>
        private void tsrUnCheckedAll_Click(object sender, EventArgs e)
        {
            tlXmItem.OptionsView.AnimationType = DevExpress.XtraTreeList.TreeListAnimationType.Default;
            tlXmItem.BeginInit();
            foreach (TreeListNode root in tlXmItem.Nodes)
            {
                XElement rootElement = (root).GetValue("Element") as XElement;
                rootElement.SetAttributeValue(Resources.Strings.是否询价材料, false.ToString().ToLower());
                root.CheckState = CheckState.Unchecked;
                if (root.Nodes != null && root.Nodes.Count > 0)
                {
                    foreach (TreeListNode child in root.Nodes)
                    {
                        XElement childElement = (child).GetValue("Element") as XElement;
                        childElement.SetAttributeValue(Resources.Strings.是否询价材料,
                            false.ToString().ToLower());
                        child.CheckState = CheckState.Unchecked;
                    }
                }
            }

            tlXmItem.EndInit();
            tlXmItem.OptionsView.AnimationType = DevExpress.XtraTreeList.TreeListAnimationType.AnimateAllContent;
        }

        private void tsrExpandAll_Click(object sender, EventArgs e)
        {
            // Nodes added by InitSectionXmItem have no children, so for them expanding and
            // collapsing change nothing.
            tlXmItem.ExpandAll();
        }

        private void tsrCollapseAll_Click(object sender, EventArgs e)
        {
            tlXmItem.CollapseAll();
        }

        private void IsZyxm_CheckedChanged(object sender, EventArgs e)
        {
            LoadXmItem();
        }

        private void button1_Click(object sender, EventArgs e)
        {
        }
       
        /// <summary>
        /// A double-click on the Check column pushes the focused node's state to its descendants.
        /// </summary>
        private void tlXmItem_DoubleClick(object sender, EventArgs e)
        {
            TreeList tl = sender as TreeList;
            // Cursor.Position is in screen coordinates, so it is converted to the tree's client
            // coordinates before hit testing.
            TreeListHitInfo hi = tl.CalcHitInfo(tl.PointToClient(Cursor.Position));
            // Check is the FieldName of treeListColumn5, which the designer hides; the node
            // checkboxes come from ShowCheckBoxes instead.
            if (hi.Column != null && hi.Column.FieldName == "Check")
            {
                // Acts on the focused node rather than on hi.Node, the node under the cursor.
                CheckChildNodeByParentNode(((TreeList)sender).FocusedNode);
                
                tlXmItem.OptionsView.AnimationType = DevExpress.XtraTreeList.TreeListAnimationType.AnimateAllContent;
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

        /// <summary>
        /// Docking runs in reverse add order. panel4 first takes the bottom 40 of the 860x560
        /// client. panel1 and panel2 then take 220 and 330 on the left, and panel3 fills the
        /// remaining 310x520.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.panel3 = new Panel();
            this.panel4 = new Panel();
            this.panel5 = new Panel();
            this.xmSelectionControl1 = new XmSelectionControl();
            this.lbTemplateCatalog = new ListBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.toolStrip1 = new ToolStrip();
            this.tsrCheckedAll = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.tsrUnCheckedAll = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.tsrExpandAll = new ToolStripButton();
            this.tsrCollapseAll = new ToolStripButton();
            this.tlXmItem = new cxTreeList();
            this.treeListColumn5 = new TreeListColumn();
            this.treeListColumn6 = new TreeListColumn();
            this.treeListColumn7 = new TreeListColumn();
            this.treeListColumn9 = new TreeListColumn();
            this.treeListColumn10 = new TreeListColumn();
            this.tlIntegratedUnitPrice = new cxTreeList();
            this.treeListColumn1 = new TreeListColumn();
            this.treeListColumn2 = new TreeListColumn();
            this.treeListColumn4 = new TreeListColumn();
            this.treeListColumn8 = new TreeListColumn();
            this.treeListColumn11 = new TreeListColumn();
            this.treeListColumn3 = new TreeListColumn();
            this.btnApply = new Button();
            this.btnClose = new Button();
            this.button1 = new Button();
            ((ISupportInitialize)(this.tlXmItem)).BeginInit();
            ((ISupportInitialize)(this.tlIntegratedUnitPrice)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1: 范围与模板目录
            // 
            this.panel1.Controls.Add(this.lbTemplateCatalog);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.xmSelectionControl1);
            this.panel1.Dock = DockStyle.Left;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(220, 520);
            this.xmSelectionControl1.Dock = DockStyle.Top;
            this.xmSelectionControl1.Name = "xmSelectionControl1";
            this.xmSelectionControl1.Size = new System.Drawing.Size(220, 28);
            this.label1.Dock = DockStyle.Top;
            this.label1.Name = "label1";
            this.label1.Text = "综合单价组成模板";
            this.label1.Size = new System.Drawing.Size(220, 22);
            this.lbTemplateCatalog.Dock = DockStyle.Fill;
            this.lbTemplateCatalog.Name = "lbTemplateCatalog";
            this.lbTemplateCatalog.SelectedIndexChanged += new EventHandler(this.lbTemplateCatalog_SelectedIndexChanged);
            // 
            // panel2: 需要更新的费用
            // 
            this.panel2.Controls.Add(this.tlXmItem);
            this.panel2.Controls.Add(this.toolStrip1);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Dock = DockStyle.Left;
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(330, 520);
            this.label2.Dock = DockStyle.Top;
            this.label2.Name = "label2";
            this.label2.Text = "需要更新的费用";
            this.label2.Size = new System.Drawing.Size(330, 22);
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.tsrCheckedAll, this.toolStripSeparator1, this.tsrUnCheckedAll,
                this.toolStripSeparator2, this.tsrExpandAll, this.tsrCollapseAll });
            this.toolStrip1.Name = "toolStrip1";
            this.tsrCheckedAll.Name = "tsrCheckedAll";
            this.tsrCheckedAll.Text = "全选";
            this.tsrCheckedAll.Click += new EventHandler(this.tsrCheckedAll_Click);
            this.tsrUnCheckedAll.Name = "tsrUnCheckedAll";
            this.tsrUnCheckedAll.Text = "全不选";
            this.tsrUnCheckedAll.Click += new EventHandler(this.tsrUnCheckedAll_Click);
            this.tsrExpandAll.Name = "tsrExpandAll";
            this.tsrExpandAll.Text = "全部展开";
            this.tsrExpandAll.Click += new EventHandler(this.tsrExpandAll_Click);
            this.tsrCollapseAll.Name = "tsrCollapseAll";
            this.tsrCollapseAll.Text = "全部折叠";
            this.tsrCollapseAll.Click += new EventHandler(this.tsrCollapseAll_Click);
            this.treeListColumn5.Caption = "选择";
            this.treeListColumn5.FieldName = "Check";
            this.treeListColumn5.Name = "treeListColumn5";
            this.treeListColumn5.Visible = false;
            this.treeListColumn6.Caption = "费用代号";
            this.treeListColumn6.FieldName = "BL";
            this.treeListColumn6.Name = "treeListColumn6";
            this.treeListColumn6.Visible = true;
            this.treeListColumn6.VisibleIndex = 0;
            this.treeListColumn7.Caption = "名称";
            this.treeListColumn7.FieldName = "MC";
            this.treeListColumn7.Name = "treeListColumn7";
            this.treeListColumn7.Visible = true;
            this.treeListColumn7.VisibleIndex = 1;
            this.treeListColumn9.Caption = "计算式";
            this.treeListColumn9.FieldName = "Expr";
            this.treeListColumn9.Name = "treeListColumn9";
            this.treeListColumn9.Visible = true;
            this.treeListColumn9.VisibleIndex = 2;
            this.treeListColumn10.FieldName = "Element";
            this.treeListColumn10.Name = "treeListColumn10";
            this.treeListColumn10.Visible = false;
            this.tlXmItem.Columns.AddRange(new TreeListColumn[] { this.treeListColumn5, this.treeListColumn6, this.treeListColumn7,
                this.treeListColumn9, this.treeListColumn10 });
            this.tlXmItem.Dock = DockStyle.Fill;
            this.tlXmItem.Name = "tlXmItem";
            this.tlXmItem.OptionsView.ShowCheckBoxes = true;
            this.tlXmItem.OptionsBehavior.Editable = false;
            this.tlXmItem.AfterCheckNode += new NodeEventHandler(this.tlXmItem_AfterCheckNode);
            this.tlXmItem.DoubleClick += new EventHandler(this.tlXmItem_DoubleClick);
            // 
            // panel3: 模板的综合单价组成
            // 
            this.panel3.Controls.Add(this.tlIntegratedUnitPrice);
            this.panel3.Dock = DockStyle.Fill;
            this.panel3.Name = "panel3";
            this.treeListColumn1.Caption = "费用代号";
            this.treeListColumn1.FieldName = "BL";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 0;
            this.treeListColumn2.Caption = "名称";
            this.treeListColumn2.FieldName = "MC";
            this.treeListColumn2.Name = "treeListColumn2";
            this.treeListColumn2.Visible = true;
            this.treeListColumn2.VisibleIndex = 1;
            this.treeListColumn4.Caption = "计算式";
            this.treeListColumn4.FieldName = "Expr";
            this.treeListColumn4.Name = "treeListColumn4";
            this.treeListColumn4.Visible = true;
            this.treeListColumn4.VisibleIndex = 2;
            this.treeListColumn8.Caption = "费率";
            this.treeListColumn8.FieldName = "FL";
            this.treeListColumn8.Name = "treeListColumn8";
            this.treeListColumn8.Visible = true;
            this.treeListColumn8.VisibleIndex = 3;
            this.treeListColumn11.Caption = "备注";
            this.treeListColumn11.FieldName = "BZ";
            this.treeListColumn11.Name = "treeListColumn11";
            this.treeListColumn11.Visible = true;
            this.treeListColumn11.VisibleIndex = 4;
            this.treeListColumn3.FieldName = "Element";
            this.treeListColumn3.Name = "treeListColumn3";
            this.treeListColumn3.Visible = false;
            this.tlIntegratedUnitPrice.Columns.AddRange(new TreeListColumn[] { this.treeListColumn1, this.treeListColumn2,
                this.treeListColumn4, this.treeListColumn8, this.treeListColumn11, this.treeListColumn3 });
            this.tlIntegratedUnitPrice.Dock = DockStyle.Fill;
            this.tlIntegratedUnitPrice.Name = "tlIntegratedUnitPrice";
            this.tlIntegratedUnitPrice.OptionsBehavior.Editable = false;
            // 
            // panel4/panel5: 按钮
            // 
            this.panel4.Controls.Add(this.panel5);
            this.panel4.Dock = DockStyle.Bottom;
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(860, 40);
            this.panel5.Controls.Add(this.button1);
            this.panel5.Controls.Add(this.btnApply);
            this.panel5.Controls.Add(this.btnClose);
            this.panel5.Dock = DockStyle.Right;
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(280, 40);
            this.button1.Location = new System.Drawing.Point(6, 8);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(80, 25);
            this.button1.Text = "刷新";
            this.button1.Click += new EventHandler(this.button1_Click);
            this.btnApply.Location = new System.Drawing.Point(98, 8);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(80, 25);
            this.btnApply.Text = "应用";
            this.btnApply.Click += new EventHandler(this.btnApply_Click);
            this.btnClose.Location = new System.Drawing.Point(190, 8);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(80, 25);
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // 批量更新综合价组成窗体
            // 
            this.ClientSize = new System.Drawing.Size(860, 560);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel4);
            this.Name = "批量更新综合价组成窗体";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "批量更新综合价组成";
            ((ISupportInitialize)(this.tlXmItem)).EndInit();
            ((ISupportInitialize)(this.tlIntegratedUnitPrice)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
