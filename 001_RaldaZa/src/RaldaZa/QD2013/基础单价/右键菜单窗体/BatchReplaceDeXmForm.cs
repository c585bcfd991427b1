/*
 * Replaces quota sub-items in bulk within a chosen scope. Init must run after WorkSpace is set,
 * because it builds the XmSelector from which btnSearch_Click later reads the catalog.
 * btnSelectMaterial_Click sets OldDeItem through AddRationDialog. btnSearch_Click fills both the
 * tree and the shared _rationData.Data list, and btnReplace_Click swaps every checked entry of
 * that list for AttemperBatchModify's result, then searches again. The remaining handlers keep
 * tree check marks and cell colours in step.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.Framework.Extension;

namespace RaldaZa.QD2013.基础单价.右键菜单窗体
{
    using RaldaZa.UIControl;
    using DevExpress.XtraEditors;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Nodes;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml.Linq;

    /// <summary>
    /// Finds quota sub-items inside the scope chosen in the selector and replaces the checked ones
    /// with the sub-item picked through btnSelectMaterial.
    /// </summary>
    public class BatchReplaceDeXmForm : Form
    {
        /// <summary>
        /// Backing field of OldDeItem. It is null until a sub-item is chosen, and btnReplace_Click
        /// does nothing while it is null.
        /// </summary>
        private RaldaZa.QD2013.Model.XmItem antf;
        private int beginColumnX;
        /// <summary>
        /// Backing field of WorkSpace. It is passed to AddRationDialog and read by Init, the
        /// search, and the node value handlers.
        /// </summary>
        private IDocumentWorkspace ante;
        private System.ComponentModel.IContainer components;
        private CheckBox chkBh;
        private CheckBox chkDj;
        private CheckBox chkDw;
        private CheckBox chkMc;
        private DevExpress.XtraEditors.SimpleButton btnReplace;
        private DevExpress.XtraEditors.SimpleButton btnSearch;
        private GroupBox groupBox1;
        private GroupBox groupControl1;
        private GroupBox groupControl2;
        private GroupBox groupControl3;
        private Button btnSelectMaterial;
        private Label lblMaterial;
        private Label lblOldMaterial;
        private Label lblTitle;
        private Label label1;
        private RaldaZa.UIControl.cxTreeList treeList1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn5;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn6;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn7;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn8;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn9;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        /// <summary>
        /// Set by Init. btnSearch_Click reads its catalog, so Init must have run before any search.
        /// </summary>
        private XmSelector _selector;
        /// <summary>
        /// Holds the sub-items found by the last search. Every search clears and refills it, and
        /// replacement edits it in place. The Check flags of its entries decide what
        /// GetSelectDeItems returns.
        /// </summary>
        private RationData _rationData = new RationData();
        private XmSelectionControl xmSelectionControl1;
        public BatchReplaceDeXmForm()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// Only XMCSF and FBFXQDX items pass. Search results use this to reset Check, and cell
        /// drawing uses it to grey out the items that fail.
        /// </summary>
        private bool FilterXm(XmItem xm)
        {
            return ((xm.ItemType == RaldaZa.QD2013.Model.ItemTypes.XMCSF) || (xm.ItemType == RaldaZa.QD2013.Model.ItemTypes.FBFXQDX));
        }

        private void btnReplace_Click(object sender, EventArgs e)
        {
            {
                // Without a chosen replacement, the click is ignored and no message is shown.
                if (OldDeItem == null)
                {
                    return;
                }
                // ToList materialises the selection before it is removed from Data. Without that,
                // removing would empty the items to replace.
                var rationList = this.GetSelectDeItems();
                rationList.ForEach(x => _rationData.Data.Remove(x));

                rationList.ForEach(x =>
                {
                    // Each result of AttemperBatchModify is put back into Data in place of the
                    // selection.
                    XmItem item = OldDeItem.AttemperBatchModify(x);

                    _rationData.Data.Add(item);
                    // Recalculation runs once for every replaced item, inside the loop.
                    RaldaZa.QD2013.Helpers.TreeListHelper.recalculate("QDGLSZ.QDGZMC@qdgl", "qd_20122013", "de_sgtjgz2013");
                });
                // Runs the search again so the tree shows the state after replacement.
                btnSearch.PerformClick();
                // The message also appears when nothing was checked, because an empty selection
                // skips both loops.
                MessageBox.Show("子目替换成功!");
            }
        }
        /// <summary>
        /// The tree is cleared in its own update block before being refilled.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            this.treeList1.BeginUpdate();

            this.treeList1.ClearNodes();

            this.treeList1.EndUpdate();

            var workSpace = this.WorkSpace;

            // GetCatalog is called on _selector, so this line depends on Init having run.
            var xmlCat = this._selector.GetCatalog();

            // One list is shared across all catalog roots and passed to every
            // FindRationLeafElementsX call.
            var list = this._rationData.Data;
            // Clearing here drops the previous search's items and their Check flags before
            // FindRationLeafElementsX refills the same list.
            list.Clear();

            this.treeList1.BeginUpdate();

            var root = xmlCat.GetFirstNode();

            // Walks the selector's catalog with GetFirstNode/GetNextNode until it returns null. An
            // empty catalog leaves the tree empty.
            while (null != root)
            {
                var fxgc = root.Element.ToFxgc();

                // 找子合计
                var rationElements = RaldaZa.QD2013.Helpers.TreeListHelper.FindRationLeafElementsX(fxgc, workSpace, list);

                foreach (var element in rationElements)
                {
                    // Each found element becomes a top-level node, since the parent argument is
                    // null.
                    this.treeList1.AppendNode(element, null);
                }

                root = xmlCat.GetNextNode();
            }

            // Declared as null first so the lambda can call itself for child nodes.
            Action<TreeListNodes> findDeItemAction = null;

            findDeItemAction = nodes =>
            {
                foreach (var n in nodes.Cast<TreeListNode>())
                {
                    // Nodes without an Element value are skipped, but their children are still
                    // visited by the recursive call below.
                    var element = n.GetValue("Element") as XElement;

                    // 如果是定额项目的话
                    if (element != null && element.IsFeeItem())
                    {
                        // GetInstance gives the XmItem whose ItemType FilterXm tests.
                        var xm = RaldaZa.QD2013.Model.XmItem.GetInstance(element);
                        // Fee items that pass FilterXm start unchecked after every search.
                        if (this.FilterXm(xm))
                        {
                            n.SetValue("Check", false);
                        }
                    }
                    // Recursing into every node's children lets the reset reach every depth of the
                    // tree.
                    findDeItemAction(n.Nodes);
                }
            };

            findDeItemAction(this.treeList1.Nodes);

            // The append loop and the Check reset both run inside this one update block, so the
            // tree redraws once here.
            this.treeList1.EndUpdate();
        }
        /// <summary>
        /// Loads the sub-item chosen in AddRationDialog as the replacement and shows its structure
        /// in the tree. Nothing changes if the dialog is not confirmed with OK.
        /// </summary>
        private void btnSelectMaterial_Click(object sender, EventArgs e)
        {
            // The dialog lists rations from this.ante, the same workspace that WorkSpace returns.
            AddRationDialog dialog = new AddRationDialog(this.ante);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // The chosen item is turned into a string first. DeserializeObject at the end
                // reads either this string or its rebuilt form.
                var jsonString = RaldaZa.QD2013.Models.Commands.ReplacedRationEntry.AntiTransform(dialog.SelectedItem);

                // Takes the first transformation entry that contains '@'.
                var xm = RaldaZa.QD2013.Models.Commands.ReplacedRationEntry.
                    dataTransformationModel.Find(x => x.Contains("@"));

                // The string is rebuilt through StringToXml and AntiTransform only when the found
                // entry contains '@'. Otherwise the first AntiTransform result is used as it is.
                if (xm.Contains("@"))
                {
                    var jsonObject = RaldaZa.QD2013.Models.Commands.ReplacedRationEntry.Transform(x =>
                    {
                        // Names without '@' get the suffix of that entry. With "A@B" as the entry,
                        // "C" becomes "C@B".
                        if (x.Contains("@")) return x;
                        else return x + @"@" + xm.Split('@')[1];
                    });

                    var xml = RaldaZa.QD2013.Models.Commands.ReplacedRationEntry.StringToXml(jsonString);

                    jsonString = RaldaZa.QD2013.Models.Commands.ReplacedRationEntry.AntiTransform(xml);
                }

                // Deserialising creates a new XmItem, so later changes to OldDeItem do not reach
                // the dialog's own item.
                var xmItem = Newtonsoft.Json.JsonConvert.DeserializeObject<RaldaZa.QD2013.Model.XmItem>(jsonString);

                // The monitor starts before the tree is rebuilt, so the changes made during the
                // rebuild are seen by Monitor.
                var mementoes = new RaldaZa.QD2013.Model.GenAndSetMementoMonitor(this.WorkSpace);
                mementoes.StartMonitor();

                // The frozener is disposed when the using block ends, including when traversal
                // throws.
                using (new RaldaZa.UIControl.TreeListNodeFrozener(treeList1))
                {
                    // Only the tree is cleared here. _rationData.Data keeps the last search's
                    // items and Check flags, and btnReplace_Click works from those.
                    treeList1.ClearNodes();
                    TreeListNode emptyNode = null;
                    NodeIterator.Traverse(xmItem.ToFyfxGc().GetFirstNode(), (node) =>
                    {
                        // emptyNode is reassigned each time, so every node becomes a child of the
                        // previous one. Traversing A, B, C yields the chain A > B > C.
                        emptyNode = treeList1.AppendNode(node.Element, emptyNode);
                    });
                }

                // "@DEState=" is stripped from what the monitor records.
                mementoes.MonitorRecords(x => x.Replace("@DEState=", ""));

                // OldDeItem is the replacement that btnReplace hands to AttemperBatchModify. The
                // label shows an empty string when the name is empty.
                this.OldDeItem = xmItem;
                this.lblOldMaterial.Text = string.IsNullOrEmpty(xmItem.ItemName) ? "" : xmItem.ItemName;
            }
        }
        /// <summary>
        /// Copies a parent's check state to every descendant, depth first. A parent whose Checked
        /// is true checks all of them, and any other parent unchecks all of them.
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
        /// Recomputes the parent's state from its children, then climbs toward the root.
        /// </summary>
        private void CheckParentNodeByChildNode(TreeListNode node)
        {
            if (node == null || node.ParentNode == null) return;
            var parent = node.ParentNode;
            // A recount happens only when the node itself is a leaf. For a node with children the
            // climb continues without changing anything, so ancestors above the first parent keep
            // their state.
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
                // With 3 siblings of which 2 are checked, 2 < 3 and 2 > 0 give Indeterminate. With
                // 0 checked the parent is Unchecked, and with 3 checked it is Checked.
                parent.CheckState = ((intCheckedCount < parent.Nodes.Count) &&
                    (intCheckedCount > 0)) ? CheckState.Indeterminate :
                    (intCheckedCount == 0 ? CheckState.Unchecked : CheckState.Checked);


            }

            // The recursion ends at a root node, whose ParentNode is null.
            CheckParentNodeByChildNode(parent);
        }
        /// <summary>
        /// Joins "/" plus each element name in the order Walk yields them. Names "a" and "b" give
        /// "/a/b".
        /// </summary>
        private string GetCalatagPath(RaldaZa.QD2013.Model.Fxgc fxgc)
        {
            return fxgc.Walk(x => "/" + x.GetElementName()).AggregateString((x, y) => x + y);
        }
        /// <summary>
        /// Needs WorkSpace set and an xmxx child whose ItemName is 项目信息. It clones the default
        /// XmItem, fills that clone's defaults from the node, and binds a new XmSelector to the
        /// selection control.
        /// </summary>
        public void Init()
        {
            var wk = this.WorkSpace;
            var xm = RaldaZa.QD2013.Model.XmItem.GetInstance().Clone();
            var xmxxNode = wk.GetNode("xmxx/*[ItemName='项目信息']");
            var xmxxElement = xmxxNode.SelectSingleNode<XElement>();
            DianZiWinform.ZltJi.设置默认属性值.SetDefaultValue(xm, xmxxElement);
            this._selector = new XmSelector();
            this._selector.Init(null, xm);
            this.xmSelectionControl1.Init(this._selector);
        }
        public void LoadData()
        {
        }
        private void OnGetNodeValue(object sender, GetNodeValueEventArgs e)
        {
            // A null or empty FillUdf shows "" without evaluating. Anything else is evaluated
            // against the workspace.
            e.Value = string.IsNullOrEmpty((string)e.Node.GetValue("FillUdf")) ? ((object)"") : this.WorkSpace.Evaluate((string)e.Node.GetValue("FillUdf"));
        }
        /// <summary>
        /// Stores the entered value as the node's FillUdf. OnGetNodeValue evaluates it on the next
        /// read, so the column shows the result while the node keeps the expression.
        /// </summary>
        private void OnSetNodeValue(object sender, SetNodeValueEventArgs e)
        {
            e.Node.SetValue("FillUdf", e.Value);
        }
        private void repositoryItemCheckEdit1_EditValueChanged(object sender, EventArgs e)
        {
            // Closing the editor first commits the check value to the node before it is pushed
            // down. Focus is then restored.
            this.treeList1.CloseEditor();
            // With no focused node the editor is still closed, but nothing is propagated.
            if (this.treeList1.FocusedNode != null)
            {
                TreeListNode focusedNode = this.treeList1.FocusedNode;
                this.treeList1.CloseEditor();
                // Only descendants are updated here; ancestors are not recounted.
                this.CheckChildNodeByParentNode(this.treeList1.FocusedNode);
                this.treeList1.FocusedNode = focusedNode;
            }
        }
        /// <summary>
        /// Selection comes from each XmItem's own Check value, and only entries whose Check is true
        /// are returned.
        /// </summary>
        private List<XmItem> GetSelectDeItems()
        {
            return _rationData.Data.Where(x => x.Check == true).ToList();
        }
        /// <summary>
        /// Depth-first search for the first node whose catalog path equals that of the catalog's
        /// first entry. Returns null when none matches. First throws on an empty Catalogs.
        /// </summary>
        private TreeListNode IsSameCalatagNode(RaldaZa.QD2013.Model.GcCatalog catalog)
        {
            var fxgc = catalog.Catalogs.First().Fxgc;
            var name = GetCalatagPath(fxgc);

            TreeListNode found = null;
            Action<TreeListNodes> findDeItemAction = null;
            findDeItemAction = nodes =>
            {
                foreach (var node in nodes.Cast<TreeListNode>())
                {
                    // Stops outer loops once a deeper call has found a match.
                    if (found != null)
                    {
                        return;
                    }
                    var element = node.GetValue("Element") as XElement;
                    // Paths are compared as exact strings, so "/a/b" does not match "/a/b/c".
                    if (element != null && GetCalatagPath(element.ToFxgc()) == name)
                    {
                        found = node;
                        return;
                    }
                    findDeItemAction(node.Nodes);
                }
            };

            findDeItemAction(this.treeList1.Nodes);

            return found;
        }
        /// <summary>
        /// Reads the element from node.Tag, whereas the other handlers read the Element column.
        /// </summary>
        private void treeList1_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {         
            var node = e.Node;

            // Nodes without a Tag get no colouring, but the Check column is still blanked below.
            if (node != null && node.Tag != null)
            {
                var element = node.Tag as XElement;

                // Fee items that fail FilterXm are drawn grey.
                if (element.IsFeeItem())
                {
                    var xm=XmItem.GetInstance(element);
                    if (!this.FilterXm(xm))
                    {
                        e.Appearance.ForeColor = Color.LightGray;
                    }
                }
                else if(node.ParentNode !=  null)
                {
                    // A non-fee node below the root is drawn grey when none of its direct children
                    // is checked, so a non-fee node without children is always grey.
                    var x = true;

                    foreach (TreeListNode n in node.Nodes)
                    {
                        if (n.Checked == true)
                            x = false;
                    }

                    if (x == true)
                    {
                        e.Appearance.ForeColor = Color.LightGray;
                    }
                }
            }

            // The Check column shows only the check box, never text.
            if (e.Column.FieldName == "Check")
            {
                e.CellText = "";
            }
        }
        /// <summary>
        /// Acts only on double-clicks inside the Check column. It then pushes the focused node's
        /// state down to its descendants, as the check editor handler does.
        /// </summary>
        private void treeList1_DoubleClick(object sender, EventArgs e)
        {
            TreeList tl = sender as TreeList;
            // Cursor.Position is in screen coordinates, so it is converted to the tree's client
            // coordinates before hit testing.
            TreeListHitInfo hi = tl.CalcHitInfo(tl.PointToClient(Cursor.Position));
            if (hi.Column != null && hi.Column.FieldName == "Check")
            {
                XElement _CurrentXML = (tl.FocusedNode).GetValue("Element") as XElement;
                // Double-clicks on nodes without an Element are ignored.
                if (_CurrentXML == null)
                {
                    return;
                }

                // Propagation starts from FocusedNode, not from the hit node.
                CheckChildNodeByParentNode(((TreeList)sender).FocusedNode);
            }
        }
        /// <summary>
        /// Any exception thrown while styling is caught, and the cell keeps whatever style was set
        /// before it.
        /// </summary>
        private void treeList1_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            var element = e.Node.GetValue("Element") as XElement;
            try
            {
                // Branch order matters: complex items are red before any other rule. Terminal
                // items are hidden unless they are fee items. Only after that do ItemType 1, 2 and
                // 3+ get their heading colours.
                if (element.IsComplexItem())
                {
                    e.Appearance.ForeColor = Color.Red;
                }
                else if (element.IsTerminalItem())
                {
                   // A terminal node is hidden unless it is a fee item. Terminal fee items stay
                   // visible with the default colour.
                   if (!element.IsFeeItem())
                   {
                        e.Node.Visible = false;
                   }
                  
                }
                // --一级标题/一级标题级别的节点
                else if (element.GetAttributeValue("ItemType").ParseInt16() == 1)
                {
                    e.Appearance.ForeColor = Color.BlueViolet;
                    // A new Font is built from the current one, with Bold as its only style.
                    e.Appearance.Font = new System.Drawing.Font(e.Appearance.Font, FontStyle.Bold);
                }
                else if (element.GetAttributeValue("ItemType").ParseInt16() == 2)
                {
                    e.Appearance.ForeColor = Color.ForestGreen;
                    e.Appearance.Font = new System.Drawing.Font(e.Appearance.Font, FontStyle.Bold);
                }
                else if (element.GetAttributeValue("ItemType").ParseInt16() >= 3)
                {
                    e.Appearance.ForeColor = Color.Coral;
                    e.Appearance.Font = new System.Drawing.Font(e.Appearance.Font, FontStyle.Bold);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Disposes the components container only when disposing is true, then lets the base form
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the form with the selection control on the left, the result tree on the right,
        /// and the buttons in the top groups. The Check column edits through
        /// repositoryItemCheckEdit1, whose EditValueChanged handler pushes check marks down to
        /// child nodes.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnReplace = new DevExpress.XtraEditors.SimpleButton();
            this.btnSelectMaterial = new System.Windows.Forms.Button();
            this.lblMaterial = new System.Windows.Forms.Label();
            this.lblOldMaterial = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupControl1 = new System.Windows.Forms.GroupBox();
            this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl2 = new System.Windows.Forms.GroupBox();
            this.xmSelectionControl1 = new RaldaZa.UIControl.XmSelectionControl();
            this.groupControl3 = new System.Windows.Forms.GroupBox();
            this.treeList1 = new RaldaZa.UIControl.cxTreeList();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn5 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn6 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn7 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn8 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn9 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.chkMc = new System.Windows.Forms.CheckBox();
            this.chkBh = new System.Windows.Forms.CheckBox();
            this.chkDw = new System.Windows.Forms.CheckBox();
            this.chkDj = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.groupControl1.SuspendLayout();
            this.groupControl2.SuspendLayout();
            this.groupControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnReplace);
            this.groupBox1.Controls.Add(this.btnSelectMaterial);
            this.groupBox1.Controls.Add(this.lblMaterial);
            this.groupBox1.Controls.Add(this.lblOldMaterial);
            this.groupBox1.Controls.Add(this.lblTitle);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.groupBox1.Size = new System.Drawing.Size(798, 249);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // btnReplace
            // 
            this.btnReplace.Location = new System.Drawing.Point(530, 210);
            this.btnReplace.Name = "btnReplace";
            this.btnReplace.Size = new System.Drawing.Size(75, 23);
            this.btnReplace.TabIndex = 7;
            this.btnReplace.Text = "替换子目(&R)";
            this.btnReplace.Click += new System.EventHandler(this.btnReplace_Click);
            // 
            // btnSelectMaterial
            // 
            this.btnSelectMaterial.Location = new System.Drawing.Point(177, 99);
            this.btnSelectMaterial.Name = "btnSelectMaterial";
            this.btnSelectMaterial.Size = new System.Drawing.Size(27, 20);
            this.btnSelectMaterial.TabIndex = 10;
            this.btnSelectMaterial.Text = "...";
            this.btnSelectMaterial.UseVisualStyleBackColor = true;
            this.btnSelectMaterial.Click += new System.EventHandler(this.btnSelectMaterial_Click);
            // 
            // lblMaterial
            // 
            this.lblMaterial.AutoSize = true;
            this.lblMaterial.Location = new System.Drawing.Point(85, 102);
            this.lblMaterial.Name = "lblMaterial";
            this.lblMaterial.Size = new System.Drawing.Size(65, 12);
            this.lblMaterial.TabIndex = 9;
            this.lblMaterial.Text = "选择子目：";
            // 
            // lblOldMaterial
            // 
            this.lblOldMaterial.AutoSize = true;
            this.lblOldMaterial.Location = new System.Drawing.Point(214, 102);
            this.lblOldMaterial.Name = "lblOldMaterial";
            this.lblOldMaterial.Size = new System.Drawing.Size(0, 12);
            this.lblOldMaterial.TabIndex = 8;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(85, 54);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(53, 12);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "源：实例";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(85, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "选择目标：";
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.btnSearch);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupControl1.Location = new System.Drawing.Point(0, 324);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.groupControl1.Size = new System.Drawing.Size(798, 44);
            this.groupControl1.TabIndex = 1;
            this.groupControl1.TabStop = false;
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(8, 20);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(79, 23);
            this.btnSearch.TabIndex = 2;
            this.btnSearch.Text = "查找子目(&F)";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.xmSelectionControl1);
            this.groupControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl2.Location = new System.Drawing.Point(0, 0);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.groupControl2.Size = new System.Drawing.Size(222, 347);
            this.groupControl2.TabIndex = 4;
            this.groupControl2.TabStop = false;
            this.groupControl2.Text = "选择范围(&P)";
            // 
            // xmSelectionControl1
            // 
            this.xmSelectionControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xmSelectionControl1.Location = new System.Drawing.Point(3, 17);
            this.xmSelectionControl1.Name = "xmSelectionControl1";
            this.xmSelectionControl1.Size = new System.Drawing.Size(216, 327);
            this.xmSelectionControl1.TabIndex = 0;
            // 
            // groupControl3
            // 
            this.groupControl3.Controls.Add(this.treeList1);
            this.groupControl3.Dock = System.Windows.Forms.DockStyle.Right;
            this.groupControl3.Location = new System.Drawing.Point(222, 0);
            this.groupControl3.Name = "groupControl3";
            this.groupControl3.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.groupControl3.Size = new System.Drawing.Size(576, 347);
            this.groupControl3.TabIndex = 5;
            this.groupControl3.TabStop = false;
            this.groupControl3.Text = "工程子目(&H)";
            // 
            // treeList1
            // 
            this.treeList1.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1,
            this.treeListColumn2,
            this.treeListColumn3,
            this.treeListColumn4,
            this.treeListColumn5,
            this.treeListColumn6,
            this.treeListColumn7,
            this.treeListColumn8,
            this.treeListColumn9});
            this.treeList1.CustomizationFormSearchBoxVisible = true;
            this.treeList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeList1.Location = new System.Drawing.Point(3, 17);
            this.treeList1.Name = "treeList1";
            this.treeList1.OptionsSelection.MultiSelect = true;
            this.treeList1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.treeList1.Size = new System.Drawing.Size(570, 327);
            this.treeList1.TabIndex = 0;
            this.treeList1.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.treeList1_CustomDrawNodeCell);
            this.treeList1.DoubleClick += new System.EventHandler(this.treeList1_DoubleClick);
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Caption = "Check";
            this.repositoryItemCheckEdit1.EditValueChanged += new System.EventHandler(this.repositoryItemCheckEdit1_EditValueChanged);
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.Caption = "名称";
            this.treeListColumn1.FieldName = "TreeListColumn1";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 0;
            // 
            // treeListColumn2
            // 
            this.treeListColumn2.Caption = "单位";
            this.treeListColumn2.FieldName = "FillUdf";
            this.treeListColumn2.Name = "treeListColumn2";
            this.treeListColumn2.Visible = true;
            this.treeListColumn2.VisibleIndex = 1;
            // 
            // treeListColumn3
            // 
            this.treeListColumn3.Caption = "单价";
            this.treeListColumn3.FieldName = "TreeListColumn3";
            this.treeListColumn3.Name = "treeListColumn3";
            this.treeListColumn3.Visible = true;
            this.treeListColumn3.VisibleIndex = 2;
            // 
            // treeListColumn4
            // 
            this.treeListColumn4.Caption = "编码";
            this.treeListColumn4.Name = "treeListColumn4";
            this.treeListColumn4.Visible = true;
            this.treeListColumn4.VisibleIndex = 3;
            // 
            // treeListColumn5
            // 
            this.treeListColumn5.Caption = "类别";
            this.treeListColumn5.Name = "treeListColumn5";
            this.treeListColumn5.Visible = true;
            this.treeListColumn5.VisibleIndex = 4;
            // 
            // treeListColumn6
            // 
            this.treeListColumn6.Caption = "单位";
            this.treeListColumn6.Name = "treeListColumn6";
            this.treeListColumn6.Visible = true;
            this.treeListColumn6.VisibleIndex = 5;
            // 
            // treeListColumn7
            // 
            this.treeListColumn7.Caption = "类型";
            this.treeListColumn7.Name = "treeListColumn7";
            this.treeListColumn7.Visible = true;
            this.treeListColumn7.VisibleIndex = 6;
            // 
            // treeListColumn8
            // 
            this.treeListColumn8.Caption = "选中";
            this.treeListColumn8.ColumnEdit = this.repositoryItemCheckEdit1;
            this.treeListColumn8.FieldName = "Check";
            this.treeListColumn8.Name = "treeListColumn8";
            this.treeListColumn8.Visible = true;
            this.treeListColumn8.VisibleIndex = 7;
            this.treeListColumn8.Width = 62;
            // 
            // treeListColumn9
            // 
            this.treeListColumn9.Caption = "treeListColumn9";
            this.treeListColumn9.FieldName = "Element";
            this.treeListColumn9.Name = "treeListColumn9";
            // 
            // chkMc
            // 
            this.chkMc.AutoSize = true;
            this.chkMc.Location = new System.Drawing.Point(344, 101);
            this.chkMc.Name = "chkMc";
            this.chkMc.Size = new System.Drawing.Size(60, 16);
            this.chkMc.TabIndex = 13;
            this.chkMc.Text = "按名称";
            this.chkMc.UseVisualStyleBackColor = true;
            // 
            // chkBh
            // 
            this.chkBh.AutoSize = true;
            this.chkBh.Location = new System.Drawing.Point(418, 101);
            this.chkBh.Name = "chkBh";
            this.chkBh.Size = new System.Drawing.Size(60, 16);
            this.chkBh.TabIndex = 14;
            this.chkBh.Text = "按编号";
            this.chkBh.UseVisualStyleBackColor = true;
            // 
            // chkDw
            // 
            this.chkDw.AutoSize = true;
            this.chkDw.Location = new System.Drawing.Point(492, 101);
            this.chkDw.Name = "chkDw";
            this.chkDw.Size = new System.Drawing.Size(60, 16);
            this.chkDw.TabIndex = 15;
            this.chkDw.Text = "按单位";
            this.chkDw.UseVisualStyleBackColor = true;
            // 
            // chkDj
            // 
            this.chkDj.AutoSize = true;
            this.chkDj.Location = new System.Drawing.Point(567, 101);
            this.chkDj.Name = "chkDj";
            this.chkDj.Size = new System.Drawing.Size(60, 16);
            this.chkDj.TabIndex = 16;
            this.chkDj.Text = "按单价";
            this.chkDj.UseVisualStyleBackColor = true;
            // 
            // BatchReplaceDeXmForm
            // 
            this.BackColor = System.Drawing.Color.Honeydew;
            this.ClientSize = new System.Drawing.Size(798, 368);
            this.Controls.Add(this.chkDj);
            this.Controls.Add(this.chkDw);
            this.Controls.Add(this.chkBh);
            this.Controls.Add(this.chkMc);
            this.Controls.Add(this.groupControl3);
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.groupBox1);
            this.Name = "BatchReplaceDeXmForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "子目批量替换";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupControl1.ResumeLayout(false);
            this.groupControl2.ResumeLayout(false);
            this.groupControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Must be set before Init, a search, or a ration selection. The same workspace goes to
        /// AddRationDialog and to GenAndSetMementoMonitor.
        /// </summary>
        public IDocumentWorkspace WorkSpace
        {
            get
            {
                return this.ante;
            }
            set
            {
                this.ante = value;
            }
        }

        /// <summary>
        /// The replacement sub-item. btnSelectMaterial_Click sets it, and code outside the form can
        /// also set it before btnReplace_Click runs.
        /// </summary>
        public XmItem OldDeItem
        {
            get
            {
                return this.antf;
            }
            set
            {
                this.antf = value;
            }
        }
    }
}
