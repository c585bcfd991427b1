/*
 * Shows a set of bill items as a two-level list (each item with its rations under it) next to a
 * catalog tree built from the items' 序号, and uploads the rows the user leaves checked to the
 * pricing service. Data flow: the constructor stores the items and wires the buttons, and the
 * Shown handler runs Init, fills the tag choices and then calls FillRows. Tree and list are then
 * kept in step by event handlers that match a catalog node's Name to a list row's XH value. On
 * upload, CheckedQdxs reads the check and tag cells back by position. This works because the
 * list's root nodes and the _rows collection were both filled in the same order by FillRows, so
 * FillRows must have run first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.组价;
using RaldaZa.QD2013.QDBusiness;
using DevExpress.XtraTreeList.Nodes.Operations;
using RaldaZa.QD2013.Model.工具类;
using RaldaZa.QD2013.工程量.Controls;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.UIControl;
using RaldaZa.Framework.Extension;
using Xhl = RaldaZa.QD2013.Model.组价.Xhl;

namespace RaldaZa.QD2013.工程量.Forms
{
    /// <summary>
    /// 上传组价标签窗体
    /// </summary>
    public partial class 上传清单组价窗体 : Form
    {
        /// <summary>
        /// Source of the project name and of the reader service that Init uses to recalculate and
        /// write back each item.
        /// </summary>
        IDocumentWorkspace workspace;
        /// <summary>
        /// Read once in the constructor from CbInfo(false).名称 and handed to every QdDeModel that
        /// FillRows creates.
        /// </summary>
        private string _projectName;
        /// <summary>
        /// Handed to each QdDeModel and copied into QdType on every uploaded Qdx.
        /// </summary>
        private XmListType _xmListType;
        /// <summary>
        /// Enumerated again by Init, FillRows, BandTree and ReBuildCatalog; the HashSet in FillRows
        /// and the Xh lookups only match if each enumeration yields the same XmItem objects.
        /// </summary>
        private IEnumerable<XmItem> _xmItems;
        private static List<int> _bandWidthList;
        private Dictionary<long, Dictionary<XmListType, List<QdDeModel>>> _dict;
        private int selectionStart;

        /// <summary>
        ///  param:xmItems
        /// </summary>
        /// <param name="xmItems"></param>
        /// <param name="xmListType"></param>
        /// <param name="workspace"></param>
        public 上传清单组价窗体(IEnumerable<XmItem> xmItems, XmListType xmListType, IDocumentWorkspace workspace)
        {
            // Controls exist only after this call, so it must precede every line below that
            // touches them.
            InitializeComponent();
            // Lets the bottom tag box still open its drop-down when it is set read-only.
            checkedComboBoxEdit1.Properties.AllowDropDownWhenReadOnly = DevExpress.Utils.DefaultBoolean.True;
            this.workspace = workspace;

            string projectName = this.workspace.ProjectWorkspace.CxProjectReaderService.CbInfo(false).名称;
            _projectName = projectName;

            _xmListType = xmListType;
            _xmItems = xmItems;

            // The four button handlers are attached here, not in InitializeComponent; each is
            // attached once per form.
            btnUpLoad.Click += btnUpLoad_Click;
            btnConfirm.Click += btnConfirm_Click;
            btnSetTags.Click += btnSetTags_Click;
            btnClear.Click += btnClear_Click;
        }

        private List<string> _tags;

        private void AsControl_CheckedChanged(object sender, EventArgs e)
        {
            // chkCloud is disabled on every call. When the sender is not a CheckBox, or is an
            // unchecked one, the form switches to export mode: the button reads 导出, chkEnterprise
            // is cleared and chkReplace is ticked.
            chkCloud.Enabled = false;
            if (!(sender is CheckBox checkBox && checkBox.Checked))
            {
                btnConfirm.Text = "导出";
                chkEnterprise.Checked = false;
                chkReplace.Checked = true;
            }
            else
            {
                btnConfirm.Text = "组价";
            }
        }

        #region tv相关的方法
        /// <summary>
        /// Mirrors a catalog check onto the row whose XH equals the node Name. If no row matches,
        /// nothing changes.
        /// </summary>
        private void tvCatalog_NodeStateChanged(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Checked)
            {
                var node = tlXmItems.FindNodeByFieldValue("XH", e.Node.Name);
                if (node != null)
                {
                    tlXmItems.SetNodeIndeterminate(node, false);
                    tlXmItems.SetNodeChecked(node, true);
                    tlXmItems.SetCheckBoxVisibility(node, true);
                }
            }
            else
            {
                var node = tlXmItems.FindNodeByFieldValue("XH", e.Node.Name);
                if (node != null)
                {
                    //checkbox 的可见一定得在前面执行
                    tlXmItems.SetCheckBoxVisibility(node, false);

                    tlXmItems.SetNodeChecked(node, false);
                    tlXmItems.SetNodeIndeterminate(node, false);
                }
            }
        }

        /// <summary>
        /// Reacts only to edits in the BH column and mirrors them onto the catalog node named by
        /// the focused row's XH, searching every level of the tree. A null value checks the node,
        /// false unchecks it and true checks it. Rows with no XH (ration rows) and XH values with
        /// no matching node change nothing.
        /// </summary>
        private void tlXmItems_CellValueChanging(object sender, DevExpress.XtraTreeList.CellValueChangedEventArgs e)
        {
            if (e.Column.FieldName == "BH")
            {
                if (e.Value == null)
                {
                    if (tlXmItems.FocusedNode.GetValue("XH") != null)
                    {
                        string bh = (string)tlXmItems.FocusedNode.GetValue("XH");
                        var nc = tvCatalog.Nodes.Find(bh, true);
                        if (nc != null && nc.Length > 0)
                        {
                            nc[0].Checked = true;
                        }
                    }
                }
                else
                {
                    // The new value is cast to bool, so this branch expects the BH cell to hold a
                    // boolean when it is not null.
                    if ((bool)e.Value == false)
                    {
                        if (tlXmItems.FocusedNode.GetValue("XH") != null)
                        {
                            string bh = (string)tlXmItems.FocusedNode.GetValue("XH");
                            var nc = tvCatalog.Nodes.Find(bh, true);
                            if (nc != null && nc.Length > 0)
                            {
                                nc[0].Checked = false;
                            }
                        }
                    }
                    else
                    {
                        if (tlXmItems.FocusedNode.GetValue("XH") != null)
                        {
                            string bh = (string)tlXmItems.FocusedNode.GetValue("XH");
                            var nc = tvCatalog.Nodes.Find(bh, true);
                            if (nc != null && nc.Length > 0)
                            {
                                nc[0].Checked = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets Iscw on the first item whose Xh equals the catalog's Bh. When no item matches,
        /// nothing changes.
        /// </summary>
        public void SetXmItemByCatalog(GcCatalog catalog)
        {
            var item = _xmItems.FirstOrDefault(x => x.Xh == catalog.Bh);
            if (item != null)
            {
                item.Iscw = true;
            }
        }
        #endregion

        #region 初始化
        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
            // For every item, takes the objects returned by GetModelFxgcsByXxj(item.Xh) and, for
            // each of their lists, copies each row's WLF/GF values onto the matching feature
            // entry. It then resets component ids, passes the list to 修改清单 and recomputes child
            // totals, in that order.
            foreach (var item in _xmItems)
            {
                var fxgcs = workspace.ProjectWorkspace.CxProjectReaderService.GetModelFxgcsByXxj(item.Xh);
                foreach (var fx in fxgcs)
                {
                    foreach (var de in fx.XmLists)
                    {
                        foreach (var deItem in de.XmItems)
                        {
                            // Matches a feature entry to a row by Xmxh == XH and takes the first
                            // match; rows with no matching entry leave every entry untouched.
                            var xmtz = fx.XmTzItems.FirstOrDefault(x => x.Xmxh == deItem.XH);
                            if (xmtz != null)
                            {
                                xmtz.Wlf = deItem.WLF;
                                xmtz.ComputerWlf = deItem.GetWLF();
                                xmtz.Gf = deItem.GF;
                                xmtz.ComputerGf = deItem.GetGF();
                                xmtz.ShowWlf = deItem.ShowWLF;
                                xmtz.ShowGf = deItem.ShowGF;
                            }
                        }

                        de.ReSetComponentsXmid();

                        fx.修改清单(de);

                        de.CalculateChildrenHj();
                    }

                    // IsInited is set only after every list of this object has been processed.
                    fx.IsInited = true;
                    fx.UpdataXmTzItems();
                    workspace.ProjectWorkspace.CxProjectReaderService.根据结构清单更新CheckGroup(fx);
                    // These write-backs sit inside the per-object loop. An item that returns three
                    // objects is therefore updated three times, once after each one.
                    workspace.ProjectWorkspace.CxProjectReaderService.Update(item);

                    workspace.ProjectWorkspace.CxProjectReaderService.根据结构清单更新数据(item);
                    HLItemService.更新回路台阶ChangeCode(item);
                }
            }
        }
        #endregion

        #region 目录
        /// <summary>
        /// Adds one TreeNode per top-level catalog entry; an empty catalog adds nothing. Name is
        /// the entry's Bh, which is what Nodes.Find and the list's XH lookups match on. The text is
        /// Bh, two spaces, then Mc.
        /// </summary>
        public void BandTree(GcCatalog catalog, TreeView tv)
        {
            if (catalog.Nodes.Count > 0)
            {
                foreach (var item in catalog.Nodes)
                {
                    TreeNode node = new TreeNode();
                    node.Name = item.Bh;
                    node.Text = item.Bh + "  " + item.Mc;

                    var xmItem = _xmItems.FirstOrDefault(x => x.Xh == item.Bh);
                    // Entries that match a listed item get the fixed ARGB colour and a context
                    // menu whose Tag points back at this node. All other entries are drawn black.
                    if (xmItem != null)
                    {
                        node.ForeColor = Color.FromArgb(0xFF, 0x19, 0x82, 0xD1);
                        node.ContextMenuStrip = WinformFactory.CreateContextMenuStrip是否组价(this, xmItem.IsCheckout, false);
                        node.ContextMenuStrip.Tag = node;
                    }
                    else
                    {
                        node.ForeColor = Color.Black;
                    }

                    tv.Nodes.Add(node);
                    ReBuildCatalog(node, item);
                }
            }
        }

        public void ReBuildCatalog(TreeNode node, GcCatalog catalog)
        {
            var ch2 = _xmItems.Where(x => x.Xh.StartsWith(node.Name + "."));
            ch2 = ch2.Where(x => x.Xh.Substring(node.Name.Length + 1).Split('.').Length == 1);

            foreach (var u in ch2)
            {
                // A child the catalog lacks is added to both the catalog and the tree. The
                // recursion then continues from node.LastNode, which is the node just added.
                if (!catalog.Nodes.Exists(x => x.Bh == u.Xh))
                {
                    var currentNode = new GcCatalog() { Bh = u.Xh, Mc = u.MC, Iscw = u.Iscw };
                    catalog.Nodes.Add(currentNode);
                    node.Nodes.Add(currentNode.ToTv());
                    ReBuildCatalog(node.LastNode, currentNode);
                }
                else
                {
                    var currentNode = catalog.Nodes.First(x => x.Bh == u.Xh);
                    // A child the catalog already has is added to the tree only when no node with
                    // that name exists anywhere below this one, because Find searches all levels.
                    // This keeps repeated rebuilds from duplicating tree nodes.
                    var currentTreeNode = node.Nodes.Find(u.Xh, true).FirstOrDefault();
                    if (currentTreeNode == null)
                    {
                        node.Nodes.Add(currentNode.ToTv());
                        ReBuildCatalog(node.LastNode, currentNode);
                    }
                }
            }
        }
        #endregion

        private void 组价标签选择窗体_Shown(object sender, EventArgs e)
        {
            // The do/while(false) body runs exactly once. Any exception from Init, the tag setup
            // or FillRows skips the remaining steps and is shown in the exception dialog. The
            // cursor is reset in every case.
            do
            {
                this.Cursor = Cursors.Default;
                try
                {
                    Init();

                    #region 按钮数据
                    List<string> list1 = _xmItems.Select(x => x.Iscwbqlb).ToList();
                    // Tag choices are the distinct comma-separated pieces of every item's
                    // Iscwbqlb; null is treated as empty and empty pieces are dropped. For
                    // example, "A,B", "B,,C" and null give A, B and C. These choices go only to
                    // the bottom tag box.
                    List<string> list2 = list1.SelectMany(x => (x ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)).Distinct().ToList();

                    checkedComboBoxEdit1.Properties.Items.AddRange(list2.ToArray());
                    #endregion

                    FillRows();
                }
                catch (Exception ex)
                {
                    using (var uit = new UIThread())
                    {
                        cxAppException.ExceptionShow().Show(this, ex);
                    }
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }
            } while (false);
        }

        #region TreeList事件
        /// <summary>
        /// Acts only when the popup closes normally. It joins the checked tags into comma text, and
        /// does nothing if that equals the editor's current text. Otherwise it re-enables every
        /// choice disabled by BeforePopup and writes the text into the focused row's BQ cell.
        /// </summary>
        private void repositoryItemCheckedComboBoxEdit1_CloseUp(object sender, DevExpress.XtraEditors.Controls.CloseUpEventArgs e)
        {
            if (e.CloseMode == DevExpress.XtraEditors.PopupCloseMode.Normal)
            {
                var editor = (DevExpress.XtraEditors.CheckedComboBoxEdit)sender;
                string text = ((ComboBoxCheckedTags)editor.EditValue).Select(x => x.Value).WriteCommaSplit().ToString();
                if (string.Equals(editor.Text, text))
                    return;
                foreach (DevExpress.XtraEditors.Controls.CheckedListBoxItem item in editor.Properties.Items)
                {
                    editor.Properties.Items[item.Value.ToString()].Enabled = true;
                }

                DevExpress.XtraTreeList.Nodes.TreeListNode tln = tlXmItems.FocusedNode;
                tln.SetValue(BQ, text);
            }
        }

        /// <summary>
        /// Before the in-cell tag list opens, every choice already in the focused row's tags is
        /// disabled. Tags are split on both ',' and '，' and trimmed, so "A，B " disables A and B.
        /// Tags that are not among the choices are skipped. A row without tags gets every choice
        /// enabled. With no focused row, or no choices at all, nothing changes.
        /// </summary>
        private void repositoryItemCheckedComboBoxEdit1_BeforePopup(object sender, EventArgs e)
        {
            var editor = (DevExpress.XtraEditors.CheckedComboBoxEdit)sender;
            if (tlXmItems.FocusedNode == null || editor.Properties.Items.Count == 0)
            {
            }
            else
            {
                if (!string.IsNullOrEmpty((string)tlXmItems.FocusedNode.GetValue(BQ)))
                {
                    foreach (DevExpress.XtraEditors.Controls.CheckedListBoxItem item in editor.Properties.Items)
                    {
                        editor.Properties.Items[item.Value.ToString()].Enabled = true;
                    }

                    string[] sString = ((string)tlXmItems.FocusedNode.GetValue(BQ)).Split(new char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < sString.Length; i++)
                    {
                        var checkedItem = editor.Properties.Items[sString[i].Trim()];
                        if (checkedItem != null)
                            checkedItem.Enabled = false;
                    }
                }
                else
                {
                    foreach (DevExpress.XtraEditors.Controls.CheckedListBoxItem item in editor.Properties.Items)
                    {
                        editor.Properties.Items[item.Value.ToString()].Enabled = true;
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// Only rows without children drive the catalog selection. A bill row that has rations
        /// returns at once, and a ration row carries a null XH, so it clears the selection. Only
        /// bill rows without rations select their catalog node, and one whose XH has no node also
        /// clears the selection.
        /// </summary>
        private void tlXmItems_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            if (e.Node == null || e.Node.HasChildren) return;

            string value = e.Node.GetValue("XH") as string;
            if (!string.IsNullOrEmpty(value))
                tvCatalog.SelectedNode = tvCatalog.Nodes.Find(value, true).FirstOrDefault();
            else tvCatalog.SelectedNode = null;
        }

        #region CheckedComboBoxEdit2
        /// <summary>
        /// Copies the bottom tag box text into the focused row's BQ cell when NotEquals(bq, text)
        /// holds. Empty box text is ignored, so clearing the box leaves the row's tags as they are.
        /// </summary>
        private void checkedComboBoxEdit1_EditValueChanged(object sender, EventArgs e)
        {
            var editor = (DevExpress.XtraEditors.CheckedComboBoxEdit)sender;
            if (tlXmItems.FocusedNode == null || editor.Text.IsNullOrEmpty())
                return;
            var node = tlXmItems.FocusedNode;
            string bq = ((string)node.GetValue(BQ));
            if (bq.NotEquals(editor.Text))
                node.SetValue(BQ, editor.Text);
        }
        #endregion

        #region 事件
        /// <summary>
        /// Same copy as the bottom box handler, but for the in-cell tag editor of the BQ column.
        /// </summary>
        private void repositoryItemCheckedComboBoxEdit1_EditValueChanged(object sender, EventArgs e)
        {
            var editor = (DevExpress.XtraEditors.CheckedComboBoxEdit)sender;
            if (tlXmItems.FocusedNode == null || editor.Text.IsNullOrEmpty())
                return;

            var node = tlXmItems.FocusedNode;

            string bq = ((string)node.GetValue(BQ));
            if (bq.NotEquals(editor.Text))
                node.SetValue(BQ, editor.Text);
        }

        private void tvCatalog_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Finds the list row whose XH equals the selected node's Name, expands its parents and
            // focuses it. Nodes with no matching row leave the focus where it was.
            if (e.Node == null) return;

            var delegateNode = tlXmItems.FindNodeByFieldValue("XH", e.Node.Name);
            if (delegateNode != null)
            {
                delegateNode.ExpandToNode();
                tlXmItems.SetFocusedNode(delegateNode);
            }
        }

        #endregion

        #region 窗口组件
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created non-control components; it is disposed only on
            // an explicit dispose, before the base class releases the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化窗体控件。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.popupContainerControl1 = new DevExpress.XtraEditors.PopupContainerControl();
            this.listView1 = new System.Windows.Forms.ListView();
            this.label1 = new System.Windows.Forms.Label();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.checkedComboBoxEdit1 = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.tlXmItems = new RaldaZa.UIControl.cxTreeListPlus();
            this.treeListBand1 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand8 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand2 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand3 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand4 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand7 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand6 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand5 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.XZ = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.BH = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.MC = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.DW = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.GCL = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.DJ = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.HJ = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.BQ = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.XMTZ = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemCheckEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckedComboBoxEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit();
            this.repositoryItemPopupContainerEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chkReplace = new System.Windows.Forms.CheckBox();
            this.chkCloud = new System.Windows.Forms.CheckBox();
            this.chkEnterprise = new System.Windows.Forms.CheckBox();
            this.btnSetTags = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.tvCatalog = new RaldaZa.QD2013.工程量.Controls.TriStateTreeView();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnUpLoad = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerControl1)).BeginInit();
            this.popupContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkedComboBoxEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tlXmItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckedComboBoxEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEdit1)).BeginInit();
            this.panel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // popupContainerControl1
            // 
            this.popupContainerControl1.Controls.Add(this.listView1);
            this.popupContainerControl1.Controls.Add(this.label1);
            this.popupContainerControl1.Name = "popupContainerControl1";
            this.popupContainerControl1.Size = new System.Drawing.Size(260, 200);
            // 
            // listView1
            // 
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.Name = "listView1";
            this.listView1.View = System.Windows.Forms.View.List;
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Name = "label1";
            this.label1.Text = "项目特征";
            // 
            // tlXmItems
            // 
            this.tlXmItems.Bands.AddRange(new DevExpress.XtraTreeList.Columns.TreeListBand[] {
            this.treeListBand1,
            this.treeListBand2,
            this.treeListBand3,
            this.treeListBand4,
            this.treeListBand5,
            this.treeListBand6,
            this.treeListBand7,
            this.treeListBand8});
            this.tlXmItems.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.XZ,
            this.BH,
            this.MC,
            this.DW,
            this.GCL,
            this.DJ,
            this.HJ,
            this.BQ,
            this.XMTZ});
            this.tlXmItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlXmItems.Name = "tlXmItems";
            this.tlXmItems.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit3,
            this.repositoryItemCheckedComboBoxEdit1,
            this.repositoryItemPopupContainerEdit1});
            this.tlXmItems.CellValueChanging += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.tlXmItems_CellValueChanging);
            this.tlXmItems.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.tlXmItems_FocusedNodeChanged);
            // 
            // treeListBand1
            // 
            this.treeListBand1.Caption = "选择";
            this.treeListBand1.Columns.Add(this.XZ);
            this.treeListBand1.Name = "treeListBand1";
            // 
            // treeListBand2
            // 
            this.treeListBand2.Caption = "编号";
            this.treeListBand2.Columns.Add(this.BH);
            this.treeListBand2.Name = "treeListBand2";
            // 
            // treeListBand3
            // 
            this.treeListBand3.Caption = "名称";
            this.treeListBand3.Columns.Add(this.MC);
            this.treeListBand3.Name = "treeListBand3";
            // 
            // treeListBand4
            // 
            this.treeListBand4.Caption = "单位";
            this.treeListBand4.Columns.Add(this.DW);
            this.treeListBand4.Name = "treeListBand4";
            // 
            // treeListBand5
            // 
            this.treeListBand5.Caption = "工程量";
            this.treeListBand5.Columns.Add(this.GCL);
            this.treeListBand5.Name = "treeListBand5";
            // 
            // treeListBand6
            // 
            this.treeListBand6.Caption = "单价";
            this.treeListBand6.Columns.Add(this.DJ);
            this.treeListBand6.Name = "treeListBand6";
            // 
            // treeListBand7
            // 
            this.treeListBand7.Caption = "合价";
            this.treeListBand7.Columns.Add(this.HJ);
            this.treeListBand7.Name = "treeListBand7";
            // 
            // treeListBand8
            // 
            this.treeListBand8.Caption = "组价标签";
            this.treeListBand8.Columns.Add(this.BQ);
            this.treeListBand8.Columns.Add(this.XMTZ);
            this.treeListBand8.Name = "treeListBand8";
            // 
            // XZ
            // 
            this.XZ.Caption = "选择";
            this.XZ.ColumnEdit = this.repositoryItemCheckEdit3;
            this.XZ.FieldName = "XZ";
            this.XZ.Name = "XZ";
            this.XZ.Visible = true;
            this.XZ.VisibleIndex = 0;
            // 
            // BH
            // 
            this.BH.Caption = "编号";
            this.BH.FieldName = "BH";
            this.BH.Name = "BH";
            this.BH.Visible = true;
            this.BH.VisibleIndex = 1;
            // 
            // MC
            // 
            this.MC.Caption = "名称";
            this.MC.FieldName = "MC";
            this.MC.Name = "MC";
            this.MC.Visible = true;
            this.MC.VisibleIndex = 2;
            // 
            // DW
            // 
            this.DW.Caption = "单位";
            this.DW.FieldName = "DW";
            this.DW.Name = "DW";
            this.DW.Visible = true;
            this.DW.VisibleIndex = 3;
            // 
            // GCL
            // 
            this.GCL.Caption = "工程量";
            this.GCL.FieldName = "GCL";
            this.GCL.Name = "GCL";
            this.GCL.Visible = true;
            this.GCL.VisibleIndex = 4;
            // 
            // DJ
            // 
            this.DJ.Caption = "单价";
            this.DJ.FieldName = "DJ";
            this.DJ.Name = "DJ";
            this.DJ.Visible = true;
            this.DJ.VisibleIndex = 5;
            // 
            // HJ
            // 
            this.HJ.Caption = "合价";
            this.HJ.FieldName = "HJ";
            this.HJ.Name = "HJ";
            this.HJ.Visible = true;
            this.HJ.VisibleIndex = 6;
            // 
            // BQ
            // 
            this.BQ.Caption = "标签";
            this.BQ.ColumnEdit = this.repositoryItemCheckedComboBoxEdit1;
            this.BQ.FieldName = "BQ";
            this.BQ.Name = "BQ";
            this.BQ.Visible = true;
            this.BQ.VisibleIndex = 7;
            // 
            // XMTZ
            // 
            this.XMTZ.Caption = "项目特征";
            this.XMTZ.ColumnEdit = this.repositoryItemPopupContainerEdit1;
            this.XMTZ.FieldName = "XMTZ";
            this.XMTZ.Name = "XMTZ";
            this.XMTZ.Visible = true;
            this.XMTZ.VisibleIndex = 8;
            // 
            // repositoryItemCheckEdit3
            // 
            this.repositoryItemCheckEdit3.AutoHeight = false;
            this.repositoryItemCheckEdit3.Name = "repositoryItemCheckEdit3";
            // 
            // repositoryItemCheckedComboBoxEdit1
            // 
            this.repositoryItemCheckedComboBoxEdit1.AutoHeight = false;
            this.repositoryItemCheckedComboBoxEdit1.Name = "repositoryItemCheckedComboBoxEdit1";
            this.repositoryItemCheckedComboBoxEdit1.CloseUp += new DevExpress.XtraEditors.Controls.CloseUpEventHandler(this.repositoryItemCheckedComboBoxEdit1_CloseUp);
            this.repositoryItemCheckedComboBoxEdit1.BeforePopup += new System.EventHandler(this.repositoryItemCheckedComboBoxEdit1_BeforePopup);
            this.repositoryItemCheckedComboBoxEdit1.EditValueChanged += new System.EventHandler(this.repositoryItemCheckedComboBoxEdit1_EditValueChanged);
            // 
            // repositoryItemPopupContainerEdit1
            // 
            this.repositoryItemPopupContainerEdit1.AutoHeight = false;
            this.repositoryItemPopupContainerEdit1.Name = "repositoryItemPopupContainerEdit1";
            this.repositoryItemPopupContainerEdit1.PopupControl = this.popupContainerControl1;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.checkedComboBoxEdit1);
            this.panel1.Controls.Add(this.chkReplace);
            this.panel1.Controls.Add(this.chkCloud);
            this.panel1.Controls.Add(this.chkEnterprise);
            this.panel1.Controls.Add(this.btnSetTags);
            this.panel1.Controls.Add(this.btnClear);
            this.panel1.Controls.Add(this.btnConfirm);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1000, 40);
            // 
            // checkedComboBoxEdit1
            // 
            this.checkedComboBoxEdit1.Location = new System.Drawing.Point(8, 10);
            this.checkedComboBoxEdit1.Name = "checkedComboBoxEdit1";
            this.checkedComboBoxEdit1.Size = new System.Drawing.Size(240, 20);
            this.checkedComboBoxEdit1.EditValueChanged += new System.EventHandler(this.checkedComboBoxEdit1_EditValueChanged);
            // 
            // chkReplace
            // 
            this.chkReplace.AutoSize = true;
            this.chkReplace.Location = new System.Drawing.Point(260, 12);
            this.chkReplace.Name = "chkReplace";
            this.chkReplace.Text = "替换";
            this.chkReplace.UseVisualStyleBackColor = true;
            // 
            // chkCloud
            // 
            this.chkCloud.AutoSize = true;
            this.chkCloud.Location = new System.Drawing.Point(330, 12);
            this.chkCloud.Name = "chkCloud";
            this.chkCloud.Text = "云端";
            this.chkCloud.UseVisualStyleBackColor = true;
            // 
            // chkEnterprise
            // 
            this.chkEnterprise.AutoSize = true;
            this.chkEnterprise.Location = new System.Drawing.Point(400, 12);
            this.chkEnterprise.Name = "chkEnterprise";
            this.chkEnterprise.Text = "企业";
            this.chkEnterprise.UseVisualStyleBackColor = true;
            // 
            // btnSetTags
            // 
            this.btnSetTags.Location = new System.Drawing.Point(700, 8);
            this.btnSetTags.Name = "btnSetTags";
            this.btnSetTags.Size = new System.Drawing.Size(90, 25);
            this.btnSetTags.Text = "设置标签";
            this.btnSetTags.UseVisualStyleBackColor = true;
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(800, 8);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(90, 25);
            this.btnClear.Text = "清除";
            this.btnClear.UseVisualStyleBackColor = true;
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new System.Drawing.Point(900, 8);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(90, 25);
            this.btnConfirm.Text = "组价";
            this.btnConfirm.UseVisualStyleBackColor = true;
            // 
            // tvCatalog
            // 
            this.tvCatalog.CheckBoxes = true;
            this.tvCatalog.Dock = System.Windows.Forms.DockStyle.Left;
            this.tvCatalog.HideSelection = false;
            this.tvCatalog.Name = "tvCatalog";
            this.tvCatalog.Size = new System.Drawing.Size(240, 535);
            this.tvCatalog.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvCatalog_AfterSelect);
            this.tvCatalog.NodeStateChanged += this.tvCatalog_NodeStateChanged;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnUpLoad});
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1000, 25);
            // 
            // btnUpLoad
            // 
            this.btnUpLoad.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnUpLoad.Name = "btnUpLoad";
            this.btnUpLoad.Text = "上传";
            // 
            // 上传清单组价窗体
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 600);
            this.Controls.Add(this.popupContainerControl1);
            this.Controls.Add(this.tlXmItems);
            this.Controls.Add(this.tvCatalog);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "上传清单组价窗体";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "上传清单组价";
            this.Shown += new System.EventHandler(this.组价标签选择窗体_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerControl1)).EndInit();
            this.popupContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkedComboBoxEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tlXmItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckedComboBoxEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEdit1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region 私有变量
        private DevExpress.XtraEditors.PopupContainerControl popupContainerControl1;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.Label label1;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnConfirm;
        private DevExpress.XtraEditors.CheckedComboBoxEdit checkedComboBoxEdit1;
        /// <summary>
        /// Its column FieldNames (XZ, BH, MC, DW, GCL, DJ, HJ, BQ, XMTZ) must match the DataTable
        /// columns built in FillRows; the hidden XH column is used only for lookups.
        /// </summary>
        private RaldaZa.UIControl.cxTreeListPlus tlXmItems;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn BH;
        private DevExpress.XtraTreeList.Columns.TreeListColumn MC;
        private DevExpress.XtraTreeList.Columns.TreeListColumn DW;
        private DevExpress.XtraTreeList.Columns.TreeListColumn GCL;
        private DevExpress.XtraTreeList.Columns.TreeListColumn DJ;
        private DevExpress.XtraTreeList.Columns.TreeListColumn HJ;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn BQ;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit repositoryItemCheckedComboBoxEdit1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn XMTZ;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit repositoryItemPopupContainerEdit1;
        private System.Windows.Forms.CheckBox chkReplace;
        private System.Windows.Forms.CheckBox chkCloud;
        private System.Windows.Forms.CheckBox chkEnterprise;
        private System.Windows.Forms.Button btnSetTags;
        private System.Windows.Forms.Button btnClear;
        /// <summary>
        /// Node Names are 序号 values, the key every handler uses to pair a catalog node with a list
        /// row.
        /// </summary>
        private RaldaZa.QD2013.工程量.Controls.TriStateTreeView tvCatalog;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnUpLoad;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand1;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand8;
        private DevExpress.XtraTreeList.Columns.TreeListColumn XZ;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand2;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand3;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand4;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand7;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand6;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand5;
        #endregion//私有变量
        #endregion//窗口组件

        #region 上传
        /// <summary>
        /// The rows of the list: one per bill item (checked at first), with its rations under it.
        /// </summary>
        private readonly List<QdDeModel> _rows = new List<QdDeModel>();

        /// <summary>
        /// Fills the list with the items: a bill item's row shows its 序号 (XH, else its place in the list), code,
        /// name, unit, quantity, price, total, tags and features; its rations' rows stand under it. The catalog
        /// tree is built from the items' 序号 when every item has one.
        /// </summary>
        private void FillRows()
        {
            var table = new DataTable();
            // ID and PID let the tree list build the hierarchy: bill rows get PID 0 and become
            // roots, and ration rows point to their bill row's ID.
            table.Columns.Add("ID", typeof(int));
            table.Columns.Add("PID", typeof(int));
            table.Columns.Add("XZ", typeof(bool));
            table.Columns.Add("XH", typeof(string));
            table.Columns.Add("BH", typeof(string));
            table.Columns.Add("MC", typeof(string));
            table.Columns.Add("DW", typeof(string));
            table.Columns.Add("GCL", typeof(double));
            table.Columns.Add("DJ", typeof(double));
            table.Columns.Add("HJ", typeof(double));
            table.Columns.Add("BQ", typeof(string));
            table.Columns.Add("XMTZ", typeof(string));
            _rows.Clear();
            // An item whose Parent is another listed XmItem gets no row of its own; it appears
            // only if it is among that parent's XmItems. For example, with A and its child B both
            // listed, only A is a root row.
            var listed = new HashSet<XmItem>(_xmItems);
            int id = 0;
            foreach (XmItem item in _xmItems.Where(x => !(x.Parent is XmItem parent && listed.Contains(parent))))
            {
                var row = new QdDeModel(item, _xmListType, _projectName) { XZ = true, Childrens = new List<QdDeModel>() };
                _rows.Add(row);
                // Bill rows and ration rows share one counter. A first item with two rations gets
                // ID 1, its rations get IDs 2 and 3 with PID 1, and the next item gets ID 4.
                int rowId = ++id;
                // Without a 序号, the row shows its 1-based position among bill rows; the third bill
                // row shows "3".
                string xh = string.IsNullOrEmpty(item.Xh) ? _rows.Count.ToString() : item.Xh;
                table.Rows.Add(rowId, 0, true, xh, item.BH, item.MC, item.DW, item.SL, item.DJ, item.HJ, item.Iscwbqlb, item.TZMS);
                foreach (XmItem de in item.XmItems)
                {
                    row.Childrens.Add(new QdDeModel(de, _xmListType, _projectName) { XZ = true });
                    // Ration rows leave XH, BQ and XMTZ null, which is how the focus and tag
                    // handlers tell them apart from bill rows.
                    table.Rows.Add(++id, rowId, true, null, de.BH, de.MC, de.DW, de.SL, de.DJ, de.HJ, null, null);
                }
            }
            // Key and parent fields are set before DataSource, so the rows are built as a tree
            // from the start.
            tlXmItems.KeyFieldName = "ID";
            tlXmItems.ParentFieldName = "PID";
            tlXmItems.DataSource = table;

            // Top-level catalog entries are the 序号 values without a dot, such as "1". Deeper ones,
            // such as "1.1", are attached by ReBuildCatalog through BandTree. One item with an
            // empty 序号 means no catalog is built at all.
            if (_xmItems.All(x => !string.IsNullOrEmpty(x.Xh)))
            {
                var catalog = new GcCatalog();
                foreach (XmItem item in _xmItems.Where(x => x.Xh.IndexOf('.') < 0))
                    catalog.Nodes.Add(new GcCatalog { Bh = item.Xh, Mc = item.MC, Iscw = item.Iscw });
                BandTree(catalog, tvCatalog);
            }
        }

        /// <summary>
        /// The pricing records of the checked rows: a bill item's record (Qdx) with its checked rations (Dex), each
        /// with its consumption lines (Xhl: code, name, unit, specification, quantity, price and total of the line).
        /// The tags a row holds become its item's tags.
        /// </summary>
        private List<Qdx> CheckedQdxs()
        {
            // Commits a cell still being edited, so the XZ and BQ values read below include the
            // user's last change.
            tlXmItems.PostEditor();
            var qdxs = new List<Qdx>();
            // Pairs _rows[i] with root node i. Both follow the order FillRows added them in, so
            // reordering the root nodes would pair rows with the wrong items.
            for (int i = 0; i < _rows.Count; i++)
            {
                TreeListNode node = tlXmItems.Nodes[i];
                QdDeModel row = _rows[i];
                // The check state is stored back on the row, so unchecked rows keep XZ false after
                // the call.
                row.XZ = Convert.ToBoolean(node.GetValue("XZ"));
                if (!row.XZ) continue;
                XmItem item = row.XmItem;
                // Only checked bill rows have their grid tags written back to the item's Iscwbqlb.
                item.Iscwbqlb = node.GetValue("BQ") as string;
                // Quantities are formatted with the invariant culture, so 12.5 is sent as "12.5"
                // whatever the user's locale.
                var qdx = new Qdx { BH = item.BH, MC = item.MC, DW = item.DW, DJ = item.DJ, SL = item.SL.ToString(System.Globalization.CultureInfo.InvariantCulture), QdType = _xmListType, Dexs = new List<Dex>() };
                row.ZjXmItem = qdx;
                // Ration rows are paired with the bill node's children by position j, the same way
                // bill rows are paired with root nodes.
                for (int j = 0; j < row.Childrens.Count; j++)
                {
                    QdDeModel deRow = row.Childrens[j];
                    deRow.XZ = Convert.ToBoolean(node.Nodes[j].GetValue("XZ"));
                    if (!deRow.XZ) continue;
                    XmItem de = deRow.XmItem;
                    var dex = new Dex { BH = de.BH, MC = de.MC, DW = de.DW, DJ = de.DJ, SL = de.SL.ToString(System.Globalization.CultureInfo.InvariantCulture) };
                    // ZjXmItem must be set before GetXhls, which reads GetPe() and Mf from it.
                    deRow.ZjXmItem = dex;
                    dex.Xhls = deRow.GetXhls(de.HLItems, de.BH, dex.SpecialtyName);
                    // GetXhls makes one record per line of the ration, in the lines' order.
                    List<HLItem> lines = de.HLItems.Cast<HLItem>().Where(hl => hl.ItemParent?.BH == de.BH).ToList();
                    for (int k = 0; k < dex.Xhls.Count; k++)
                    {
                        Xhl xhl = dex.Xhls[k];
                        HLItem line = lines[k];
                        xhl.BH = line.BH;
                        xhl.MC = line.MC;
                        xhl.DW = line.DW;
                        xhl.GG = line.GG;
                        xhl.SL = line.SL;
                        xhl.DJ = line.DJ;
                        // The line total is recomputed from quantity and price, e.g. 2.5 × 40 =
                        // 100.
                        xhl.HJ = line.SL * line.DJ;
                    }
                    qdx.Dexs.Add(dex);
                }
                // A checked bill row whose rations are all unchecked is still uploaded, with an
                // empty Dexs list.
                qdxs.Add(qdx);
            }
            return qdxs;
        }

        /// <summary>
        /// Uploads the checked rows to the pricing service (replacing the user's earlier uploads when 替换 is
        /// ticked) and tells the user how it went; with no row checked it asks for one and uploads nothing.
        /// </summary>
        private bool UploadChecked()
        {
            List<Qdx> qdxs = CheckedQdxs();
            if (qdxs.Count == 0)
            {
                MessageBox.Show(this, "请勾选要上传的清单", Text);
                return false;
            }
            // The model carries the client's user id, the 替换 flag and the local time of the
            // upload.
            var model = new UploadQdzjModel { UserId = RaldaZa.QD2013.Main.ClientData.UserId, Qdxs = qdxs, IsReplace = chkReplace.Checked, UploadTime = DateTime.Now };
            // The service's message is shown whether or not the upload succeeded; only Success
            // decides the return value.
            QdzjService.QdzjUploadResult result = QdzjService.QdzjUploadClient.Upload(model.UserId, model.AsJson(), model.IsReplace);
            MessageBox.Show(this, result.Message, Text);
            return result.Success;
        }

        private void btnUpLoad_Click(object sender, EventArgs e)
        {
            // The result is ignored here, so the window stays open after an upload from the
            // toolbar.
            UploadChecked();
        }

        /// <summary>
        /// 组价: uploads the checked rows and closes the window when the upload went through.
        /// </summary>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on the modal form closes it; a failed upload leaves the form
            // open.
            if (UploadChecked())
                DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Gives the checked bill rows the tags chosen in the tag box.
        /// </summary>
        private void btnSetTags_Click(object sender, EventArgs e)
        {
            // Only root nodes, the bill rows, are visited, so ration rows never receive tags.
            // Checked rows take the box text as it stands, including empty text.
            foreach (TreeListNode node in tlXmItems.Nodes)
                if (Convert.ToBoolean(node.GetValue("XZ")))
                    node.SetValue(BQ, checkedComboBoxEdit1.Text);
        }

        /// <summary>
        /// Takes the tags off the checked bill rows.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            // Like the tag setter, this clears only checked bill rows; ration rows and unchecked
            // rows keep their BQ value.
            foreach (TreeListNode node in tlXmItems.Nodes)
                if (Convert.ToBoolean(node.GetValue("XZ")))
                    node.SetValue(BQ, null);
        }
        #endregion
    }

    /// <summary>
    /// One row of the upload list. It holds the source item, its check state and the pricing record
    /// built for it at upload time. Childrens holds ration rows and is set only on bill rows by
    /// FillRows; it stays null on ration rows.
    /// </summary>
    internal class QdDeModel
    {
        public ZjXmItem ZjXmItem { get => _zjXmItem; set => _zjXmItem = value; }
        public XmItem XmItem { get => _xmItem; set => _xmItem = value; }
        public bool XZ { get => _xz; set => _xz = value; }

        private ZjXmItem _zjXmItem;
        private XmItem _xmItem;
        private bool _xz;
        private List<QdDeModel> _childrens;

        public List<QdDeModel> Childrens { get => _childrens; set => _childrens = value; }

        /// <summary>
        /// Only the item is kept; the list type and project name are not stored.
        /// </summary>
        public QdDeModel(XmItem item, XmListType xmListType, string projectName)
        {
            XmItem = item;
        }

        /// <summary>
        /// Makes one consumption record per line in hllist whose ItemParent has BH equal to debh,
        /// in the list's order, and gives an empty list when none match. IsCz counts as true unless
        /// it is exactly "FALSE", so "false" or null also count as true. ZjXmItem must already be
        /// set, because every record is built from its GetPe() and Mf.
        /// </summary>
        public List<Xhl> GetXhls(HLList hllist, string debh, string specName)
        {
            List<Xhl> xhls = new List<Xhl>();
            foreach (HLItem hlitem in hllist.Cast<HLItem>().Where(x => x.ItemParent?.BH == debh))
            {
                Xhl xhl = ZjXmItemExts.CreateXhl(ZjXmItem.GetPe(), ZjXmItem.Mf, 0, hlitem.IsCz != "FALSE", false, specName, 0, hlitem.ID, _debh: debh);
                xhls.Add(xhl);
            }
            return xhls;
        }
    }
}
