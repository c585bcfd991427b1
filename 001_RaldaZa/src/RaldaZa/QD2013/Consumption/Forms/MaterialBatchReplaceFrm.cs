/*
 * A dialog for deleting or replacing material consumption lines (HLItem) in bulk across the active
 * project. Init rebuilds the tree: each Fxgc holds its XmItems, each XmItem holds its de items,
 * each de item holds quota rows, and the HLItem lines sit under those rows. Ticking a row cascades
 * down to its children and up to its ancestors. 选择材料 stores the replacement in SelectedMaterial,
 * and btnReplace later reads it, so a material must be picked first or replacing stops with a
 * message. Both 按条件删除 and 按条件替换 fill selectNodes from GetAllHL and close with OK, and the caller
 * then reads selectNodes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using System.Data.SqlClient;
using System.Data;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.Consumption.Forms
{
    public partial class MaterialBatchReplaceFrm : Form
    {
        #region 属性
        private HLItem _hl;
        /// <summary>
        /// Line passed to the material search as the old material when no HLItem row has the focus.
        /// </summary>
        public HLItem Hl
        {
            get { return _hl; }
            set { _hl = value; }
        }

        private string _curClkName;
        /// <summary>
        /// Set to "ZGC" when the first tab is selected; other tabs leave it unchanged.
        /// </summary>
        private string curClkName
        {
            get { return _curClkName; }
            set { _curClkName = value; }
        }

        private string _operateMethod;
        /// <summary>
        /// Handed on to MaterialAllSearchFrm when a material is picked.
        /// </summary>
        public string OperateMethod
        {
            get { return _operateMethod; }
            set { _operateMethod = value; }
        }

        private IDocumentWorkspace _documentWorkspace;
        /// <summary>
        /// Set from MainFormDW.ActiveXmDW both in the constructor and again at the start of each
        /// Init.
        /// </summary>
        public IDocumentWorkspace DocumentWorkspace
        {
            get { return _documentWorkspace; }
            set { _documentWorkspace = value; }
        }

        /// <summary>
        /// Snapshot of the condition check boxes, taken by GetSelectdCondition when replacing.
        /// </summary>
        private SelectedCondition _selectedCondition;

        private IMaterialData _selectedMaterial;
        /// <summary>
        /// Replacement material: an HLItem built by btnSelectMaterial_Click, read by
        /// btnReplace_Click and DoHLItems.
        /// </summary>
        public IMaterialData SelectedMaterial
        {
            get { return _selectedMaterial; }
            set { _selectedMaterial = value; }
        }

        private HLItem _selectedHl;
        /// <summary>
        /// Line on the focused node; assigning a non-null line clears the old-material label.
        /// </summary>
        private HLItem SelectedHl
        {
            get { return _selectedHl; }
            set
            {
                _selectedHl = value;
                if (_selectedHl != null)
                {
                    this.lblOldMaterial.Text = "";
                }
            }
        }
        private float beginColumnX;

        /// <summary>
        /// Filled from tlMaterial.GetAllHL by the delete and replace buttons, and read by the
        /// caller after the dialog returns OK.
        /// </summary>
        public List<TreeListNode> selectNodes;

        private bool useKzj;
        #endregion

        #region 控件
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblOldMaterial;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox chkCLDW;
        private System.Windows.Forms.CheckBox chkCLMC;
        private System.Windows.Forms.CheckBox chkCLBH;
        private System.Windows.Forms.CheckBox chkDEDJ;
        private System.Windows.Forms.CheckBox chkDEDW;
        private System.Windows.Forms.CheckBox chkDEMC;
        private System.Windows.Forms.CheckBox chkDEBH;
        private System.Windows.Forms.TabControl tabMaterial;
        private System.Windows.Forms.TabPage tpZGC;
        private System.Windows.Forms.RadioButton rdoList;
        private System.Windows.Forms.TabPage tpDXGC;
        private System.Windows.Forms.TabPage tpDWGC;
        private System.Windows.Forms.TabPage tpFXGC;
        private System.Windows.Forms.Label lblMaterial;
        private System.Windows.Forms.Button btnSelectMaterial;
        private System.Windows.Forms.RadioButton rdoTree;
        private System.Windows.Forms.Panel pnlProject;
        private System.Windows.Forms.Panel panel4;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn5;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn6;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn7;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn8;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn9;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn10;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkSelect;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsrCheckedAll;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsrUnCheckedAll;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnReplace;
        private System.Windows.Forms.Button btnDelete;
        private RaldaZa.UIControl.cxSplitter splitter1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn11;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn12;
        public RaldaZa.UIControl.cxTreeList tlMaterial;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn13;
        private System.Windows.Forms.CheckBox chkZXLB;
        private System.Windows.Forms.CheckBox chkFilter;
        #endregion

        /// <summary>
        /// The title, the ZXLB default and the workspace are set after InitializeComponent, because
        /// the controls exist only from that point on. The tree stays empty until Init is called.
        /// </summary>
        public MaterialBatchReplaceFrm()
        {
            InitializeComponent();
            this.lblTitle.Text = "请预览或指定范围后点击【按条件删除】【按条件替换】按钮进行删除合并分析前操作";
            this.chkZXLB.Checked = true;
            this.DocumentWorkspace = MainFormDW.ActiveXmDW;
            btnDelete.Visible = true;

            tlMaterial.FocusedNodeChanged += tlMaterial_FocusedNodeChanged;

            tlMaterial.DoSetNodeValue += DoSetNodeValue;
        }

        private void DoSetNodeValue(object sender, SetNodeValueEventArgs e)
        {

        }

        /// <summary>
        /// Writes the new check state into the focused node's chkSelect column. For
        /// ValuationElement rows it then pushes the state down to the children and recomputes every
        /// ancestor.
        /// </summary>
        private void chkSelect_CheckedChanged(object sender, EventArgs e)
        {
            DevExpress.XtraEditors.CheckEdit checkEdit = sender as DevExpress.XtraEditors.CheckEdit;
            if (checkEdit == null)
            {
                return;
            }
            checkEdit.EditValue = checkEdit.Checked;
            TreeListNode node = this.tlMaterial.FocusedNode;
            // The value is written by the repository item's Name, and the cascade helpers read it
            // back the same way.
            node.SetNodeValue(this.chkSelect.Name, checkEdit.Checked);
            if (this.tlMaterial.FocusedNode.Tag is ValuationElement)
            {
                CheckChildNodeByParentNode(node);
                CheckParentNodeByChildNode(node);
            }
        }

        /// <summary>
        /// Copies the parent's check state to each child that takes part in checking, and then
        /// recurses into that child's own children. A missing or false parent value counts as
        /// unchecked. Children with no Tag are neither set nor descended into.
        /// </summary>
        private void CheckChildNodeByParentNode(TreeListNode nodes)
        {
            foreach (TreeListNode childnode in nodes.Nodes)
            {
                if (IsCheckEnabled(childnode))
                {
                    childnode.SetNodeValue(this.chkSelect.Name, nodes.GetValue(this.chkSelect) == null || !(bool)nodes.GetValue(this.chkSelect) ? false : true);
                    //设置字节点的子结点也是如此
                    if (childnode.FirstNode != null)
                        CheckChildNodeByParentNode(childnode);
                }
            }
        }

        /// <summary>
        /// 根据子节点的选中状态设置父节点的选中状态
        /// </summary>
        /// <param name="node"></param>
        private void CheckParentNodeByChildNode(TreeListNode node)
        {
            TreeListNode parentNode = node.ParentNode;
            if (parentNode != null)
            {
                bool allChildIsSelected = true;
                foreach (TreeListNode childNode in parentNode.Nodes)
                {
                    if (!IsCheckEnabled(childNode))
                    {
                        continue;
                    }

                    // A null cell counts as unchecked.
                    bool nodeValue = childNode.GetValue(this.chkSelect) == null ? false : (bool)childNode.GetValue(this.chkSelect);
                    if (!nodeValue)
                    {
                        allChildIsSelected = false;
                        break;
                    }
                }

                // Siblings with no Tag are ignored, so a parent whose children all lack a Tag
                // comes out checked. For example, with checked A and unchecked B the parent is
                // cleared; with A and B both checked it is set.
                if (allChildIsSelected)
                {
                    parentNode.SetNodeValue(this.chkSelect.Name, true);
                }
                else
                {
                    parentNode.SetNodeValue(this.chkSelect.Name, false);
                }

                // Recursion walks every ancestor up to the root, and each level is recomputed from
                // its own children.
                if (parentNode.ParentNode != null)
                    CheckParentNodeByChildNode(parentNode);
            }

        }


        private void DoGetNodeValue(object sender, GetNodeValueEventArgs e)
        {
            // isUsed is true only when the cell holds a boxed true; a null cell gives false.
            e.isUsed = (tlMaterial.GetValue(e.Column, e.Node) != null && (bool)tlMaterial.GetValue(e.Column, e.Node));
            // A null value is passed on as DBNull.Value.
            e.Value = e.Value == null ? DBNull.Value : (object)e.Value;
        }

        /// <summary>
        /// Clears and rebuilds the whole tree from the active workspace's document. It returns at
        /// once when no workspace is active.
        /// </summary>
        public void Init()
        {
            DocumentWorkspace = MainFormDW.ActiveXmDW;
            if (DocumentWorkspace == null)
            {
                return;
            }

            tlMaterial.ClearNodes();

            TreeListNode fxgcNode = null;
            TreeListNode qdNode = null;
            TreeListNode qdxNode = null;
            TreeListNode deNode = null;
            TreeListNode dexNode = null;
            TreeListNode xhlNode = null;
            Document qdDocument = DocumentWorkspace.Document as Document;
            // Caption for the qdlj column: 定额项 for a Document workspace, 消耗量项 otherwise.
            string mainLb = DocumentWorkspace.Document is Document ? "定额项" : "消耗量项";

            string qdlj = "定额路径";

            IDbDao dao = CommonMethod.CreateDbDao(MainFormDW.ActiveXmDW.Document as Document);
            // All de items are loaded once and then matched by DeItemId inside the loop.
            List<DeItem> deItemList = dao.GetAllDeItems();

            // Adds a line under the current quota row and keeps the new node in xhlNode. It
            // returns false and adds nothing when the line is null or no quota row has been built
            // yet.
            Func<HLItem, bool> tryAddHlAction = delegate(HLItem hlItem)
            {
                if (hlItem == null || dexNode == null)
                {
                    return false;
                }
                xhlNode = TreeListNodeHelper.Add(tlMaterial, hlItem, dexNode);
                return true;
            };

            foreach (var fxgc in qdDocument.Fxgcs)
            {
                fxgcNode = TreeListNodeHelper.Add(tlMaterial, fxgc, null);
                // Path for the Fxgc branch, taken from GetQDLJ only for a Document workspace,
                // otherwise empty.
                qdlj = DocumentWorkspace.Document is Document ? GetQDLJ(fxgc) : "";
                if (tlMaterial != null && tlMaterial.Columns["qdlj"] != null)
                {
                    tlMaterial.Columns["qdlj"].Visible = true;
                    tlMaterial.Columns["qdlj"].Caption = mainLb;
                }

                foreach (XmItem qd in fxgc.XmItems)
                {
                    qdNode = TreeListNodeHelper.Add(tlMaterial, qd, fxgcNode);
                    foreach (var qdItem in qd.DeItems)
                    {
                        // AttachedQuertLj gets qdlj before it is recomputed below. The first item
                        // of a branch therefore gets the branch's path, and each later item gets
                        // the path computed for the item before it.
                        qdItem.AttachedQuertLj = qdlj;


                        qdlj = DocumentWorkspace.Document is Document ? GetQDLJ((Fxgc)qdItem.Parent) : "";
                        if (tlMaterial != null && tlMaterial.Columns["qdlj"] != null)
                        {
                            tlMaterial.Columns["qdlj"].Visible = true;
                            tlMaterial.Columns["qdlj"].Caption = mainLb;
                        }

                        qdxNode = TreeListNodeHelper.Add(tlMaterial, qdItem, qdNode);

                        // Items with no matching de item get a tree row but no quota rows or
                        // lines; when several match, only the first is used.
                        List<DeItem> deItems = deItemList.Where(x => x.DeItemId == qdItem.DeItemId).ToList();
                        if (deItems == null || deItems.Count == 0)
                            continue;
                        var deItem = deItems[0];
                        // deNode outlives the loop iteration and is compared only with the last
                        // one built. Items A, A, B in that order give one deNode for both A items
                        // (under the first A's row) and a new one for B; A, B, A builds three.
                        if (deNode == null || (deNode.GetValue("DeItemId") == null) || (deNode.GetValue("DeItemId").ToString() != deItem.DeItemId))
                        {
                            deNode = TreeListNodeHelper.Add(tlMaterial, deItem, qdxNode);
                        }

                        dexNode = TreeListNodeHelper.Add(tlMaterial, deItem, deNode);
                        // The quota row starts with the same check state as its item row; a null
                        // cell counts as unchecked.
                        dexNode.SetNodeValue(this.chkSelect.Name, qdxNode.GetValue(this.chkSelect) == null ? false : (bool)qdxNode.GetValue(this.chkSelect));

                        Action<XmItem> funcXmAction = delegate(XmItem xm)
                        {
                            var hlItemList1 = qdItem.HLItems;

                            foreach (HLItem hl in hlItemList1)
                            {
                                if (hl.ParentXmItemId == xm.ItemID)
                                    tryAddHlAction(hl);

                            }
                        };
                        XmItem curDe = deItem;
                        // A CsItem fetches its lines on demand when it has none, and only its
                        // first line is added; other de items add every line they hold.
                        if (curDe is CsItem)
                        {
                            if (curDe.HLItems == null || curDe.HLItems.Count == 0)
                            {
                                curDe.HLItems = HLD2013CommonMethod.GetHlItems(curDe);
                            }

                            tryAddHlAction(curDe.HLItems.FirstOrDefault());
                        }
                        else
                            curDe.HLItems.ForEach(p => tryAddHlAction(p));
                        // Clearing the Tag stops this row from taking part in checking (see
                        // IsCheckEnabled). It also makes it skip the cascade.
                        dexNode.Tag = null;
                    }


                }
            }

            tlMaterial.ExpandAll();
        }

        /// <summary>
        /// Builds the path text for an Fxgc from the tree nodes matched to its GcCatalog; it
        /// returns "" when there is no catalog.
        /// </summary>
        private string GetQDLJ(Fxgc fxgc)
        {
            if (fxgc.GetCatalog<GcCatalog>() == null)
            {
                return "";
            }

            string flqdlj = "";
            GcCatalog fxgcGcCatalog = fxgc.GetCatalog<GcCatalog>();
            //获取子目录对应的原始定额列表
            List<TreeListNode> treeListNodes = CatalogCommonMethod.GetMainNodesByCatalog(tlMaterial, MainFormDW.ActiveFbfxTree, fxgcGcCatalog);
            foreach (TreeListNode treeListNode in treeListNodes)
            {
                XmItem xm = TreeListNodeHelper.GetXmItem(treeListNode);

                // With a comma list, or a catalog with IsCsFlml set, each matching node appends
                // "," and its parent's QDLJ, so the result starts with a comma. For example,
                // matches under parents P1 and P2 give ",P1,P2".
                if (fxgcGcCatalog.MainDmlbNames.Contains(",") || fxgcGcCatalog.IsCsFlml)
                {
                    string[] names = fxgcGcCatalog.MainDmlbNames.Split(new char[] { ',' });
                    if (names.Contains(xm.Ration.ToString()))
                    {
                        flqdlj = flqdlj + "," + TreeListNodeHelper.GetXmItem(treeListNode.ParentNode).GetFieldValue(XmItem.FieldName.QDLJ);
                    }
                }
                else
                {
                    // With a single name, each match overwrites the result, so the last matching
                    // node wins.
                    if (xm.Ration.ToString() == fxgcGcCatalog.MainDmlbNames)
                    {
                        flqdlj = TreeListNodeHelper.GetXmItem(treeListNode.ParentNode).GetFieldValue(XmItem.FieldName.QDLJ);
                    }
                }
            }
            return flqdlj;
        }

        private void GetSelectdCondition()
        {
            _selectedCondition = new SelectedCondition();
            _selectedCondition.IsDEBH = this.chkDEBH.Checked;
            _selectedCondition.IsDEMC = this.chkDEMC.Checked;
            _selectedCondition.IsDEDW = this.chkDEDW.Checked;
            _selectedCondition.IsDEDJ = this.chkDEDJ.Checked;
            _selectedCondition.IsCLBH = this.chkCLBH.Checked;
            _selectedCondition.IsCLMC = this.chkCLMC.Checked;
            _selectedCondition.IsCLDW = this.chkCLDW.Checked;
            _selectedCondition.IsZXLB = this.chkZXLB.Checked;
        }

        /// <summary>
        /// Shows numeric GCL cells to two decimals; for example, 3.14159 is drawn as "3.14". Other
        /// types are drawn unchanged.
        /// </summary>
        private void tlMaterial_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            if (e.Column.FieldName == "GCL")
            {
                if (e.CellValue is double)
                {
                    e.CellText = ((double)e.CellValue).ToString("F2");
                }
            }
        }

        void tlMaterial_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            // Any node whose Tag is not an HLItem sets SelectedHl to null.
            SelectedHl = e.Node == null ? null : e.Node.Tag as HLItem;
        }

        private void rdoList_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void tabMaterial_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (tabMaterial.SelectedIndex)
            {
                case 0: curClkName = "ZGC"; break;


                default:
                    break;
            }


        }

        /// <summary>
        /// Clears every check mark and then rebuilds the tree through Init.
        /// </summary>
        private void tsrUnCheckedAll_Click(object sender, EventArgs e)
        {
            tlMaterial.UnCheckedAll(tlMaterial.Nodes);
            this.Init();
        }

        /// <summary>
        /// Checks every node and then rebuilds the tree through Init.
        /// </summary>
        private void tsrCheckedAll_Click(object sender, EventArgs e)
        {
            this.tlMaterial.CheckedAll(null);
            this.Init();

        }

        /// <summary>
        /// Does no deleting itself: it hands the nodes from GetAllHL to the caller through
        /// selectNodes and closes with OK.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {

            selectNodes = this.tlMaterial.GetAllHL();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Appends, depth first with parents before children, every node that takes part in
        /// checking. selectNodes must already hold a list.
        /// </summary>
        private void GetCheckXHLNodes(TreeListNodes nodes)
        {
            foreach (TreeListNode node in nodes)
            {
                if (IsCheckEnabled(node))
                    selectNodes.Add(node);
                if (node.FirstNode != null)
                    GetCheckXHLNodes(node.Nodes);
            }
        }

        /// <summary>
        /// 选择材料: the whole-library material search (MaterialAllSearchFrm) on the line chosen; the first material it
        /// lists when closed by 确定 becomes the material the lines are replaced by (as a line) and is named beside the
        /// button. Cancel, or a search listing nothing, leaves the choice.
        /// </summary>
        private void btnSelectMaterial_Click(object sender, EventArgs e)
        {
            // The focused line is preferred and Hl is the fallback; with neither, the search gets
            // an empty XXJMaterial.
            HLItem old = this.SelectedHl ?? this.Hl;
            using (var form = new MaterialAllSearchFrm { DocumentWorkspace = this.DocumentWorkspace, OperateMethod = this.OperateMethod })
            {
                form.OldMaterial = old == null ? new RaldaZa.QD2013.QDCommon.XXJMaterial() : new RaldaZa.QD2013.QDCommon.XXJMaterial { BH = old.BH, MC = old.MC, GG = old.GG, DW = old.DW, LB = old.LB, DJ = old.DJ, dylb = old.LB };
                // Forms that were enabled before the modal search are listed here so they can be
                // re-enabled afterwards.
                var enabled = Application.OpenForms.Cast<Form>().Where(f => f.Enabled).ToList();
                form.ShowDialog(this);
                // The search ends by hiding itself (确定/取消); under Mono that leaves the windows its modal run
                // disabled so.
                enabled.ForEach(f => f.Enabled = true);
                IMaterialData picked = form.List.FirstOrDefault();
                if (picked == null)
                    return;
                // Only BH, MC, GG, DW, LB and DJ are copied into a new HLItem, so later edits
                // never touch the search's own item.
                this.SelectedMaterial = new HLItem { BH = picked.BH, MC = picked.MC, GG = picked.GG, DW = picked.DW, LB = picked.LB, DJ = picked.DJ };
                this.lblMaterial.Text = picked.BH + " " + picked.MC;
            }
        }

        private void btnReplace_Click(object sender, EventArgs e)
        {
            // Replacing needs a material picked as an HLItem; otherwise a message is shown and the
            // dialog stays open.
            if (this.SelectedMaterial == null || (this.SelectedMaterial as HLItem) == null)
            {
                MessageBox.Show("未选中材料信息！");
                return;
            }

            if ("定额材料".Equals(lblMaterial.Text.Trim()))
            {
                if ((this.SelectedMaterial as HLItem).XtName != "用户自定义材料")
                {
                    (this.SelectedMaterial as HLItem).Edited = true;
                }
            }
            // The condition boxes are read before the lines are changed, and each click takes a
            // fresh snapshot.
            GetSelectdCondition();

            this.tlMaterial.RefreshDataSource();

            if (MainFormDW.ActiveXmDW.Document is Document)
            {
                if ("定额材料".Equals(lblMaterial.Text.Trim()))
                {
                    (this.SelectedMaterial as ClItem).IsEdited = true;
                }
            }

            selectNodes = this.tlMaterial.GetAllHL();

            // Every node returned by GetAllHL is rewritten; the same list stays in selectNodes for
            // the caller.
            this.DoHLItems(selectNodes);


            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Switches the tree between the checked-state filter and no filter, then expands all nodes
        /// again so the rows that remain are visible.
        /// </summary>
        private void chkFilter_CheckedChanged(object sender, EventArgs e)
        {
            if (chkFilter.Checked)
            {
                this.tlMaterial.nodeFilter = tlMaterial.checkStateListFilter;
            }
            else
            {
                this.tlMaterial.nodeFilter = null;
            }
            tlMaterial.ExpandAll();
        }

        private void tlMaterial_DoubleClick(object sender, EventArgs e)
        {//1.选中节点为表头rdoTree  2.材料非父类节点
            // The handler returns for no focused node, a Tag that is not an HLItem, or a node that
            // takes part in checking. Otherwise it clicks 全选.
            if ((sender as TreeList).FocusedNode == null ||
                  !((sender as TreeList).FocusedNode.Tag is HLItem) || IsCheckEnabled((sender as TreeList).FocusedNode))
            {
                return;
            }
            tsrCheckedAll.PerformClick();
        }

        /// <summary>
        /// Disposes the designer container before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Controls are docked in reverse order of addition, so panel5 takes the bottom first, then
        /// panel1 and panel3 stack at the top, and groupBox1 fills the rest. chkSelect is the
        /// editor of the first tree column, and its CheckedChanged drives the cascade.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblOldMaterial = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkCLDW = new System.Windows.Forms.CheckBox();
            this.chkCLMC = new System.Windows.Forms.CheckBox();
            this.chkCLBH = new System.Windows.Forms.CheckBox();
            this.chkDEDJ = new System.Windows.Forms.CheckBox();
            this.chkDEDW = new System.Windows.Forms.CheckBox();
            this.chkDEMC = new System.Windows.Forms.CheckBox();
            this.chkDEBH = new System.Windows.Forms.CheckBox();
            this.chkZXLB = new System.Windows.Forms.CheckBox();
            this.chkFilter = new System.Windows.Forms.CheckBox();
            this.tabMaterial = new System.Windows.Forms.TabControl();
            this.tpZGC = new System.Windows.Forms.TabPage();
            this.rdoList = new System.Windows.Forms.RadioButton();
            this.rdoTree = new System.Windows.Forms.RadioButton();
            this.tpDXGC = new System.Windows.Forms.TabPage();
            this.tpDWGC = new System.Windows.Forms.TabPage();
            this.tpFXGC = new System.Windows.Forms.TabPage();
            this.lblMaterial = new System.Windows.Forms.Label();
            this.btnSelectMaterial = new System.Windows.Forms.Button();
            this.pnlProject = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.tlMaterial = new RaldaZa.UIControl.cxTreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn5 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn6 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn7 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn8 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn9 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn10 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn11 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn12 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn13 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.chkSelect = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsrCheckedAll = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsrUnCheckedAll = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.panel5 = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnReplace = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.splitter1 = new RaldaZa.UIControl.cxSplitter();
            ((System.ComponentModel.ISupportInitialize)(this.tlMaterial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSelect)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Height = 24;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            // 
            // lblOldMaterial
            // 
            this.lblOldMaterial.AutoSize = true;
            this.lblOldMaterial.Location = new System.Drawing.Point(80, 8);
            this.lblOldMaterial.Name = "lblOldMaterial";
            // 
            // lblMaterial
            // 
            this.lblMaterial.AutoSize = true;
            this.lblMaterial.Location = new System.Drawing.Point(80, 36);
            this.lblMaterial.Name = "lblMaterial";
            // 
            // btnSelectMaterial
            // 
            this.btnSelectMaterial.Location = new System.Drawing.Point(400, 31);
            this.btnSelectMaterial.Name = "btnSelectMaterial";
            this.btnSelectMaterial.Size = new System.Drawing.Size(75, 23);
            this.btnSelectMaterial.Click += new System.EventHandler(this.btnSelectMaterial_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnSelectMaterial);
            this.panel2.Controls.Add(this.lblMaterial);
            this.panel2.Controls.Add(this.lblOldMaterial);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Name = "panel2";
            this.panel2.Height = 60;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.lblTitle);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Height = 84;
            // 
            // chkDEBH
            // 
            this.chkDEBH.AutoSize = true;
            this.chkDEBH.Location = new System.Drawing.Point(10, 20);
            this.chkDEBH.Name = "chkDEBH";
            // 
            // chkDEMC
            // 
            this.chkDEMC.AutoSize = true;
            this.chkDEMC.Location = new System.Drawing.Point(100, 20);
            this.chkDEMC.Name = "chkDEMC";
            // 
            // chkDEDW
            // 
            this.chkDEDW.AutoSize = true;
            this.chkDEDW.Location = new System.Drawing.Point(190, 20);
            this.chkDEDW.Name = "chkDEDW";
            // 
            // chkDEDJ
            // 
            this.chkDEDJ.AutoSize = true;
            this.chkDEDJ.Location = new System.Drawing.Point(280, 20);
            this.chkDEDJ.Name = "chkDEDJ";
            // 
            // chkCLBH
            // 
            this.chkCLBH.AutoSize = true;
            this.chkCLBH.Location = new System.Drawing.Point(10, 44);
            this.chkCLBH.Name = "chkCLBH";
            // 
            // chkCLMC
            // 
            this.chkCLMC.AutoSize = true;
            this.chkCLMC.Location = new System.Drawing.Point(100, 44);
            this.chkCLMC.Name = "chkCLMC";
            // 
            // chkCLDW
            // 
            this.chkCLDW.AutoSize = true;
            this.chkCLDW.Location = new System.Drawing.Point(190, 44);
            this.chkCLDW.Name = "chkCLDW";
            // 
            // chkZXLB
            // 
            this.chkZXLB.AutoSize = true;
            this.chkZXLB.Location = new System.Drawing.Point(280, 44);
            this.chkZXLB.Name = "chkZXLB";
            // 
            // chkFilter
            // 
            this.chkFilter.AutoSize = true;
            this.chkFilter.Location = new System.Drawing.Point(400, 44);
            this.chkFilter.Name = "chkFilter";
            this.chkFilter.Text = "只显示选中";
            this.chkFilter.CheckedChanged += new System.EventHandler(this.chkFilter_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkFilter);
            this.groupBox2.Controls.Add(this.chkZXLB);
            this.groupBox2.Controls.Add(this.chkCLDW);
            this.groupBox2.Controls.Add(this.chkCLMC);
            this.groupBox2.Controls.Add(this.chkCLBH);
            this.groupBox2.Controls.Add(this.chkDEDJ);
            this.groupBox2.Controls.Add(this.chkDEDW);
            this.groupBox2.Controls.Add(this.chkDEMC);
            this.groupBox2.Controls.Add(this.chkDEBH);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Name = "groupBox2";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.groupBox2);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Name = "panel3";
            this.panel3.Height = 72;
            // 
            // rdoList
            // 
            this.rdoList.AutoSize = true;
            this.rdoList.Location = new System.Drawing.Point(8, 6);
            this.rdoList.Name = "rdoList";
            this.rdoList.CheckedChanged += new System.EventHandler(this.rdoList_CheckedChanged);
            // 
            // rdoTree
            // 
            this.rdoTree.AutoSize = true;
            this.rdoTree.Location = new System.Drawing.Point(100, 6);
            this.rdoTree.Name = "rdoTree";
            // 
            // tpZGC
            // 
            this.tpZGC.Controls.Add(this.rdoTree);
            this.tpZGC.Controls.Add(this.rdoList);
            this.tpZGC.Name = "tpZGC";
            // 
            // tpDXGC
            // 
            this.tpDXGC.Name = "tpDXGC";
            // 
            // tpDWGC
            // 
            this.tpDWGC.Name = "tpDWGC";
            // 
            // tpFXGC
            // 
            this.tpFXGC.Name = "tpFXGC";
            // 
            // tabMaterial
            // 
            this.tabMaterial.Controls.Add(this.tpZGC);
            this.tabMaterial.Controls.Add(this.tpDXGC);
            this.tabMaterial.Controls.Add(this.tpDWGC);
            this.tabMaterial.Controls.Add(this.tpFXGC);
            this.tabMaterial.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabMaterial.Name = "tabMaterial";
            this.tabMaterial.Height = 56;
            this.tabMaterial.SelectedIndexChanged += new System.EventHandler(this.tabMaterial_SelectedIndexChanged);
            // 
            // tsrCheckedAll
            // 
            this.tsrCheckedAll.Name = "tsrCheckedAll";
            this.tsrCheckedAll.Click += new System.EventHandler(this.tsrCheckedAll_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // tsrUnCheckedAll
            // 
            this.tsrUnCheckedAll.Name = "tsrUnCheckedAll";
            this.tsrUnCheckedAll.Click += new System.EventHandler(this.tsrUnCheckedAll_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsrCheckedAll,
            this.toolStripSeparator1,
            this.tsrUnCheckedAll,
            this.toolStripSeparator2});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // chkSelect
            // 
            this.chkSelect.Name = "chkSelect";
            this.chkSelect.CheckedChanged += new System.EventHandler(this.chkSelect_CheckedChanged);
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.ColumnEdit = this.chkSelect;
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 0;
            // 
            // treeListColumn2
            // 
            this.treeListColumn2.Name = "treeListColumn2";
            this.treeListColumn2.Visible = true;
            this.treeListColumn2.VisibleIndex = 1;
            // 
            // treeListColumn3
            // 
            this.treeListColumn3.Name = "treeListColumn3";
            this.treeListColumn3.Visible = true;
            this.treeListColumn3.VisibleIndex = 2;
            // 
            // treeListColumn4
            // 
            this.treeListColumn4.Name = "treeListColumn4";
            this.treeListColumn4.Visible = true;
            this.treeListColumn4.VisibleIndex = 3;
            // 
            // treeListColumn5
            // 
            this.treeListColumn5.Name = "treeListColumn5";
            this.treeListColumn5.Visible = true;
            this.treeListColumn5.VisibleIndex = 4;
            // 
            // treeListColumn6
            // 
            this.treeListColumn6.Name = "treeListColumn6";
            this.treeListColumn6.Visible = true;
            this.treeListColumn6.VisibleIndex = 5;
            // 
            // treeListColumn7
            // 
            this.treeListColumn7.Name = "treeListColumn7";
            this.treeListColumn7.Visible = true;
            this.treeListColumn7.VisibleIndex = 6;
            // 
            // treeListColumn8
            // 
            this.treeListColumn8.Name = "treeListColumn8";
            this.treeListColumn8.Visible = true;
            this.treeListColumn8.VisibleIndex = 7;
            // 
            // treeListColumn9
            // 
            this.treeListColumn9.Name = "treeListColumn9";
            this.treeListColumn9.Visible = true;
            this.treeListColumn9.VisibleIndex = 8;
            // 
            // treeListColumn10
            // 
            this.treeListColumn10.Name = "treeListColumn10";
            this.treeListColumn10.Visible = true;
            this.treeListColumn10.VisibleIndex = 9;
            // 
            // treeListColumn11
            // 
            this.treeListColumn11.Name = "treeListColumn11";
            this.treeListColumn11.Visible = true;
            this.treeListColumn11.VisibleIndex = 10;
            // 
            // treeListColumn12
            // 
            this.treeListColumn12.Name = "treeListColumn12";
            this.treeListColumn12.Visible = true;
            this.treeListColumn12.VisibleIndex = 11;
            // 
            // treeListColumn13
            // 
            this.treeListColumn13.Name = "treeListColumn13";
            this.treeListColumn13.Visible = true;
            this.treeListColumn13.VisibleIndex = 12;
            // 
            // tlMaterial
            // 
            this.tlMaterial.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1,
            this.treeListColumn2,
            this.treeListColumn3,
            this.treeListColumn4,
            this.treeListColumn5,
            this.treeListColumn6,
            this.treeListColumn7,
            this.treeListColumn8,
            this.treeListColumn9,
            this.treeListColumn10,
            this.treeListColumn11,
            this.treeListColumn12,
            this.treeListColumn13});
            this.tlMaterial.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlMaterial.Name = "tlMaterial";
            this.tlMaterial.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.chkSelect});
            this.tlMaterial.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.tlMaterial_CustomDrawNodeCell);
            this.tlMaterial.DoubleClick += new System.EventHandler(this.tlMaterial_DoubleClick);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.tlMaterial);
            this.panel4.Controls.Add(this.toolStrip1);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Name = "panel4";
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter1.Name = "splitter1";
            // 
            // pnlProject
            // 
            this.pnlProject.Controls.Add(this.panel4);
            this.pnlProject.Controls.Add(this.splitter1);
            this.pnlProject.Controls.Add(this.tabMaterial);
            this.pnlProject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlProject.Name = "pnlProject";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.pnlProject);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Name = "groupBox1";
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelete.Location = new System.Drawing.Point(430, 8);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(90, 25);
            this.btnDelete.Text = "按条件删除";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnReplace
            // 
            this.btnReplace.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReplace.Location = new System.Drawing.Point(530, 8);
            this.btnReplace.Name = "btnReplace";
            this.btnReplace.Size = new System.Drawing.Size(90, 25);
            this.btnReplace.Text = "按条件替换";
            this.btnReplace.Click += new System.EventHandler(this.btnReplace_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(630, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.btnDelete);
            this.panel5.Controls.Add(this.btnReplace);
            this.panel5.Controls.Add(this.btnCancel);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel5.Name = "panel5";
            this.panel5.Height = 42;
            // 
            // MaterialBatchReplaceFrm
            // 
            this.ClientSize = new System.Drawing.Size(720, 560);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel5);
            this.Name = "MaterialBatchReplaceFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.tlMaterial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSelect)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// A node takes part in checking when it holds an item of the project; nodes whose tag was
        /// cleared (the quota rows) do not.
        /// </summary>
        private bool IsCheckEnabled(TreeListNode node)
        {
            // A null node gives false, so callers can pass a missing parent or child without
            // checking it first.
            return node != null && node.Tag != null;
        }

        /// <summary>
        /// 批量替换: each line of the rows takes the picked material's 编号, 名称, 规格, 单位, 类别 and 单价 (as
        /// 消耗量.批量替换 gives the lines of an item); the tree shows them again.
        /// </summary>
        private void DoHLItems(List<TreeListNode> nodes)
        {
            // A missing material or node list returns without refreshing the tree.
            IMaterialData material = this.SelectedMaterial;
            if (material == null || nodes == null)
                return;
            foreach (TreeListNode node in nodes)
            {
                HLItem hl = node.Tag as HLItem;
                // Nodes without a line are skipped, and so is the picked material's own object
                // when it sits in the list.
                if (hl == null || hl == material)
                    continue;
                hl.BH = material.BH;
                hl.MC = material.MC;
                hl.GG = material.GG;
                hl.DW = material.DW;
                hl.LB = material.LB;
                hl.DJ = material.DJ;
            }
            // The tree is refreshed once, after all lines have been written.
            this.tlMaterial.RefreshDataSource();
        }
    }

    /// <summary>
    /// Eight flags copied from the form's condition check boxes by GetSelectdCondition, one for
    /// each box of the same suffix.
    /// </summary>
    internal class SelectedCondition
    {
        private bool _isDEBH;
        public bool IsDEBH
        {
            get { return _isDEBH; }
            set { _isDEBH = value; }
        }

        private bool _isDEMC;
        public bool IsDEMC
        {
            get { return _isDEMC; }
            set { _isDEMC = value; }
        }

        private bool _isDEDW;
        public bool IsDEDW
        {
            get { return _isDEDW; }
            set { _isDEDW = value; }
        }

        private bool _isDEDJ;
        public bool IsDEDJ
        {
            get { return _isDEDJ; }
            set { _isDEDJ = value; }
        }

        private bool _isCLBH;
        public bool IsCLBH
        {
            get { return _isCLBH; }
            set { _isCLBH = value; }
        }

        private bool _isCLMC;
        public bool IsCLMC
        {
            get { return _isCLMC; }
            set { _isCLMC = value; }
        }

        private bool _isCLDW;
        public bool IsCLDW
        {
            get { return _isCLDW; }
            set { _isCLDW = value; }
        }

        private bool _isZXLB;
        public bool IsZXLB
        {
            get { return _isZXLB; }
            set { _isZXLB = value; }
        }
    }
}
