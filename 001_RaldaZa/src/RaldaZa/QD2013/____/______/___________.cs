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
        List<TemplateInfoItem> _templateFiles;

        /// <summary>
        /// 当前的一级节点
        /// </summary>
        private IEnumerable<XElement> _currentE;

        private XmSelector _selector;

        public bool IsRefresh = false;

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
                    XElement rootElement = (root).GetValue("Element") as XElement;
                    // true.ToString() gives "True", and ToLower stores "true" on the element.
                    rootElement.SetAttributeValue(Resources.Strings.是否询价材料,
                        true.ToString().ToLower());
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
            TreeListHitInfo hi = tl.CalcHitInfo(tl.PointToClient(Cursor.Position));
            if (hi.Column != null && hi.Column.FieldName == "Check")
            {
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
    }
}
