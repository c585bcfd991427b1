/*
 * A WinForms page that shows a comparison tree of fee items, with the check file's code,
 * calculation base and rate beside the project's, and lets the user pick leaf rows to copy values
 * across. Every public entry reaches one lazily built AdjustQTFController through GetInstance,
 * which fills the tree and holds the check document. After loading, ExpandOnlyDiff opens rows
 * whose FyItemCompareResult reports a difference. The "值" column stores "True"/"False" strings:
 * Chosen reads them, AdjustSelectedData copies FL and JSS from Value2 into Value1 for the picked
 * rows, and BindSource reloads while keeping the picks. Tree events set captions, editors, colours
 * and double-click toggling.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Base;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QdViewShare.费用项调整.Base;
using RaldaZa.QD2013.QdViewShare.费用项调整.Controllers;
using RaldaZa.QD2013.QdViewShare.费用项调整.DataModels;
using RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审;
using RaldaZa.UIControl;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace RaldaZa.QD2013.QdViewShare.费用项调整.Controls {
    public partial class AdjustQTFUserControl : UserControl, IController {
        /// <summary>
        /// InitializeComponent must run first because it creates tlCompare; attaching the handlers
        /// before it would dereference a null field.
        /// </summary>
        public AdjustQTFUserControl(IDocumentWorkspace workspace) {
            InitializeComponent();
            this.workspace = workspace;
            tlCompare.SetNodeValue += new SetNodeValueEventHandler(DoSetNodeValueEvent);
            tlCompare.GetNodeValue += new GetNodeValueEventHandler(DoGetNodeValueEvent);
        }

        private readonly IDocumentWorkspace workspace;
        /// <summary>
        /// Stays null until the first GetInstance call and is then reused for the life of the
        /// control.
        /// </summary>
        AdjustQTFController adjustQTFController;

        private System.ComponentModel.IContainer components;
        private TreeListBand treeListBand1;
        private TreeListBand treeListBand2;
        private TreeListColumn treeListColumn20;
        private TreeListBand treeListBand3;
        private TreeListBand treeListBand4;
        public cxTreeListPlus tlCompare;
        private TreeListColumn treeListColumnZBBM;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private RepositoryItemComboBox repositoryItemComboBox2;
        private RepositoryItemMemoEdit repositoryItemMemoEdit1;
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        private RepositoryItemComboBox repositoryItemComboBox3;
        private RepositoryItemTextEdit repositoryItemTextEdit2;
        private RepositoryItemComboBox repositoryItemComboBox1;
        private TreeListColumn treeListColumnKongbai;
        private TreeListColumn treeListColumnZBMC;
        private TreeListColumn treeListColumnZBFL;
        private TreeListColumn treeListColumnZBJSS;
        private TreeListColumn treeListColumnZBBL;
        private TreeListColumn treeListColumnZBDJ;
        private TreeListColumn treeListColumnZBHJ;
        private TreeListColumn treeListColumnChose;
        private TreeListColumn treeListColumnTBBH;
        private TreeListColumn treeListColumnTBMC;
        private TreeListColumn treeListColumnTBFL;
        private TreeListColumn treeListColumnTBJSS;
        private TreeListColumn treeListColumnTBBL;
        private TreeListColumn treeListColumnTBDJ;
        private TreeListColumn treeListColumnTBHJ;
        private TreeListColumn treeListColumnResult;
        private RepositoryItemCheckEdit CheckEditForZYXM;
        private RepositoryItemCheckEdit CheckEditForChose;
        private RepositoryItemTextEdit riNone;
        private TreeListBand treeListBand36;
        private TreeListBand treeListBand38;
        private TreeListBand treeListBand5;
        private TreeListBand treeListBand37;
        private TreeListBand treeListBand6;
        private TreeListBand treeListBand39;
        private TreeListBand treeListBand40;
        private TreeListBand treeListBand19;
        private TreeListBand treeListBand25;
        private TreeListBand treeListBand7;
        private TreeListBand treeListBand28;
        private TreeListBand treeListBand11;
        private TreeListBand treeListBand42;
        private TreeListBand treeListBand8;
        private TreeListBand treeListBand13;
        private TreeListBand treeListBand41;
        private TreeListBand treeListBand10;
        private TreeListBand treeListBand12;
        private TreeListBand treeListBand14;
        private ContextMenuStrip msrZJCSF;
        private ToolStripMenuItem miFocus;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripMenuItem miCollapse;
        private ToolStripMenuItem miCollapseDXGC;
        private ToolStripMenuItem miCollapseDWGC;
        private ToolStripMenuItem miExpand;
        private ToolStripMenuItem miExpandAll;
        private ToolStripMenuItem miExpandDXGC;
        private ToolStripMenuItem miExpandDWGC;
        private ToolStripMenuItem miCollapseAll;

        /// <summary>
        /// Builds the controller on first use with a do-nothing presenter callback and adds this
        /// control to its views so the controller can fill this tree. Later calls return the same
        /// instance unchanged.
        /// </summary>
        private AdjustQTFController GetInstance(IWin32Window owner, IDocumentWorkspace workspace) {
            void onPresenterCreated(DocumentWorkspacePresenter obj) { }

            if (adjustQTFController is null) {
                adjustQTFController = new AdjustQTFController(workspace, onPresenterCreated);
                adjustQTFController.views.Add(this);
            }

            return adjustQTFController;
        }

        public void RefreshData(bool showAll) {
            GetInstance(this, workspace).RefreshData(this, showAll);
        }

        public void GetResults() {
        }

        public void DoQdResults() {
            GetInstance(this, workspace).DoQdResults(EnmQuoteType.ForeignQuote);
        }

        /// <summary>
        /// The default sort runs before expansion, so ExpandOnlyDiff walks the rows in their final
        /// order. ExpandOnlyDiff reads Nodes[0], so an empty tree must skip it.
        /// </summary>
        public void LoadData(bool showAll) {
            var c = GetInstance(this, workspace);
            c.LoadData(this, showAll);
            c.DefaultSortRule(this);

            if (this.tlCompare.Nodes.Count > 0) {
                ExpandOnlyDiff();
            }
        }

        /// <summary>
        /// Only the first root is walked, together with five nested levels below it. Each node
        /// whose Result value reports any of six difference kinds not Equal is expanded. If none
        /// differ, the root's children and their children are opened instead. Otherwise up to six
        /// more nodes along the root's first child are opened.
        /// </summary>
        void ExpandOnlyDiff() {
            TreeListNode node = this.tlCompare.Nodes[0];
            // Becomes true once any node differs, and that decides which fallback below runs.
            var besadly = false;
            var count = node.Nodes.Count;
            besadly = false;
            Action<TreeListNode> setExpand = n => n.Expanded = true;
            Action<TreeListNode> judgeExpand = n => {
                // A node whose Result value is null or not a FyItemCompareResult fails the pattern
                // and is left as it is.
                if (n.GetValue(this.treeListColumnResult) is FyItemCompareResult f) {
                    if (f.DiffType != EnmDiffType.Equal || f.QuantityDiffType != EnmDiffType.Equal ||
                          f.FyDjDiffType != EnmDiffType.Equal || f.FyItemDiffType != EnmDiffType.Equal ||
                          f.FyItemClassDiffType != EnmDiffType.Equal || f.IsFyZyxmDiffType != FlagDiffType.Equal) {

                        setExpand(n);
                        if (!besadly) {
                            besadly = true;
                        }
                    }
                }
            };
            // Example: root → A (all Equal) → B (FyDjDiffType not Equal). Only B is expanded, and
            // besadly becomes true.
            judgeExpand(node);

            TreeListNode checkTreeNode = node.FirstNode;
            while (checkTreeNode != null) {
                judgeExpand(checkTreeNode);

                TreeListNode otherTreeNode = checkTreeNode.FirstNode;//单项工程的节点
                while (otherTreeNode != null) {
                    judgeExpand(otherTreeNode);

                    TreeListNode dwgcODTreeNode = otherTreeNode.FirstNode;//单位工程的节点
                    while (dwgcODTreeNode != null) {
                        judgeExpand(dwgcODTreeNode);

                        TreeListNode fylbODTreeNode = dwgcODTreeNode.FirstNode;
                        while (fylbODTreeNode != null) {
                            judgeExpand(fylbODTreeNode);

                            TreeListNode fyzlODTreeNode = fylbODTreeNode.FirstNode;
                            while (fyzlODTreeNode != null) {
                                judgeExpand(fyzlODTreeNode);
                                fyzlODTreeNode = fyzlODTreeNode.NextNode;
                            }
                            fylbODTreeNode = fylbODTreeNode.NextNode;
                        }
                        dwgcODTreeNode = dwgcODTreeNode.NextNode;
                    }
                    otherTreeNode = otherTreeNode.NextNode;
                }
                checkTreeNode = checkTreeNode.NextNode;
            }

            // No differences were found, so every direct child of the root and each of that
            // child's children are expanded. The last-to-first order does not change the outcome.
            if (!besadly) {
                var checkTreeNode2 = node.LastNode;
                while (checkTreeNode2 != null) {
                    setExpand(checkTreeNode2);

                    var otherTreeNode = checkTreeNode2.FirstNode;//单项工程的节点
                    while (otherTreeNode != null) {
                        setExpand(otherTreeNode);
                        otherTreeNode = otherTreeNode.NextNode;
                    }
                    checkTreeNode2 = checkTreeNode2.PrevNode;
                }
            }
            else if (node.FirstNode != null) {
                TreeListNode node3 = node.FirstNode;

                count = 0;
                Action<TreeListNode> setExpand2 = n => {
                    // The counter caps the extra expansions at six. Once count reaches 6, every
                    // later call does nothing.
                    if (count < 6) {
                        setExpand(n);
                        count++;
                    }
                };
                Action<TreeListNode> judgeExpand2 = n => {
                    // Nodes already opened by the difference pass are skipped without using up the
                    // cap.
                    if (n.Expanded || count >= 6) return;
                    setExpand2(n);
                };

                judgeExpand2(node3);

                TreeListNode node4 = node3.FirstNode;
                while (node4 != null) {
                    judgeExpand2(node4);

                    TreeListNode node5 = node4.FirstNode;
                    while (node5 != null) {
                        judgeExpand2(node5);

                        TreeListNode node6 = node5.FirstNode;
                        while (node6 != null) {
                            judgeExpand2(node6);

                            TreeListNode node7 = node6.FirstNode;
                            while (node7 != null) {
                                judgeExpand2(node7);
                                node7 = node7.NextNode;
                            }
                            node6 = node6.NextNode;
                        }

                        node5 = node5.NextNode;
                    }

                    node4 = node4.NextNode;
                }
            }
        }

        /// <summary>
        /// Recurses through the children. A node whose "值" text GetOnlyChosedValue accepts becomes
        /// "True" if it is a leaf, or has its own children processed if not. Any other node becomes
        /// "False". Every node's "值" must be non-null, or ToString throws.
        /// </summary>
        void CheckChildNodeByParentNode(TreeListNode nodes) {
            foreach (TreeListNode node in nodes.Nodes) {
                if (ZyxmProcess.GetOnlyChosedValue(node.GetValue("值").ToString()) == true) {
                    //当前节点是底层节点
                    if (node.HasChildren == false) {
                        node.SetValue("值", "True");
                        //该节点父节点也必须选中
                        if (node.ParentNode.GetValue("值").Equals("False")) {
                            node.ParentNode.Expanded = false;
                            node.ParentNode.SetValue("值", "True");//父节点选中
                            // Collapses the parent, marks it chosen and moves it to the first
                            // position among its siblings.
                            node.ParentNode.TreeList.SetNodeIndex(node.ParentNode, 0);
                        }

                    }
                    else CheckChildNodeByParentNode(node);
                }
                else node.SetValue("值", "False");
            }
        }

        /// <summary>
        /// Propagates a child's state upward. A chosen child marks its parent "True" and stops
        /// there. An unchosen child re-evaluates its parent and then recurses with the parent as
        /// the child.
        /// </summary>
        void CheckParentNodeByChildNode(TreeListNode node) {
            if (node.ParentNode != null) {
                //获取当前节点选中状态
                bool currentState = ZyxmProcess.GetOnlyChosedValue(node.GetValue("值").ToString());
                if (currentState == false) {
                    // NextChildNodeSelected also writes "True" into the chosen children it passes.
                    // Example: parent with children [X chosen, Y unchosen leaf]. X is set to
                    // "True", Y is reached, Y.HasChildren is false, so the else branch sets the
                    // parent to "True".
                    if (NextChildNodeSelected(node.ParentNode)) {
                        //获取兄弟节点的选中状态 
                        TreeListNode BrotherNode = node.ParentNode.FirstNode;//即最上端子节点
                        bool found = false;
                        // A chosen parent with no "True" child among its children is cleared to
                        // "False".
                        if (node.ParentNode.GetValue("值").Equals("True"))//当父节点为选中状态时
                        {
                            while (BrotherNode != null)
                            {
                                if (BrotherNode.GetValue("值").Equals("True"))//兄弟节点存在满足选中状态的节点,则结束向上查找
                                {
                                    found = true;
                                    break;
                                }
                                if ((BrotherNode = BrotherNode.NextNode) == null)
                                    break;
                            }
                            if (!found)
                                node.ParentNode.SetValue("值", "False");
                        }
                        else
                        {
                            // An unchosen parent becomes "True" only when none of its children
                            // holds "False".
                            while (BrotherNode != null)
                            {
                                if (BrotherNode.GetValue("值").Equals("False"))//兄弟节点存在未选中的节点,则结束向上查找
                                {
                                    found = true;
                                    break;
                                }
                                if ((BrotherNode = BrotherNode.NextNode) == null)
                                    break;
                            }
                            if (!found)
                                node.ParentNode.SetValue("值", "True");
                        }
                    }
                    else
                        node.ParentNode.SetValue("值", "True");

                    CheckParentNodeByChildNode(node.ParentNode);//递归查找其父节点的选中状态
                }
                else
                    node.ParentNode.SetValue("值", "True");
            }
        }

        /// <summary>
        /// Returns false for a leaf. Otherwise it walks the children in order, setting each chosen
        /// one to "True". At the first unchosen child it returns whether that child has children.
        /// If every child is chosen it returns true.
        /// </summary>
        bool NextChildNodeSelected(TreeListNode node) {
            TreeListNode node3, nextNode;

            if (node.HasChildren == false)//节点是底层节点
                return false;
            node3 = node.FirstNode;
            while (node3 != null) {
                nextNode = node3;
                if (ZyxmProcess.GetOnlyChosedValue(nextNode.GetValue("值").ToString()) == false) {
                    node = node3;
                    return node.HasChildren;
                }
                else
                    node3.SetValue("值", "True");
                node3 = node3.NextNode;
            }
            return true;
        }

        /// <summary>
        /// A value set on a parent row gets the caption "~~~~", which DoGetNodeValueEvent then
        /// looks for.
        /// </summary>
        void DoSetNodeValueEvent(object sender, SetNodeValueEventArgs e) {
            if (e.Node.HasChildren == true) {
                e.Caption = "~~~~";
            }
        }

        /// <summary>
        /// Applies only when GetIsFyZmsl accepts the row's "值" text. A leaf carrying the "~~~~"
        /// caption reads as "True" with caption "----", and a parent keeps "~~~~".
        /// </summary>
        void DoGetNodeValueEvent(object sender, GetNodeValueEventArgs e) {
            if (ZyxmProcess.GetIsFyZmsl(e.Node.GetValue("值").ToString()) == true) {
                if (e.Node.HasChildren == false && e.Caption == "~~~~") {
                    e.Value = "True";
                    e.Caption = "----";
                }
                else if (e.Node.HasChildren == true && e.Caption == "~~~~") {
                    e.Caption = "~~~~";
                }
            }
        }


        /// <summary>
        /// Colours only leaf cells in the TBBH column, always in bold. Matching ZBBM and TBBH text
        /// gives black. A mismatch where TBBH is "同比无此项" gives green, and any other mismatch gives
        /// red. Example: ZBBM "A01" with TBBH "A02" draws red.
        /// </summary>
        private void tlCompare_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e) {
            if (e.Node.HasChildren == false && e.Column == this.treeListColumnTBBH) {
                if (e.Node.GetValue(this.treeListColumnZBBM).ToString().Equals(e.Node.GetValue(this.treeListColumnTBBH).ToString()) == false) {
                    if (e.Node.GetValue(this.treeListColumnTBBH).ToString().Equals("同比无此项") == false) {
                        e.Appearance.ForeColor = System.Drawing.Color.Red;
                    }
                    else {
                        e.Appearance.ForeColor = System.Drawing.Color.Green;
                    }

                }
                else {
                    e.Appearance.ForeColor = System.Drawing.Color.Black;
                }
                e.Appearance.FontStyleDelta = System.Drawing.FontStyle.Bold;
            }
        }

        /// <summary>
        /// Parent rows get CheckEditForZYXM in the 选 column. A leaf gets CheckEditForChose only
        /// when its "分类" is "分部分项工程" and its "是否为政策性文件" value is not empty. All other cells keep
        /// the column's default editor.
        /// </summary>
        private void tlCompare_CustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e) {
            if (e.Node.HasChildren == true) {
                if (e.Column == this.treeListColumnChose) {
                    e.RepositoryItem = this.CheckEditForZYXM; //全选项目;
                }
            }
            else {
                // The non-short-circuit & evaluates the "分类" lookup for every leaf cell, in every
                // column, so each leaf needs a non-null "分类" value.
                if (e.Node.GetValue("分类").ToString().Equals("分部分项工程") & e.Column == this.treeListColumnChose) {
                    if (e.Node.GetValue("是否为政策性文件").Equals(string.Empty) == false) {
                        e.RepositoryItem = this.CheckEditForChose; //选中项目
                        return;
                    }
                }
            }

        }

        private void tlCompare_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e) {
        }

        /// <summary>
        /// Confirming only runs the empty-tree check in AllowGetResults.
        /// </summary>
        public void BtnOK(bool showAll, bool recordMemento) {
            AllowGetResults(true);
        }

        public void BtnCancle() {
        }

        /// <summary>
        /// Only an empty tree has an effect: the workspace's presentation entry is marked as
        /// DataLoaded. A tree with rows is left untouched.
        /// </summary>
        public void AllowGetResults(bool allowGetResults) {
            TreeList treeList = GetTreeList();
            if (treeList.Nodes.Count <= 0) {
                var viewModelProvider = ViewModelProvider.Create(workspace).Resolve();
                var presentationEntry = viewModelProvider.PresentationEntry;
                presentationEntry.DataLoaded = true;
            }
        }

        /// <summary>
        /// KzjAdjustQtf calls this before LoadData, so the controller has the check document when
        /// the rows are built.
        /// </summary>
        public void ResetKzjFile(RaldaZa.QD2013.Model.Document kzjdoc, bool kzjFileADWQF) {
            var controller = GetInstance(this, workspace);
            controller.ResetKzjFile(kzjdoc, kzjFileADWQF);
        }

        public void ResetMethodsParameter() {
            var controller = GetInstance(this, workspace);
            controller.ResetMethodsParameter();
        }

        /// <summary>
        /// With no focused row, nothing happens. A parent row toggles its expansion. A leaf flips
        /// between the strings "True" and "False" in the 选 column, and any other stored value is
        /// left alone.
        /// </summary>
        private void tlCompare_MouseDoubleClick(object sender, MouseEventArgs e) {
            if (tlCompare.FocusedNode == null) {
                return;
            }
            if (tlCompare.FocusedNode.HasChildren) {
                tlCompare.FocusedNode.Expanded = !tlCompare.FocusedNode.Expanded;
                return;
            }
            if (tlCompare.FocusedNode.GetValue(this.treeListColumnChose).Equals("True")) {
                tlCompare.FocusedNode.SetValue(this.treeListColumnChose, "False");
            }
            else if (tlCompare.FocusedNode.GetValue(this.treeListColumnChose).Equals("False")) {
                tlCompare.FocusedNode.SetValue(this.treeListColumnChose, "True");
            }
        }

        public void CheckAll() {
        }

        public void UncheckAll() {
        }

        public string AdjustTypeName() {
            return "商务评审";
        }

        public DevExpress.XtraTreeList.TreeList GetTreeList() {
            return this.tlCompare;
        }

        /// <summary>
        /// A fixed value of 1, whatever the tree holds.
        /// </summary>
        public int GetQtResults() {
            return 1;
        }


        #region 其他费比对行的绑定与调整

        /// <summary>
        /// The page's tree, as the form names it.
        /// </summary>
        public cxTreeListPlus tlQTF { get { return tlCompare; } }

        /// <summary>
        /// Commits the cell being edited into its node, so a checkbox change is visible to Chosen
        /// before it is read.
        /// </summary>
        public void TryPostEditor() {
            tlCompare.PostEditor();
        }

        /// <summary>
        /// 定位: the 费用项调整.定位 command goes to the focused row's fee item.
        /// </summary>
        private void miFocus_Click(object sender, EventArgs e) {
            // The focus action is performed on the workspace first. It then receives the focused
            // row's Tag as a FyItemCompareResult, or null when no row is focused or the Tag is of
            // another type.
            var focus = new Actions.AdjustFocusAction();
            focus.PerformAction(workspace);
            focus.FocusBySelectNode(tlCompare.FocusedNode == null ? null : tlCompare.FocusedNode.Tag as FyItemCompareResult);
        }

        /// <summary>
        /// Shows the rows again, keeping the items chosen.
        /// </summary>
        public void BindSource() {
            // The picks are copied into a list before the reload rebuilds the nodes. A pick is
            // restored only when a reloaded row's Tag equals one of the saved result objects under
            // Equals.
            var chosen = Chosen().ToList();
            GetInstance(this, workspace).LoadData(this, true);
            foreach (TreeListNode node in tlCompare.GetNodeList())
                if (node.Tag != null && chosen.Contains(node.Tag))
                    node.SetValue("值", "True");
        }

        private System.Collections.Generic.IEnumerable<FyItemCompareResult> Chosen() {
            // Only leaf rows are considered. Convert.ToString turns a null "值" into an empty
            // string rather than throwing. Rows whose Tag is not a FyItemCompareResult are
            // dropped. The query is deferred, so each enumeration reads the current checkboxes.
            return tlCompare.GetNodeList().Where(n => !n.HasChildren && ZyxmProcess.GetOnlyChosedValue(System.Convert.ToString(n.GetValue("值"))))
                .Select(n => n.Tag as FyItemCompareResult).Where(r => r != null);
        }

        /// <summary>
        /// Opens the rows that differ.
        /// </summary>
        public void HuboRemarkRefresh() {
            // Same guard as LoadData, because ExpandOnlyDiff reads the first root.
            if (tlCompare.Nodes.Count > 0)
                ExpandOnlyDiff();
            tlCompare.Refresh();
        }

        /// <summary>
        /// Each chosen item of the project takes the check file's rate and calculation base; the
        /// project is then changed. Returns the number taken.
        /// </summary>
        public int AdjustSelectedData(bool recordMemento) {
            // The list is materialised before any writes. Picks with no Value2 are skipped.
            // Example: three picks, one with Value2 null, copy two and return 2.
            int count = 0;
            foreach (var result in Chosen().Where(r => r.Value2 != null).ToList()) {
                result.Value1.FL = result.Value2.FL;
                result.Value1.JSS = result.Value2.JSS;
                count++;
            }
            // When anything changed, the document is flagged as modified and the controller's
            // KzjDocument is passed back into ResetKzjFile. The cast requires the controller to be
            // an AdjustQTFMethods, or it throws InvalidCastException.
            if (count > 0) {
                workspace.Document.IsModified = true;
                GetInstance(this, workspace).ResetKzjFile(((AdjustQTFMethods)GetInstance(this, workspace)).KzjDocument, false);
            }
            return count;
        }

        /// <summary>
        /// 核对其他费: compares the project's other fees with the check file the form loaded, and shows the rows.
        /// </summary>
        public void KzjAdjustQtf(bool isKzjFileJDYZ, bool recordMemento) {
            // If the page is not hosted in an AdjustForm, a null check document is passed. The
            // flag is inverted, so isKzjFileJDYZ true sends false. LoadData then rebuilds and
            // expands the rows.
            var form = this.FindForm() as AdjustForm;
            ResetKzjFile(form == null ? null : form.kzjdoc, !isKzjFileJDYZ);
            LoadData(true);
        }

        /// <summary>
        /// Makes the page's tree: 选 (值), the check file's item (编码, 名称, 计算基数, 费率), the
        /// project's, and the result; its editors and its row menu.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.tlCompare = new cxTreeListPlus { Name = "tlCompare", Dock = DockStyle.Fill };
            this.treeListColumnChose = new TreeListColumn { Name = "treeListColumnChose", FieldName = "值", Caption = "选", Visible = true, VisibleIndex = 0, Width = 40 };
            this.treeListColumnZBBM = new TreeListColumn { Name = "treeListColumnZBBM", FieldName = "ZBBM", Caption = "控制价编码", Visible = true, VisibleIndex = 1 };
            this.treeListColumnZBMC = new TreeListColumn { Name = "treeListColumnZBMC", FieldName = "ZBMC", Caption = "控制价名称", Visible = false };
            this.treeListColumnZBJSS = new TreeListColumn { Name = "treeListColumnZBJSS", FieldName = "ZBJSS", Caption = "计算基数", Visible = true, VisibleIndex = 2 };
            this.treeListColumnZBFL = new TreeListColumn { Name = "treeListColumnZBFL", FieldName = "ZBFL", Caption = "费率", Visible = true, VisibleIndex = 3 };
            this.treeListColumnTBBH = new TreeListColumn { Name = "treeListColumnTBBH", FieldName = "TBBH", Caption = "编码", Visible = true, VisibleIndex = 4 };
            this.treeListColumnTBMC = new TreeListColumn { Name = "treeListColumnTBMC", FieldName = "TBMC", Caption = "名称", Visible = true, VisibleIndex = 5 };
            this.treeListColumnTBJSS = new TreeListColumn { Name = "treeListColumnTBJSS", FieldName = "TBJSS", Caption = "计算基数", Visible = true, VisibleIndex = 6 };
            this.treeListColumnTBFL = new TreeListColumn { Name = "treeListColumnTBFL", FieldName = "TBFL", Caption = "费率", Visible = true, VisibleIndex = 7 };
            this.treeListColumnResult = new TreeListColumn { Name = "treeListColumnResult", FieldName = "Result", Caption = "结果", Visible = false };
            this.treeListColumn20 = new TreeListColumn { Name = "treeListColumn20", Visible = false };
            this.treeListColumnKongbai = new TreeListColumn { Name = "treeListColumnKongbai", Visible = false };
            this.treeListColumnZBBL = new TreeListColumn { Name = "treeListColumnZBBL", Visible = false };
            this.treeListColumnZBDJ = new TreeListColumn { Name = "treeListColumnZBDJ", Visible = false };
            this.treeListColumnZBHJ = new TreeListColumn { Name = "treeListColumnZBHJ", Visible = false };
            this.treeListColumnTBBL = new TreeListColumn { Name = "treeListColumnTBBL", Visible = false };
            this.treeListColumnTBDJ = new TreeListColumn { Name = "treeListColumnTBDJ", Visible = false };
            this.treeListColumnTBHJ = new TreeListColumn { Name = "treeListColumnTBHJ", Visible = false };
            this.CheckEditForZYXM = new RepositoryItemCheckEdit { ValueChecked = "True", ValueUnchecked = "False" };
            this.CheckEditForChose = new RepositoryItemCheckEdit { ValueChecked = "True", ValueUnchecked = "False" };
            this.repositoryItemCheckEdit1 = new RepositoryItemCheckEdit();
            this.repositoryItemComboBox1 = new RepositoryItemComboBox();
            this.repositoryItemComboBox2 = new RepositoryItemComboBox();
            this.repositoryItemComboBox3 = new RepositoryItemComboBox();
            this.repositoryItemMemoEdit1 = new RepositoryItemMemoEdit();
            this.repositoryItemTextEdit1 = new RepositoryItemTextEdit();
            this.repositoryItemTextEdit2 = new RepositoryItemTextEdit();
            this.riNone = new RepositoryItemTextEdit { ReadOnly = true };
            this.tlCompare.Columns.AddRange(new TreeListColumn[] {
                this.treeListColumnChose, this.treeListColumnZBBM, this.treeListColumnZBMC, this.treeListColumnZBJSS,
                this.treeListColumnZBFL, this.treeListColumnTBBH, this.treeListColumnTBMC, this.treeListColumnTBJSS,
                this.treeListColumnTBFL, this.treeListColumnResult, this.treeListColumn20, this.treeListColumnKongbai,
                this.treeListColumnZBBL, this.treeListColumnZBDJ, this.treeListColumnZBHJ, this.treeListColumnTBBL,
                this.treeListColumnTBDJ, this.treeListColumnTBHJ });
            this.tlCompare.RepositoryItems.AddRange(new RepositoryItem[] {
                this.CheckEditForZYXM, this.CheckEditForChose, this.repositoryItemCheckEdit1, this.repositoryItemComboBox1,
                this.repositoryItemComboBox2, this.repositoryItemComboBox3, this.repositoryItemMemoEdit1,
                this.repositoryItemTextEdit1, this.repositoryItemTextEdit2, this.riNone });
            this.tlCompare.CustomDrawNodeCell += new CustomDrawNodeCellEventHandler(this.tlCompare_CustomDrawNodeCell);
            this.tlCompare.CustomNodeCellEdit += new GetCustomNodeCellEditEventHandler(this.tlCompare_CustomNodeCellEdit);
            this.tlCompare.NodeCellStyle += new GetCustomNodeCellStyleEventHandler(this.tlCompare_NodeCellStyle);
            this.tlCompare.MouseDoubleClick += new MouseEventHandler(this.tlCompare_MouseDoubleClick);
            this.msrZJCSF = new ContextMenuStrip(this.components) { Name = "msrZJCSF" };
            this.miFocus = new ToolStripMenuItem { Name = "miFocus", Text = "定位" };
            this.toolStripMenuItem4 = new ToolStripSeparator { Name = "toolStripMenuItem4" };
            this.miCollapse = new ToolStripMenuItem { Name = "miCollapse", Text = "收缩" };
            this.miCollapseAll = new ToolStripMenuItem { Name = "miCollapseAll", Text = "收缩全部" };
            this.miCollapseDXGC = new ToolStripMenuItem { Name = "miCollapseDXGC", Text = "收缩单项工程" };
            this.miCollapseDWGC = new ToolStripMenuItem { Name = "miCollapseDWGC", Text = "收缩单位工程" };
            this.miExpand = new ToolStripMenuItem { Name = "miExpand", Text = "展开" };
            this.miExpandAll = new ToolStripMenuItem { Name = "miExpandAll", Text = "展开全部" };
            this.miExpandDXGC = new ToolStripMenuItem { Name = "miExpandDXGC", Text = "展开单项工程" };
            this.miExpandDWGC = new ToolStripMenuItem { Name = "miExpandDWGC", Text = "展开单位工程" };
            this.miCollapse.DropDownItems.AddRange(new ToolStripItem[] { this.miCollapseAll, this.miCollapseDXGC, this.miCollapseDWGC });
            this.miExpand.DropDownItems.AddRange(new ToolStripItem[] { this.miExpandAll, this.miExpandDXGC, this.miExpandDWGC });
            this.msrZJCSF.Items.AddRange(new ToolStripItem[] { this.miFocus, this.toolStripMenuItem4, this.miCollapse, this.miExpand });
            this.tlCompare.ContextMenuStrip = this.msrZJCSF;
            // The row menu runs the 费用项调整.* commands on this page's own tree.
            this.miCollapseAll.Click += (sender, e) => Actions.AdjustTreeListAction.PerformOn<Actions.AdjustCollapseAllAction>(this.tlCompare, "其他费", this.workspace);
            this.miCollapseDXGC.Click += (sender, e) => Actions.AdjustTreeListAction.PerformOn<Actions.AdjustCollapseDxgcAction>(this.tlCompare, "其他费", this.workspace);
            this.miCollapseDWGC.Click += (sender, e) => Actions.AdjustTreeListAction.PerformOn<Actions.AdjustCollapseDwgcAction>(this.tlCompare, "其他费", this.workspace);
            this.miExpandAll.Click += (sender, e) => Actions.AdjustTreeListAction.PerformOn<Actions.AdjustExpandAllAction>(this.tlCompare, "其他费", this.workspace);
            this.miExpandDXGC.Click += (sender, e) => Actions.AdjustTreeListAction.PerformOn<Actions.AdjustExpandDxgcAction>(this.tlCompare, "其他费", this.workspace);
            this.miExpandDWGC.Click += (sender, e) => Actions.AdjustTreeListAction.PerformOn<Actions.AdjustExpandDwgcAction>(this.tlCompare, "其他费", this.workspace);
            this.miFocus.Click += new EventHandler(this.miFocus_Click);
            this.treeListBand1 = new TreeListBand();
            this.treeListBand2 = new TreeListBand();
            this.treeListBand3 = new TreeListBand();
            this.treeListBand4 = new TreeListBand();
            this.treeListBand5 = new TreeListBand();
            this.treeListBand6 = new TreeListBand();
            this.treeListBand7 = new TreeListBand();
            this.treeListBand8 = new TreeListBand();
            this.treeListBand10 = new TreeListBand();
            this.treeListBand11 = new TreeListBand();
            this.treeListBand12 = new TreeListBand();
            this.treeListBand13 = new TreeListBand();
            this.treeListBand14 = new TreeListBand();
            this.treeListBand19 = new TreeListBand();
            this.treeListBand25 = new TreeListBand();
            this.treeListBand28 = new TreeListBand();
            this.treeListBand36 = new TreeListBand();
            this.treeListBand37 = new TreeListBand();
            this.treeListBand38 = new TreeListBand();
            this.treeListBand39 = new TreeListBand();
            this.treeListBand40 = new TreeListBand();
            this.treeListBand41 = new TreeListBand();
            this.treeListBand42 = new TreeListBand();
            this.Controls.Add(this.tlCompare);
            this.Name = "AdjustQTFUserControl";
            this.Size = new System.Drawing.Size(1200, 500);
            // The rows are shown when the page is first shown.
            this.Load += (sender, e) => this.LoadData(true);
        }

        #endregion
    }
}
