/*
 * Shows a project's items in a tree, lets the user tick rows, and then sets or clears a flag on
 * the ticked HLItem rows through SetJxStagnated. SelectorInit connects the selection control to
 * the workspace and fills ViewModelList. The tree displays that list through its Key and ParentKey
 * fields, and a change of selection refills it. Ticking a box copies the new state down to every
 * descendant node, then recomputes each ancestor from its children. Set and unset first check the
 * ticked rows, then write the flag, offer to recalculate the whole document and close; on close
 * the workspace is marked modified when SelectedJxItems holds any item.
 */
using RaldaZa.QD2013.Model;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.工程量.Forms
{
    public class JxStagnatedForm : Form
    {
        /// <summary>
        /// Shared instance handed out by GetInstance; nothing in this class resets it, so
        /// SelectedJxItems and the tree contents carry over between uses of the dialog.
        /// </summary>
        private static JxStagnatedForm _form = null;
        /// <summary>
        /// Assigned in SelectorInit; ProjectItems and ReCalc dereference it, so they depend on
        /// SelectorInit having succeeded first.
        /// </summary>
        XmSelector _selector;
        /// <summary>
        /// The tree's DataSource is bound to this exact list object in InitializeComponent, so it
        /// must be cleared and refilled in place, never replaced; rows become a hierarchy through
        /// Key and ParentKey, not through SubItems.
        /// </summary>
        private List<ViewModel> ViewModelList { get; set; } = new List<ViewModel>();
        /// <summary>
        /// 选中的数据
        /// </summary>
        public List<HLItem> SelectedJxItems { get; private set; }
        public JxStagnatedForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Created on first call; later calls return the same form.
        /// </summary>
        public static JxStagnatedForm GetInstance()
        {
            if (_form == null)
                _form = new JxStagnatedForm();
            return _form;
        }

        /// <summary>
        /// Call before the dialog is shown. It returns false, after a message, when the control's
        /// workspace is not a DocumentWorkspace with a Document; on success the tree holds the
        /// current selection's items and true is returned.
        /// </summary>
        public bool SelectorInit()
        {
            // The workspace must be an enabled ExcelCopyWorkSpace. Otherwise nothing is set up and
            // the caller gets false.
            if (xmSelectionControl1.GetWorkspace() == null)
                xmSelectionControl1.Workspace = Workspace;
            // The as-cast gives null for any other workspace type, so a missing workspace and a
            // wrong type both fail this test the same way.
            if (!((xmSelectionControl1.GetWorkspace() as DocumentWorkspace) is DocumentWorkspace xls && xls.Document != null))
            {
                MessageBox.Show("项目工作区不可用");
                return false;
            }
            // Workspace must be set here before ReCalc or FormClosed use it.
            Workspace = xmSelectionControl1.GetWorkspace();
            // A selector is created only the first time; later calls reuse it together with
            // whatever selection it already holds.
            if (xmSelectionControl1.GetSelectorControl() == null)
                xmSelectionControl1.Init(new XmSelector { Workspace = Workspace });
            _selector = xmSelectionControl1.GetSelectorControl();
            // The tree is rebuilt on every successful call, so ticks made before are lost.
            TreeListInit(ProjectItems());
            return true;
        }

        /// <summary>
        /// Rebuilds the tree from scratch: the old nodes and rows are removed, each top item is
        /// added with its descendants, and then the bound control is told to reload and expand.
        /// </summary>
        private void TreeListInit(IEnumerable<XmItem> datas)
        {
            tlItems.Nodes.Clear();
            // Clearing here restarts keys at 1, because ViewModelInit derives each Key from the
            // list's current count.
            ViewModelList.Clear();
            foreach (XmItem item in datas)
            {
                ViewModelInit(item, null);
            }
            tlItems.RefreshDataSource();
            tlItems.ExpandAll();
        }

        /// <summary>
        /// The top items of the chosen range: every catalog of the project (整个工程), else the
        /// selector's catalog (the workspace's active catalog) with the catalogs under it.
        /// </summary>
        private IEnumerable<XmItem> ProjectItems()
        {
            // The whole-project selection takes the document's top items; any other selection
            // takes its catalog's top items, and a null catalog gives an empty tree.
            if (_selector.SelectionType == XmSelectionType.Gc)
                return Workspace.Document.GetXmItems(false);
            var catalog = _selector.GetCatalog();
            return catalog == null ? Enumerable.Empty<XmItem>() : catalog.GetXmItems(false);
        }
        /// <summary>
        /// 初始化ViewModel数据，根据当前项目，通过递归方式查找所有后代；
        /// </summary>
        /// <param name="xmItem"></param>
        /// <param name="node"></param>
        /// <param name="check"></param>
        /// <returns></returns>
        private bool ViewModelInit(Element element, ViewModel node, bool check = false)
        {
            // An item left out of the calculation is skipped along with its whole subtree,
            // since recursion stops here.
            var xmItem = element as XmItem;
            if (xmItem != null && xmItem.IsExcludeCalc)
                return false;
            // Keys are handed out before the children are visited, so a parent always gets a
            // smaller key than its descendants. Example: top row A gets 1; its child B gets 2 with
            // ParentKey 1; B's child D gets 3 with ParentKey 2; A's next child C gets 4 with
            // ParentKey 1. Top rows get a null ParentKey.
            var currentnode = new ViewModel(element) { Key = ViewModelList.Count + 1, ParentKey = node?.Key };
            ViewModelList.Add(currentnode);

            // Every row starts checked.
            currentnode.Checked = true;
            // Sub-items come before HLItems, which fixes their key order; an element that is not
            // an XmItem has no children and ends the branch.
            var childrenC = xmItem == null ? new Element[0] : xmItem.XmItems.Cast<Element>().Concat(xmItem.HLItems).ToArray();
            foreach (var child in childrenC)
            {
                ViewModelInit(child, currentnode, check);
            }
            // The parent's SubItems receives a child only after that child's whole subtree is
            // built; excluded items return earlier and are never added.
            node?.SubItems.Add(currentnode);
            return true;
        }

        /// <summary>
        /// Raised by the selection control's XmChanged; before SelectorInit has run there is no
        /// selector and the event is ignored.
        /// </summary>
        public void SelectionControl_SectionChange(object sender, EventArgs e)
        {
            if (_selector != null)
                TreeListInit(ProjectItems());
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel leaves SelectedJxItems null.
            SelectedJxItems = null;
            // FormClosed still runs after this, but with SelectedJxItems null it leaves IsModified
            // unchanged.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void SetGcCheck()
        {
            var ret = new List<XmItem>();

            void add(XmItem p)
            {
                ret.Add(p);
                p.XmItems.ToList().ForEach(add);
            }
        }

        /// <summary>
        /// Flattens depth-first, so each item comes before its descendants.
        /// </summary>
        private List<XmItem> GetXmItems(GcCatalog catalog, XmListType listType)
        {
            var ret = new List<XmItem>();
            // The local function declared after the return can be used here because C# local
            // functions are visible throughout their enclosing method. Example: top items A and B,
            // where A has child A1, gives A, A1, B.
            catalog.GetXmItems(listType).ToList().ForEach(add);
            return ret;

            void add(XmItem p)
            {
                ret.Add(p);
                p.XmItems.ToList().ForEach(add);
            }
        }

        private void OnGetNodeValue(object sender, RaldaZa.UIControl.GetNodeValueEventArgs e)
        {
            // Column FieldNames such as "Element|MC" or "Checked" are resolved by the row model,
            // not by the tree's own binding.
            ViewModel viModel = (ViewModel)e.Node.TreeList.GetDataRecordByNode(e.Node);
            e.NodeValue = viModel.GetPropertyValue(e.Column.FieldName);
        }

        private void OnSetNodeValue(object sender, RaldaZa.UIControl.SetNodeValueEventArgs e)
        {
        }
        /// <summary>
        /// 通过父节点设置所有后代节点的关联状态
        /// </summary>
        /// <param name="nodes"></param>
        private void CheckChildNodeByParentNode(TreeListNode nodes)
        {
            // A null node ends the recursion.
            if (nodes == null)
                return;
            ViewModel vi = (ViewModel)tlItems.GetDataRecordByNode(nodes);
            // Each child is given the parent's value before its own children are visited, so the
            // value reaches every level of the subtree.
            foreach (TreeListNode child in nodes.Nodes)
            {
                ((ViewModel)tlItems.GetDataRecordByNode(child)).Checked = vi.Checked;
                CheckChildNodeByParentNode(child);
            }
        }

        /// <summary>
        /// 通过子节点设置所有父代节点的全体关联状态
        /// </summary>
        /// <param name="node"></param>
        private void CheckParentNodeByChildNode(TreeListNode node)
        {
            if (node == null)
                return;
            // All over an empty child list is true, so a childless node passed here would become
            // checked; the callers only pass a parent of the focused node, which always has at
            // least that child.
            ViewModel vi = (ViewModel)tlItems.GetDataRecordByNode(node);
            // A parent counts as checked only when every child is checked. Recursion ends above
            // the root, where ParentNode is null.
            vi.Checked = node.Nodes.Cast<TreeListNode>()
                .All(x => ((ViewModel)tlItems.GetDataRecordByNode(x)).Checked);
            // Each ancestor is recomputed only after the level below it. Example: parent P with X
            // checked and Y unchecked is false; checking Y makes P true, and P's own parent is
            // then recomputed from P's new value.
            CheckParentNodeByChildNode(node.ParentNode);
        }

        private void tlItems_NodeCellStyle(object sender, DevExpress.XtraTreeList.GetCustomNodeCellStyleEventArgs e)
        {
            ViewModel vi = (ViewModel)tlItems.GetDataRecordByNode(e.Node);

            // Only the name column and the IsJx column are greyed.
            if (new int[]
            {
                tlItems.Columns.IndexOf(treeListColumn1),
                tlItems.Columns.IndexOf(treeListColumn7)
            }.Contains(e.Column.AbsoluteIndex))
            {
                // IsQdDeZx is true for XmItem rows, so those rows are greyed while HLItem rows
                // keep the default colour.
                if (vi.IsQdDeZx)
                    e.Appearance.BackColor = Color.LightGray;
            }
        }

        private void repositoryItemCheckEdit1_EditValueChanging(object sender, ChangingEventArgs e)
        {
            // The row is taken from the focused node, so this relies on the edited check box being
            // on the focused row.
            ViewModel vi = (ViewModel)tlItems.GetDataRecordByNode(tlItems.FocusedNode);
            // The new state is the inverse of OldValue. It is stored on the model first so the
            // downward pass copies it to descendants. The upward pass then recomputes each
            // ancestor from its children.
            vi.Checked = !Convert.ToBoolean(e.OldValue);
            CheckChildNodeByParentNode(tlItems.FocusedNode);
            CheckParentNodeByChildNode(tlItems.FocusedNode.ParentNode);
        }

        private List<HLItem> GetAllValidJxItem()
        {
            var nodes = tlItems.GetNodeList();
            // XmItem rows are left out whatever their tick, so only HLItem rows and any other
            // element kinds are checked and returned.
            var viExcetpd = nodes.Select(x => (ViewModel)tlItems.GetDataRecordByNode(x))
                .Where(x => (!x.IsQdDeZx));

            // Any row without variables or a note whose IsJx is false blocks the whole set or
            // unset. Names are joined one per line; a non-GcXmz row adds an empty line. Aggregate
            // has at least one element because Any passed.
            var vi1 = viExcetpd.Where(x => x.Checked && x.IsJx == false);
            // Any ticked row whose IsJx is false stops the whole operation with a message and a
            // null result; rows that are not ClItem add an empty name.
            if (vi1.Any())
            {
                MessageBox.Show(vi1.Select(x => x.Element is ClItem cl ? cl.MC : string.Empty).Aggregate((z, y) => z + y + @"
") + @"以上项目的取费标记还没有设置");
                return null;
            }

            // Only HLItem elements are returned; other valid rows are dropped without a message.
            return viExcetpd.Where(x => x.Checked).Select(x => x.Element).OfType<HLItem>().ToList();
        }

        private void btnSet_Click(object sender, EventArgs e)
        {
            // True sets the flag on every returned item; btnUnSet passes false to clear it.
            SetOrUnSet(true);
            // The dialog closes even when validation returned early.
            Close();
        }

        private void btnUnSet_Click(object sender, EventArgs e)
        {
            SetOrUnSet(false);
            Close();
        }
        private void ReCalc()
        {
            // Only Cancel skips the work; OK runs a full calculation of the document, with the
            // selector's wait form disposed when it ends.
            if (MessageBox.Show("要重新计算整个项目的数据量吗?", "重新计算", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                return;
            // The whole project is calculated again (forced) under a wait cursor.
            using (_selector.WaitForm())
                Workspace.Document._CalcAll();
        }

        private void SetOrUnSet(bool setOrUnset)
        {

            // Null means the check failed and the user has already been told; no flag has been
            // changed.
            var ret = GetAllValidJxItem();
            // On a null result SelectedJxItems is left as it was and nothing is written.
            if (ret == null)
            {
                return;
            }
            // Flags are written before the history command is recorded, and recalculation comes
            // after both.
            SelectedJxItems = ret;
            // Each line's flag goes through the document's undo stack.
            ret.ForEach(x => x.SetJxStagnated(setOrUnset));
            // If the user cancels the recalculation prompt, the flags and history entry stay as
            // they are.
            ReCalc();
            // Shown whether or not the user accepted the recalculation.
            MessageBox.Show(@"设置完成", @"提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void tlItems_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                ViewModel viModel = (ViewModel)tlItems.GetDataRecordByNode(tlItems.FocusedNode);
                // Only bill, ration and sub-item rows open the editor, which edits the item's note.
                if (viModel == null || !viModel.IsQdDeZx)
                    return;
                var xm = (XmItem)viModel.Element;
                string memo = xm.Memo;
                // The note is written back only when the input box returns true; otherwise the
                // item's Memo is untouched.
                if (RaldaZa.Framework.Common.InputBoxFrm.ShowInputBox("备注", xm.MC, ref memo))
                    xm.Memo = memo;
            }
            catch (Exception exception)
            {
                // Any failure while opening or saving the editor is shown as a message, not
                // thrown.
                MessageBox.Show(exception.Message);
            }
        }

        /// <summary>
        /// Only settable from outside; SelectorInit may overwrite it with the selection control's
        /// own workspace.
        /// </summary>
        public IDocumentWorkspace Workspace
        {
            private get; set;
        }

        /// <summary>
        /// SelectedJxItems is filled only after validation passes in SetOrUnSet, and Cancel resets
        /// it to null; because the instance is reused, a value from an earlier set can remain when
        /// the window is closed by other means.
        /// </summary>
        private void JxStagnatedForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs on every close, including Cancel, and saves the marks through the history
            // command. The lambda returns no monitor.
            // The marks changed the project: it is marked unsaved when any line's flag was set.
            if (SelectedJxItems != null && SelectedJxItems.Count > 0 && Workspace is DocumentWorkspace dw)
                dw.IsModified = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: the tree is bound to ViewModelList with Key and ParentKey as its key
        /// fields, and each column's FieldName is the name passed to ViewModel.GetPropertyValue.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JxStagnatedForm));
            this.xmSelectionControl1 = new RaldaZa.UIControl.XmSelectionControl();
            this.tlItems = new RaldaZa.UIControl.cxTreeListPlus();
            this._XMMC_ = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.CheckEditForZYXM = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.riDW = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.InplaceDefaultEditor = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn5 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn6 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn7 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListBand2 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand1 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand3 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand4 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand5 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand12 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand17 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand18 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand19 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand20 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand21 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand22 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand23 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand24 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand27 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand29 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand30 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnUnSet = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSet = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.tlItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._XMMC_)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CheckEditForZYXM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riDW)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InplaceDefaultEditor)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // xmSelectionControl1
            // 
            this.xmSelectionControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.xmSelectionControl1.Location = new System.Drawing.Point(0, 0);
            this.xmSelectionControl1.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.xmSelectionControl1.Name = "xmSelectionControl1";
            this.xmSelectionControl1.Size = new System.Drawing.Size(1271, 51);
            this.xmSelectionControl1.TabIndex = 1;
            this.xmSelectionControl1.TemplateMode = false;
            this.xmSelectionControl1.XmChanged += new System.EventHandler(this.SelectionControl_SectionChange);
            // 
            // tlItems
            // 
            this.tlItems.Appearance.FocusedCell.BorderColor = System.Drawing.Color.Red;
            this.tlItems.Appearance.FocusedCell.Options.UseBorderColor = true;
            this.tlItems.Appearance.FocusedCell.Options.UseBorderStyle = true;
            this.tlItems.Appearance.FocusedRow.BackColor = System.Drawing.Color.White;
            this.tlItems.Appearance.FocusedRow.Font = new System.Drawing.Font("Arial", 8.25F);
            this.tlItems.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.tlItems.Appearance.FocusedRow.Options.UseBackColor = true;
            this.tlItems.Appearance.FocusedRow.Options.UseFont = true;
            this.tlItems.Appearance.FocusedRow.Options.UseForeColor = true;
            this.tlItems.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(247)))), ((int)(((byte)(252)))));
            this.tlItems.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.tlItems.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.tlItems.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.tlItems.Bands.AddRange(new DevExpress.XtraTreeList.Columns.TreeListBand[] {
            this.treeListBand1,
            this.treeListBand2});
            this.tlItems.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn7,
            this.treeListColumn1,
            this.treeListColumn2,
            this.treeListColumn3,
            this.treeListColumn4,
            this.treeListColumn5,
            this.treeListColumn6});
            this.tlItems.Cursor = System.Windows.Forms.Cursors.Default;
            this.tlItems.DataSource = this.ViewModelList;
            this.tlItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlItems.KeyFieldName = "Key";
            this.tlItems.Location = new System.Drawing.Point(0, 51);
            this.tlItems.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.tlItems.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tlItems.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.tlItems.Name = "tlItems";
            this.tlItems.OptionsBehavior.AllowQuickHideColumns = true;
            this.tlItems.OptionsBehavior.AutoNodeHeight = false;
            this.tlItems.OptionsBehavior.PopulateServiceColumns = true;
            this.tlItems.OptionsCustomization.AllowBandMoving = false;
            this.tlItems.OptionsCustomization.AllowColumnMoving = false;
            this.tlItems.OptionsCustomization.AllowFilter = false;
            this.tlItems.OptionsCustomization.AllowQuickHideColumns = false;
            this.tlItems.OptionsCustomization.AllowSort = false;
            this.tlItems.OptionsMenu.EnableAutoCollapse = false;
            this.tlItems.OptionsView.ShowHorzLines = false;
            this.tlItems.OptionsView.ShowVertLines = false;
            this.tlItems.ParentFieldName = "ParentKey";
            this.tlItems.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.InplaceDefaultEditor,
            this.repositoryItemCheckEdit1,
            this.riDW,
            this.CheckEditForZYXM});
            this.tlItems.SelectImageList = this.xmSelectionControl1.imageList1;
            this.tlItems.Size = new System.Drawing.Size(1271, 493);
            this.tlItems.TabIndex = 5;
            this.tlItems.GetNodeValue += new RaldaZa.UIControl.GetNodeValueEventHandler(this.OnGetNodeValue);
            this.tlItems.SetNodeValue += new RaldaZa.UIControl.SetNodeValueEventHandler(this.OnSetNodeValue);
            this.tlItems.NodeCellStyle += new DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler(this.tlItems_NodeCellStyle);
            this.tlItems.DoubleClick += new System.EventHandler(this.tlItems_DoubleClick);
            // 
            // _XMMC_
            // 
            this._XMMC_.Appearance.Options.UseFont = true;
            this._XMMC_.ContextImage = ((System.Drawing.Image)(resources.GetObject("_XMMC_.ContextImage")));
            this._XMMC_.DefaultContextButtonImageIndex = -1;
            resources.ApplyResources(this._XMMC_, "_XMMC_");
            this._XMMC_.Name = "_XMMC_";
            this._XMMC_.ReadOnly = true;
            // 
            // CheckEditForZYXM
            // 
            this.CheckEditForZYXM.AutoHeight = false;
            this.CheckEditForZYXM.ContextImage = ((System.Drawing.Image)(resources.GetObject("CheckEditForZYXM.ContextImage")));
            this.CheckEditForZYXM.ContextImageOptions.DefaultContextButtonImageIndex = -1;
            this.CheckEditForZYXM.ContextImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("CheckEditForZYXM.ContextImageOptions.Image")));
            this.CheckEditForZYXM.Name = "CheckEditForZYXM";
            // 
            // riDW
            // 
            this.riDW.AutoHeight = false;
            this.riDW.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.riDW.ContextImage = ((System.Drawing.Image)(resources.GetObject("riDW.ContextImage")));
            this.riDW.ContextImageOptions.DefaultContextButtonImageIndex = -1;
            this.riDW.ContextImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("riDW.ContextImageOptions.Image")));
            this.riDW.DropDownRows = 5;
            this.riDW.Name = "riDW";
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.ContextImage = ((System.Drawing.Image)(resources.GetObject("repositoryItemCheckEdit1.ContextImage")));
            this.repositoryItemCheckEdit1.ContextImageOptions.DefaultContextButtonImageIndex = -1;
            this.repositoryItemCheckEdit1.ContextImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("repositoryItemCheckEdit1.ContextImageOptions.Image")));
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.repositoryItemCheckEdit1_EditValueChanging);
            // 
            // InplaceDefaultEditor
            // 
            this.InplaceDefaultEditor.AutoHeight = false;
            this.InplaceDefaultEditor.ContextImage = ((System.Drawing.Image)(resources.GetObject("InplaceDefaultEditor.ContextImage")));
            this.InplaceDefaultEditor.ContextImageOptions.DefaultContextButtonImageIndex = -1;
            this.InplaceDefaultEditor.ContextImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("InplaceDefaultEditor.ContextImageOptions.Image")));
            this.InplaceDefaultEditor.Name = "InplaceDefaultEditor";
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.AppearanceHeader.Options.UseTextOptions = true;
            this.treeListColumn1.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.treeListColumn1.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.treeListColumn1, "treeListColumn1");
            this.treeListColumn1.ColumnEdit = this._XMMC_;
            this.treeListColumn1.FieldName = "Element|MC";
            this.treeListColumn1.MaxWidth = 220;
            this.treeListColumn1.MinWidth = 200;
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.OptionsColumn.AllowEdit = false;
            this.treeListColumn1.OptionsColumn.CanFocus = true;
            this.treeListColumn1.OptionsColumn.ReadOnly = true;
            this.treeListColumn1.OptionsColumn.ShowCaption = false;
            this.treeListColumn1.OptionsFilter.AllowFilter = false;
            this.treeListColumn1.VisibleIndex = 0;
            this.treeListColumn1.Width = 200;
            // 
            // treeListColumn2
            // 
            resources.ApplyResources(this.treeListColumn2, "treeListColumn2");
            this.treeListColumn2.FieldName = "Element|ZT";
            this.treeListColumn2.Name = "treeListColumn2";
            this.treeListColumn2.VisibleIndex = 0;
            // 
            // treeListColumn3
            // 
            this.treeListColumn3.AppearanceHeader.Options.UseTextOptions = true;
            this.treeListColumn3.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.treeListColumn3.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.treeListColumn3, "treeListColumn3");
            this.treeListColumn3.ColumnEdit = this.riDW;
            this.treeListColumn3.FieldName = "Element|DW";
            this.treeListColumn3.MaxWidth = 50;
            this.treeListColumn3.MinWidth = 50;
            this.treeListColumn3.Name = "treeListColumn3";
            this.treeListColumn3.OptionsColumn.AllowEdit = false;
            this.treeListColumn3.OptionsFilter.AllowFilter = false;
            this.treeListColumn3.VisibleIndex = 1;
            this.treeListColumn3.Width = 50;
            // 
            // treeListColumn4
            // 
            this.treeListColumn4.AppearanceHeader.Options.UseTextOptions = true;
            this.treeListColumn4.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.treeListColumn4.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.treeListColumn4, "treeListColumn4");
            this.treeListColumn4.FieldName = "Element|DSFGZ";
            this.treeListColumn4.MaxWidth = 60;
            this.treeListColumn4.MinWidth = 60;
            this.treeListColumn4.Name = "treeListColumn4";
            this.treeListColumn4.OptionsColumn.AllowEdit = false;
            this.treeListColumn4.OptionsFilter.AllowFilter = false;
            this.treeListColumn4.VisibleIndex = 2;
            this.treeListColumn4.Width = 60;
            // 
            // treeListColumn5
            // 
            this.treeListColumn5.AppearanceHeader.Options.UseTextOptions = true;
            this.treeListColumn5.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.treeListColumn5.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.treeListColumn5, "treeListColumn5");
            this.treeListColumn5.ColumnEdit = this.repositoryItemCheckEdit1;
            this.treeListColumn5.FieldName = "Checked";
            this.treeListColumn5.MaxWidth = 50;
            this.treeListColumn5.MinWidth = 50;
            this.treeListColumn5.Name = "treeListColumn5";
            this.treeListColumn5.OptionsColumn.AllowEdit = true;
            this.treeListColumn5.OptionsColumn.CanFocus = true;
            this.treeListColumn5.OptionsFilter.AllowFilter = false;
            this.treeListColumn5.VisibleIndex = 3;
            this.treeListColumn5.Width = 50;
            // 
            // treeListColumn6
            // 
            resources.ApplyResources(this.treeListColumn6, "treeListColumn6");
            this.treeListColumn6.FieldName = "Element|BZ";
            this.treeListColumn6.Name = "treeListColumn6";
            this.treeListColumn6.OptionsColumn.ReadOnly = true;
            // 
            // treeListColumn7
            // 
            resources.ApplyResources(this.treeListColumn7, "treeListColumn7");
            this.treeListColumn7.ColumnEdit = this.CheckEditForZYXM;
            this.treeListColumn7.FieldName = "IsJx";
            this.treeListColumn7.Name = "treeListColumn7";
            // 
            // treeListBand2
            // 
            resources.ApplyResources(this.treeListBand2, "treeListBand2");
            this.treeListBand2.Columns.Add(this.treeListColumn7);
            this.treeListBand2.Columns.Add(this.treeListColumn1);
            this.treeListBand2.Columns.Add(this.treeListColumn2);
            this.treeListBand2.Columns.Add(this.treeListColumn3);
            this.treeListBand2.Columns.Add(this.treeListColumn4);
            this.treeListBand2.Columns.Add(this.treeListColumn5);
            this.treeListBand2.Columns.Add(this.treeListColumn6);
            this.treeListBand2.Name = "treeListBand2";
            // 
            // treeListBand1
            // 
            resources.ApplyResources(this.treeListBand1, "treeListBand1");
            this.treeListBand1.Columns.Add(this.treeListColumn7);
            this.treeListBand1.Columns.Add(this.treeListColumn1);
            this.treeListBand1.Columns.Add(this.treeListColumn2);
            this.treeListBand1.Columns.Add(this.treeListColumn3);
            this.treeListBand1.Columns.Add(this.treeListColumn4);
            this.treeListBand1.Columns.Add(this.treeListColumn5);
            this.treeListBand1.Columns.Add(this.treeListColumn6);
            this.treeListBand1.Name = "treeListBand1";
            // 
            // treeListBand3
            // 
            resources.ApplyResources(this.treeListBand3, "treeListBand3");
            this.treeListBand3.Name = "treeListBand3";
            // 
            // treeListBand4
            // 
            resources.ApplyResources(this.treeListBand4, "treeListBand4");
            this.treeListBand4.Name = "treeListBand4";
            // 
            // treeListBand5
            // 
            resources.ApplyResources(this.treeListBand5, "treeListBand5");
            this.treeListBand5.Name = "treeListBand5";
            // 
            // treeListBand12
            // 
            resources.ApplyResources(this.treeListBand12, "treeListBand12");
            this.treeListBand12.Name = "treeListBand12";
            // 
            // treeListBand17
            // 
            resources.ApplyResources(this.treeListBand17, "treeListBand17");
            this.treeListBand17.Name = "treeListBand17";
            // 
            // treeListBand18
            // 
            resources.ApplyResources(this.treeListBand18, "treeListBand18");
            this.treeListBand18.Name = "treeListBand18";
            // 
            // treeListBand19
            // 
            resources.ApplyResources(this.treeListBand19, "treeListBand19");
            this.treeListBand19.Name = "treeListBand19";
            // 
            // treeListBand20
            // 
            resources.ApplyResources(this.treeListBand20, "treeListBand20");
            this.treeListBand20.Name = "treeListBand20";
            // 
            // treeListBand21
            // 
            resources.ApplyResources(this.treeListBand21, "treeListBand21");
            this.treeListBand21.Name = "treeListBand21";
            // 
            // treeListBand22
            // 
            resources.ApplyResources(this.treeListBand22, "treeListBand22");
            this.treeListBand22.Name = "treeListBand22";
            // 
            // treeListBand23
            // 
            resources.ApplyResources(this.treeListBand23, "treeListBand23");
            this.treeListBand23.Name = "treeListBand23";
            // 
            // treeListBand24
            // 
            resources.ApplyResources(this.treeListBand24, "treeListBand24");
            this.treeListBand24.Name = "treeListBand24";
            // 
            // treeListBand27
            // 
            resources.ApplyResources(this.treeListBand27, "treeListBand27");
            this.treeListBand27.Name = "treeListBand27";
            // 
            // treeListBand29
            // 
            resources.ApplyResources(this.treeListBand29, "treeListBand29");
            this.treeListBand29.Name = "treeListBand29";
            // 
            // treeListBand30
            // 
            resources.ApplyResources(this.treeListBand30, "treeListBand30");
            this.treeListBand30.Name = "treeListBand30";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.btnUnSet);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnSet);
            this.panel1.Name = "panel1";
            // 
            // btnUnSet
            // 
            resources.ApplyResources(this.btnUnSet, "btnUnSet");
            this.btnUnSet.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(225)))), ((int)(((byte)(240)))));
            this.btnUnSet.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(225)))), ((int)(((byte)(240))))); //为按钮边框设置颜色
            this.btnUnSet.FlatAppearance.BorderSize = 1;
            this.btnUnSet.ForeColor = System.Drawing.Color.Black;
            this.btnUnSet.Name = "btnUnSet";
            this.btnUnSet.UseVisualStyleBackColor = false;
            this.btnUnSet.Click += new System.EventHandler(this.btnUnSet_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(225)))), ((int)(((byte)(240)))));
            this.btnCancel.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(225)))), ((int)(((byte)(240))))); //为按钮边框设置颜色
            this.btnCancel.FlatAppearance.BorderSize = 1;
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSet
            // 
            resources.ApplyResources(this.btnSet, "btnSet");
            this.btnSet.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(225)))), ((int)(((byte)(240)))));
            this.btnSet.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(225)))), ((int)(((byte)(240))))); //为按钮边框设置颜色
            this.btnSet.FlatAppearance.BorderSize = 1;
            this.btnSet.ForeColor = System.Drawing.Color.Black;
            this.btnSet.Name = "btnSet";
            this.btnSet.UseVisualStyleBackColor = false;
            this.btnSet.Click += new System.EventHandler(this.btnSet_Click);
            // 
            // JxStagnatedForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlItems);
            this.Controls.Add(this.xmSelectionControl1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "JxStagnatedForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.JxStagnatedForm_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.tlItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._XMMC_)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CheckEditForZYXM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riDW)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InplaceDefaultEditor)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;
        private XmSelectionControl xmSelectionControl1;
        public RaldaZa.UIControl.cxTreeListPlus tlItems;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit InplaceDefaultEditor;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
        /// <summary>
        /// Bound to Checked through repositoryItemCheckEdit1, whose EditValueChanging handler
        /// spreads a change down and then up the tree.
        /// </summary>
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn5;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn6;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit CheckEditForZYXM;
        /// <summary>
        /// Bound to the computed IsJx value of each row.
        /// </summary>
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn7;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit _XMMC_;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox riDW;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSet;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand2;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand1;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand3;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand4;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand5;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand12;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand17;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand18;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand19;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand20;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand21;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand22;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand23;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand24;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand27;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand29;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand30;
        private System.Windows.Forms.Button btnUnSet;

        /// <summary>
        /// One tree row per Element: Key and ParentKey place it in the tree, Checked holds its
        /// tick, and IsQdDeZx and IsJx are computed from the element's type.
        /// </summary>
        private class ViewModel
        {
            private List<ViewModel> _subItems = new List<ViewModel>();
            public List<ViewModel> SubItems
            {
                get => _subItems;
                // A null assignment becomes an empty list, so SubItems is never null.
                set => _subItems = value ?? new List<ViewModel>();
            }
            private readonly Element Element1;
            public ViewModel(Element element)
            {
                Element1 = element;

            }

            public Element Element => Element1;
            /// <summary> The row's key in the tree (1, 2, ... in list order) and its parent row's key (null for a top row). </summary>
            public int Key { get; set; }
            public int? ParentKey { get; set; }
            private bool _checked;
            public bool Checked
            {
                get => _checked;
                set => _checked = value;
            }
            /// <summary>
            /// Rows with variables or a note are exempt from the IsJx check, are never set or
            /// unset, are greyed in the name and IsJx columns, and are the only rows double-click
            /// edits.
            /// </summary>
            public bool IsQdDeZx => Element1 is XmItem;
            /// <summary>
            /// Elements that do not implement IGenValue count as false.
            /// </summary>
            public bool IsJx => Element1 is HLItem hl && hl.HasJxzx;

            public object GetPropertyValue(string name)
            {
                // "Element|MC" reads property "MC" from the element: the prefix match ignores case
                // and drops the 8-character "Element|" prefix.
                if (name.StartsWith(nameof(Element) + "|", StringComparison.OrdinalIgnoreCase))
                {
                    return RaldaZa.Framework.Core.ObjectPropertiesExtensions.GetPropertyValue(Element1, name.Substring(nameof(Element).Length + 1));
                }
                // Unlike the prefix test above, these names are compared case-sensitively, so
                // "checked" falls through and yields an empty string.
                switch (name)
                {
                    case nameof(Element):
                        return Element1;
                    case nameof(Checked):
                        return _checked;
                    case nameof(IsQdDeZx):
                        return IsQdDeZx;
                    case nameof(IsJx):
                        return IsJx;
                    case nameof(SubItems):
                        return SubItems;
                }
                // Unknown field names yield an empty string, not null.
                return string.Empty;
            }
        }

        /// <summary>
        /// Copies all seven column values from the model; the check column reads Checked.
        /// </summary>
        private void FillNodeValues(TreeListNode node, ViewModel item)
        {
            // Each column's FieldName picks its value, e.g. "Element|DW" reads the element's DW
            // and "IsJx" returns the computed flag.
            node.SetValue(treeListColumn1, item.GetPropertyValue(treeListColumn1.FieldName));
            node.SetValue(treeListColumn2, item.GetPropertyValue(treeListColumn2.FieldName));
            node.SetValue(treeListColumn3, item.GetPropertyValue(treeListColumn3.FieldName));
            node.SetValue(treeListColumn4, item.GetPropertyValue(treeListColumn4.FieldName));
            node.SetValue(treeListColumn5, item.GetPropertyValue(treeListColumn5.FieldName));
            node.SetValue(treeListColumn6, item.GetPropertyValue(treeListColumn6.FieldName));
            node.SetValue(treeListColumn7, item.GetPropertyValue(treeListColumn7.FieldName));
        }

        private void TrimQdDeZxSubItems(ViewModel item)
        {
            // The subtree below a row with variables or a note is dropped. Recursing into the
            // cleared list then does nothing for that row.
            if (item.IsQdDeZx)
            {
                // An XmItem row loses all its children here; the ForEach below then visits an
                // empty list for it.
                item.SubItems?.Clear();
            }
            item.SubItems?.ForEach(TrimQdDeZxSubItems);
        }

        private static List<ViewModel> CreateViewModelList(TreeListNode node)
        {
            // The node is not read; a new empty list is always returned.
            return new List<ViewModel>();
        }

    }
}
