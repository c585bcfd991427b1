/*
 * Lets the user maintain custom listing catalogs through three views: a WinForms catalog tree on
 * the left, a DevExpress listing tree list above, and a feature tree list in the lower tabs that
 * is filled for the focused listing. All reads and writes go through a ListingNavigationManager
 * found by sheet name. GengergalClassData caches the custom listings with their work contents and
 * properties, and BandListingData, BandListingDataByBhAndBM and BandListingContent read only those
 * caches. Selecting a catalog first raises BeforeSelect, which keeps the outgoing node in
 * oriFocusNode, then AfterSelect, which runs LoacateNode to enable buttons and bind the listing
 * and feature views. Catalog edits save through the manager, rebuild the tree with Init and then
 * raise UvPushEvent through Push. Listing edits save, refresh the caches and rebind the grid, and
 * the refresh has to come before the rebind.
 */
using RaldaZa.QD2013.DataProcess;
using RaldaZa.UIControl;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace RaldaZa.QD2013.QdViewShare.用户补充数据导航
{
    /// <summary>
    /// Form for the user-defined listing catalogs. The left tree holds the catalogs, the upper tree
    /// list holds the listings under the selected catalog, and the tabs hold the features and work
    /// contents of one listing.
    /// </summary>
    public class CustomListingMangerFrm : BaseDocumentExpansionView
    {
        /// <summary>
        /// Custom listings and catalogs from CustomQdCatalogs, replaced by each GengergalClassData
        /// call; the listing grid, the prefix search, AddListing and the custom check in
        /// BandFocusedListingContents all read it.
        /// </summary>
        private List<Data.Core.Listing.Model.Listing> _qdList;
        /// <summary>
        /// Work-content rows whose ListingId is in _qdList, read by BandListingContent for one
        /// listing at a time.
        /// </summary>
        private List<Data.Core.Listing.Model.CustomListingWorkContents> _qdContentList;
        /// <summary>
        /// Property rows kept under the same ListingId filter as _qdContentList, and also read by
        /// BandListingContent.
        /// </summary>
        private List<Data.Core.Listing.Model.ListingProperties> _qdproperties;
        /// <summary>
        /// Manager fetched once in the constructor; every save, delete and reorder in this form
        /// goes through this instance.
        /// </summary>
        private ListingNavigationManager _operate;
        #region Expand comments
        // XtraTabControl to host expansion dockpanels.
        private XtraTabControl _tcExpansions;

        ExpansionsBandHelper<XtraTabPage, XtraTabControl, IXmViewExpansion> _expansionsBandHelper;

        #endregion
        private bool IsAdd;
        private bool IsInsert;
        /// <summary>
        /// The previous catalog selection, written in BeforeSelect.
        /// </summary>
        private TreeNode oriFocusNode;
        private Data.Core.Listing.Model.Listing selectlist;

        public CustomListingMangerFrm()
        {
            // Must run first: the lines below subscribe to and configure tlQdtz, tlGznr and
            // tlListing, which this call creates.
            InitializeComponent();


            // The manager instance is keyed on the sheet name that is current at construction.
            // Init looks it up again by the name current at that time.
            _operate = ListingNavigationManager.GetSingleTon(FrmStaticVariable._currentSheetName);
            // tlQdtz, tlGznr and tlListing share DoSetNodeValue, so a QueryQdCatalog item fills
            // the same cells in whichever list shows it.
            tlQdtz.SetNodeValue += new SetNodeValueEventHandler(DoSetNodeValue);
            tlQdtz.GetNodeValue += new GetNodeValueEventHandler(DoGetNodeValue);
            // The designer gives tlQdtz and tlGznr these same names. tlListing gets ListSn through
            // Gsgclbm only here.
            tlQdtz.HiddenColumns.Add("JcbmSn");
            tlQdtz.HiddenColumns.Add("ParentId");
            tlQdtz.HiddenColumns.Add("GclxBm");
            tlQdtz.HiddenColumns.Add("ChapterName");
            tlQdtz.HiddenColumns.Add("TotalPrice");
            tlQdtz.HiddenColumns.Add("SortIndex");

            tlGznr.SetNodeValue += new SetNodeValueEventHandler(DoSetNodeValue);
            tlGznr.HiddenColumns.Add("JcbmSn");
            tlGznr.HiddenColumns.Add("ParentId");
            tlGznr.HiddenColumns.Add("WorkContentsId");
            tlGznr.HiddenColumns.Add("GclxBm");
            tlGznr.HiddenColumns.Add("ListingId");
            tlGznr.HiddenColumns.Add("Remark");
            tlGznr.HiddenColumns.Add("ChapterName");
            tlGznr.HiddenColumns.Add("TotalPrice");
            tlGznr.HiddenColumns.Add("SortIndex");

            tlListing.SetNodeValue += new SetNodeValueEventHandler(DoSetNodeValue);
            tlListing.GetNodeValue += new GetNodeValueEventHandler(DoGetNodeValue);
            tlListing.HiddenColumns.Add("CustomListingRuleId");
            tlListing.HiddenColumns.Add("ListName");
            tlListing.HiddenColumns.Add("Jcbm");
            tlListing.HiddenColumns.Add("JcbmSn");
            tlListing.HiddenColumns.Add("ParentId");
            tlListing.HiddenColumns.Add("Safety");
            tlListing.HiddenColumns.Add("Parameter");
            tlListing.HiddenColumns.Add("KindName");
            tlListing.HiddenColumns.Add("HalfPrice");
            tlListing.HiddenColumns.Add("DepartmentID");
            tlListing.HiddenColumns.Add("UserUpdate");
            tlListing.HiddenColumns.Add("LastUpdate");
            tlListing.HiddenColumns.Add("Purpose");
            tlListing.HiddenColumns.Add("ListSn");
            tlListing.HiddenColumns.Add("Dw");
            tlListing.HiddenColumns.Add("Sl");
            tlListing.HiddenColumns.Add("Sdgclbm");
            tlListing.HiddenColumns.Add("Zygclbm");
            tlListing.HiddenColumns.Add("Gljfybm");
            tlListing.HiddenColumns.Add("Gsgclbm");

            // Every action stays disabled until Init focuses a visible catalog.
            SetCatalogBtnEnabled(false, false);
            SetToolStripListingBtnEnabled(false);
            SetToolStripTabContralBtnEnabled(false);
        }

        /// <summary>
        /// 从页面获取节点的值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoSetNodeValue(object sender, SetNodeValueEventArgs e)
        {
            // Any other item type returns before a cell is written, so the node keeps the values
            // it already had.
            if (!(e.DataItem is QueryQdCatalog))
            {
                return;
            }
            //node里设定存储数据的属性，并且赋值。
            var node = (TreeListNode)e.Node;
            // Items that pass the QueryQdCatalog check must also be Listing instances, since they
            // are cast to one here.
            Data.Core.Listing.Model.Listing qdRow = (Data.Core.Listing.Model.Listing)e.DataItem;
            // The id is stored as a string: BandListingData and BandListingDataByBhAndBM search
            // the ID field with catalogId.ToString(), and BandFocusedListingContents parses it
            // back with int.Parse.
            node["ID"] = ((Data.Core.Listing.Model.Listing)e.DataItem).Id.ToString(); ;
            node["Text"] = ((Data.Core.Listing.Model.Listing)e.DataItem).Name;
            node["Dw"] = qdRow.Dw;
            node["Jcbm"] = qdRow.Jcbm;
            node["JcbmSn"] = qdRow.JcbmSn;
            node["ParentId"] = qdRow.ParentId;
            node["Sdgclbm"] = qdRow.Sdgclbm;
            node["Zygclbm"] = qdRow.Zygclbm;
            node["Gljfybm"] = qdRow.Gljfybm;
            node["Gsgclbm"] = qdRow.Gsgclbm;
            node["Purpose"] = qdRow.Purpose;
            node["Tag"] = qdRow.Tag;

        }

        /// <summary>
        /// 将数值写入数据对象
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoGetNodeValue(object sender, GetNodeValueEventArgs e)
        {
            if (!(e.DataItem is QueryQdCatalog))
            {
                return;
            }
        }

        #region 清单目录处理
        /// <summary>
        /// 初始化
        /// </summary>
        public new void Init()
        {
            // op serves only the tree build here; LoacateNode, GengergalClassData and the edit
            // handlers keep using _operate from construction.
            ListingNavigationManager op = ListingNavigationManager.GetSingleTon(FrmStaticVariable._currentSheetName);
            // The tree is built in SortIndex order, so the catalog order on screen follows that
            // field.
            List<Data.Core.Listing.Model.Listing> qdlist = op.Qdcatalogs.OrderBy(r => r.SortIndex).ToList();
            RaldaZa.QD2013.QDBusiness.frmManager.frmUserCustomQdChapter.CreateChaperTree(qdlist, tvListingCatalog);
            tvListingCatalog.ExpandAll();
            // The caches are refreshed before LoacateNode, because the listing grid and feature
            // list it binds are read from them.
            GengergalClassData();
            if (qdlist.Count > 0)
            {
                // The first root catalog is focused; LoacateNode enables the actions only if that
                // catalog passes its own filter.
                TreeNode Node = tvListingCatalog.Nodes[0];
                tlQdtz.Tag = Node;
                LoacateNode(Node);

                // This runs after LoacateNode, so the listing grid is empty once Init returns.
                tlListing.ClearNodes();
            }
            else
            {
                // With no catalogs nothing can be focused, so every action is turned off, as in
                // the constructor.
                SetCatalogBtnEnabled(false, false);
                SetToolStripListingBtnEnabled(false);
                SetToolStripTabContralBtnEnabled(false);
            }
        }

        /// <summary>
        /// 定位光标到选中节点，刷新清单内容和特征列表
        /// </summary>
        /// <param name="node"></param>
        private void LoacateNode(TreeNode node)
        {
            if (node == null)
            {
                return;
            }

            // The tree takes focus before the assignment below. When the node was not already
            // selected, that assignment also raises AfterSelect, whose handler calls this method
            // again for the same node.
            node.TreeView.Focus();
            // Setting SelectedNode raises BeforeSelect, so after this line oriFocusNode is
            // whichever node was selected before this call.
            node.TreeView.SelectedNode = node;
            // Catalog tree nodes carry the catalog id as their Name and the Listing as their Tag.
            // A Name that is not an integer makes int.Parse throw.
            int focusedNodeId = int.Parse(node.Name.ToString());
            //创建目录树
            tlQdtz.ClearNodes();
            // This is the full Qdcatalogs list, not the CustomQdCatalogs subset held in _qdList;
            // the focused id must be found here for anything to be bound.
            List<Data.Core.Listing.Model.Listing> qdlist = _operate.Qdcatalogs;

            if (FrmStaticVariable._qdCalcType == Data.Core.Calculate.Model.QdCalcType.GeneralContracting)
            {
                // In general-contracting mode only catalogs with Enable set to true count, and a
                // null Enable counts as false. If the focused catalog is filtered out, the buttons
                // are left as they were and the feature list stays empty.
                qdlist = qdlist.Where(q => q.Enable.GetValueOrDefault()).ToList();
            }
            var focusQdItem = qdlist.FirstOrDefault(q => q.Id == focusedNodeId);
            if (null != focusQdItem)
            {
                SetCatalogBtnEnabled(true, true); //如果焦点位置没有可见的目录节点不允许操作。
                RaldaZa.QD2013.QDBusiness.frmManager.frmUserCustomQdChapter.CreateTreeListChild(qdlist, focusedNodeId, false, tlQdtz);
                tlQdtz.ExpandToLevel(0);
                // 目录下的清单行先列出，再按它们显示内容；用户自己的目录可加清单
                BandListingData(focusedNodeId);
                //显示出目录下的内容
                BandFocusedListingContents();
                // This runs after BandFocusedListingContents, which sets the same buttons, so the
                // catalog's own IsCustomListing, with null read as false, is the value that stays.
                SetToolStripListingBtnEnabled(focusQdItem.IsCustomListing.GetValueOrDefault());
            }
        }
        /// <summary>
        /// 重新查询列表构造类数据，同时页面选择和增删改操作之后调用
        /// </summary>
        private void GengergalClassData()
        {
            // Each call replaces all three caches with new lists from the manager;
            // btnDeleteListing, AddListing and Init call it after a store change and before
            // rebinding.
            _qdList = _operate.CustomQdCatalogs;
            List<int> qdListingIdLst = _qdList.Select(q => q.Id).ToList();
            // Contents and properties are cached only for ids in CustomQdCatalogs.
            // BandListingContent reads only these caches, so this must run again whenever that set
            // changes.
            _qdContentList = _operate.CustomQdContent(t => qdListingIdLst.Contains(t.ListingId));
            _qdproperties = _operate.CustomQdpropertiesList(t => qdListingIdLst.Contains(t.ListingId));
        }

        /// <summary>
        ///编辑 目录树里内容
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRenameCatalog_Click(object sender, EventArgs e)
        {
            if (tvListingCatalog.Nodes.Count > 0)//清单下如果有分部分项，清单也可以重命名
            {
                if (tvListingCatalog.SelectedNode != null)
                {
                    //如果右键选择的节点不是清单(而是清单目录)。
                    if (tvListingCatalog.SelectedNode.Text != null)
                    {
                        // The new name is saved in AfterLabelEdit; the designer turns on LabelEdit
                        // for this tree.
                        if (RaldaZa.QD2013.QDCommon.提示框.QdMessageBox.ShowQuestion("您确认要重命名 [ " + tvListingCatalog.SelectedNode.Text + " ] ？") == DialogResult.Yes)
                        {
                            tvListingCatalog.SelectedNode.BeginEdit();
                        }
                    }
                }
            }
        }
        private void tvListingCatalog_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // WinForms passes a null Label when the user cancels the edit, and this branch then
            // reopens the editor. The edit therefore ends only with a non-empty label.
            if (e.Label != null && e.Label.Length > 0)
            {
                e.CancelEdit = false;
                // The node's Name carries the catalog id, and the name is saved before the node
                // text changes. This handler also saves the placeholder names that AddCatalogNode
                // and InsertCatalogNode open for editing.
                _operate.UpdateListingCatalogName(Convert.ToInt32(e.Node.Name), e.Label);
                e.Node.Text = e.Label;
                // Push runs only after a saved rename; a cancelled edit reopens the editor without
                // pushing.
                Push();
            }
            else
            {
                e.CancelEdit = true;
                e.Node.BeginEdit();
            }
        }

        private void btnAddCatalogNode_Click(object sender, EventArgs e)
        {
            // The current selection becomes the parent when there is one; otherwise the previous
            // selection kept in oriFocusNode is passed instead.
            if (tvListingCatalog.SelectedNode != null)
            {
                AddCatalogNode(tvListingCatalog.SelectedNode);
            }
            else
            {
                // The previous selection is used as the parent, and EnsureVisible then scrolls to
                // the node that is selected when AddCatalogNode returns.
                AddCatalogNode(oriFocusNode);
                //选中之前判断节点是否可见
                tvListingCatalog.SelectedNode.EnsureVisible();
            }
        }

        /// <summary>
        /// 添加清单目录项
        /// </summary>
        /// <param name="focusNode"></param>
        private void AddCatalogNode(TreeNode focusNode)
        {
            if (focusNode != null)
            {
                // All catalog actions are off while the add runs. The failure branch turns them
                // back on; on success LoacateNode enables them again for a catalog it can find.
                SetCatalogBtnEnabled(false, false);

                IsAdd = true;
                // focusNode.Name must hold an integer catalog id; Convert.ToInt32 throws
                // otherwise.
                int targetCatalogId = Convert.ToInt32(focusNode.Name);
                // A new catalog becomes a child of focusNode. Name, ListCode and Tag start as the
                // parent's text and are replaced through the label edit opened below. The rule id
                // comes from oriFocusNode, the previous selection (focusNode's own when none was
                // selected before it, as in a library of one catalog).
                Data.Core.Listing.Model.Listing qdCatalog = new Data.Core.Listing.Model.Listing
                {
                    CustomListingRuleId = ((Data.Core.Listing.Model.Listing)(oriFocusNode ?? focusNode).Tag).CustomListingRuleId,
                    IsCatalog = true,
                    IsCatalogSpecail = false,
                    IsCustomListing = true,
                    ListCode = focusNode.Text.Trim(),
                    CostsKindCode = false,
                    CreateTime = DateTime.Now,
                    Name = focusNode.Text.Trim(),
                    ParentId = targetCatalogId,
                    SortIndex = 0,
                    Tag = focusNode.Text.Trim(),
                    Dw = "项"
                };
                // The parent must be in Qdcatalogs. Otherwise FirstOrDefault yields null and this
                // line throws before anything is saved.
                qdCatalog.GclxBm = _operate.Qdcatalogs.Where(q => q.Id == Convert.ToInt32(targetCatalogId)).FirstOrDefault().GclxBm;
                int result = _operate.AddCustomCatalog(qdCatalog);
                // A positive result is the new catalog's id and becomes the node's Name. Zero or
                // less leaves the tree unchanged and turns the buttons back on.
                if (result > 0)
                {
                    // The node goes under the current selection, not under focusNode, and Init
                    // below rebuilds the whole tree from the store right after.
                    TreeNode node = tvListingCatalog.SelectedNode.Nodes.Add(result.ToString(), qdCatalog.Name);
                    node.Tag = qdCatalog;
                    Init();
                    // Init builds the tree anew from the library: the new catalog is chosen in it.
                    node = tvListingCatalog.Nodes.Find(result.ToString(), true)[0];
                    // Selecting the rebuilt node runs LoacateNode through AfterSelect, and
                    // BeginEdit opens its label so the placeholder name, the parent's text, can be
                    // typed over; AfterLabelEdit saves the result.
                    tvListingCatalog.SelectedNode = node;
                    node.BeginEdit();
                    // Push comes last, once the new catalog is in the store and selected.
                    Push();
                }
                else
                {
                    // Failure branch only: the catalog actions come back on and the tree is left
                    // as it was.
                    SetCatalogBtnEnabled(true, true);
                }
            }
        }

        private void btnInsertCatalog_Click(object sender, EventArgs e)//插入
        {
            if (tvListingCatalog.SelectedNode != null)
            {
                // Same choice of node as the add handler: the current selection, or oriFocusNode
                // when nothing is selected.
                InsertCatalogNode(tvListingCatalog.SelectedNode);
            }
            else
            {
                InsertCatalogNode(oriFocusNode);
                //选中之前判断节点是否可见
                tvListingCatalog.SelectedNode.EnsureVisible();
            }
        }

        private void InsertCatalogNode(TreeNode focusNode)//插入的实现类
        {
            if (focusNode != null)
            {
                // As in AddCatalogNode, every catalog action is off while the insert runs.
                SetCatalogBtnEnabled(false, false);

                IsAdd = false;
                IsInsert = true;
                // An inserted catalog becomes a sibling of focusNode. A root node has no parent,
                // so the fixed element id is used as ParentId.
                int targetCatalogId = focusNode.Parent == null ? FrmStaticVariable._fixedOprateElementID : Convert.ToInt32(focusNode.Parent.Name);
                // Unlike AddCatalogNode, the rule id here comes only from oriFocusNode's Listing,
                // with no fallback to focusNode, and CreateTime and Dw are left unset.
                Data.Core.Listing.Model.Listing qdCatalog = new Data.Core.Listing.Model.Listing
                {
                    CustomListingRuleId = ((Data.Core.Listing.Model.Listing)oriFocusNode.Tag).CustomListingRuleId,
                    IsCatalog = true,
                    IsCatalogSpecail = false,
                    IsCustomListing = true,
                    ListCode = focusNode.Text.Trim(),
                    CostsKindCode = false,
                    Name = focusNode.Text.Trim(),
                    ParentId = targetCatalogId,
                    SortIndex = 0,
                    Tag = focusNode.Text.Trim()
                };
                // For a root node the parent id is the fixed element id, so that id, like any
                // other parent id, has to be found in Qdcatalogs.
                qdCatalog.GclxBm = _operate.Qdcatalogs.Where(q => q.Id == Convert.ToInt32(targetCatalogId)).FirstOrDefault().GclxBm;
                int result = _operate.AddCustomCatalog(qdCatalog);
                // A positive result is the new catalog's id and becomes the key of the inserted
                // node.
                if (result > 0)
                {
                    // Inserting at the old node's index puts the new catalog directly above it and
                    // shifts the old node down by one.
                    TreeNode node = oriFocusNode.Parent.Nodes.Insert(oriFocusNode.Index, result.ToString(), qdCatalog.Name);
                    node.Tag = qdCatalog;
                    Init();
                    tvListingCatalog.SelectedNode = node;
                    // As in AddCatalogNode, the label opens for editing and AfterLabelEdit saves
                    // the new name.
                    node.BeginEdit();
                    Push();
                }
            }
        }
        private void btnDelCatalog_Click(object sender, EventArgs e)
        {
            if (oriFocusNode != null)
            {
                // Only catalogs without children can be deleted.
                if (oriFocusNode.Nodes.Count > 0)
                {
                    MessageBox.Show("清单目录存在子目录，请先删除子目录。", "提示");
                }
                else
                {
                    // The prompt shows the node text, and nothing is changed unless the user
                    // answers Yes.
                    if (MessageBox.Show(string.Format("您确认要删除目录[{0}]吗？", oriFocusNode.Text), "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        // The store is changed first; Remove then drops the node from the old
                        // tree, and Init rebuilds the tree from the store.
                        _operate.DeleteCustomListingCatalogByID(Convert.ToInt32(oriFocusNode.Name));
                        oriFocusNode.Remove();
                        Init();
                        // After the rebuild, the selection falls back to the first root node, or
                        // to none when the tree is empty.
                        tvListingCatalog.SelectedNode = tvListingCatalog.Nodes.Count > 0 ? tvListingCatalog.Nodes[0] : null;
                        Push();
                    }
                }
            }
        }

        private void btnUpCatalog_Click(object sender, EventArgs e)
        {
            if (oriFocusNode != null)
            {
                TreeNode nextNode = oriFocusNode.NextNode;
                if (nextNode != null)
                {
                    // Both move handlers pass the pair to Change2CatalogOrder in tree order, upper
                    // sibling first. Here the node is removed and reinserted at its next sibling's
                    // index plus one, which places it below that sibling.
                    _operate.Change2CatalogOrder(Convert.ToInt32(oriFocusNode.Name), Convert.ToInt32(nextNode.Name));
                    // Remove detaches the node so that Insert can place the same instance again
                    // under the sibling's parent.
                    oriFocusNode.Remove();
                    nextNode.Parent.Nodes.Insert(nextNode.Index + 1, oriFocusNode);
                    Init();
                    // PrevNode is read from the node Init has just selected, the first root
                    // catalog, not from the moved node.
                    tvListingCatalog.SelectedNode = tvListingCatalog.SelectedNode.PrevNode;
                    Push();
                }
            }
        }

        private void btnDownCatalog_Click(object sender, EventArgs e)
        {
            if (oriFocusNode != null)
            {
                TreeNode prevNode = oriFocusNode.PrevNode;
                if (prevNode != null)
                {
                    // Same argument order as the other move handler. Here the node is reinserted
                    // at its previous sibling's index, which places it above that sibling.
                    _operate.Change2CatalogOrder(Convert.ToInt32(prevNode.Name), Convert.ToInt32(oriFocusNode.Name));
                    oriFocusNode.Remove();
                    prevNode.Parent.Nodes.Insert(prevNode.Index, oriFocusNode);
                    Init();
                    // As in the other move handler, NextNode is read from the first root catalog
                    // that Init selected.
                    tvListingCatalog.SelectedNode = tvListingCatalog.SelectedNode.NextNode;
                    Push();
                }
            }
        }

        private void tvListingCatalog_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Only the empty-selection case is handled here; contents for a selected catalog are
            // loaded by LoacateNode.
            if (tvListingCatalog.SelectedNode == null)
            {
                // With no selection both lower lists are emptied, while the listing grid keeps its
                // rows.
                tlQdtz.ClearNodes();
                tlGznr.ClearNodes();
            }
            else
            {
                LoacateNode(tvListingCatalog.SelectedNode);
            }
        }


        /// <summary>
        /// 生成一个目录或清单的操作按钮
        /// </summary>
        /// <param name="addEnabled"></param>
        /// <param name="enabled"></param>
        private void SetCatalogBtnEnabled(bool addEnabled, bool enabled)
        {
            // addEnabled drives only the Add button, so Add can be turned on while the other
            // catalog actions stay off.
            btnAddCatalog.Enabled = addEnabled;
            btnInsertCatalog.Enabled = enabled;
            btnUpCatalog.Enabled = enabled;
            btnDownCatalog.Enabled = enabled;
            btnRenameCatalog.Enabled = enabled;
            btnDelCatalog.Enabled = enabled;
        }

        /// <summary>
        /// The find box and its previous and next buttons are switched together with the edit
        /// buttons, so searching follows the same custom-listing rule.
        /// </summary>
        private void SetToolStripListingBtnEnabled(bool enabled)
        {
            tsBtnAddListing.Enabled = enabled;
            btnInsertListing.Enabled = enabled;
            btnDeleteListing.Enabled = enabled;
            btnDeleteAllListing.Enabled = enabled;
            btnListingMoveUp.Enabled = enabled;
            btnListingMoveDown.Enabled = enabled;
            txtFindText.Enabled = enabled;
            btnUp.Enabled = enabled;
            btnDown.Enabled = enabled;
        }

        private void SetToolStripTabContralBtnEnabled(bool enabled)
        {
            btnAddMaterial.Enabled = enabled;
            btnDeleteMaterial.Enabled = enabled;
        }

        #endregion //清单目录处理

        #region 清单数据处理

        #region 当node发生变化之时，查找对应的数据
        /// <summary>
        /// 绑定清单列表
        /// </summary>
        private void BandListingData(int catalogId, string filter = null)
        {
            tlListing.ExpandAll();
            tlListing.ClearNodes();
            // Built from the _qdList cache, so after a store change GengergalClassData has to run
            // first, as btnDeleteListing and AddListing do. filter is the find-box text when
            // called from txtFindText_TextChanged, and null otherwise.
            RaldaZa.QD2013.QDBusiness.frmManager.frmUserCustomQd.CreateTreeListChild(_qdList, catalogId, filter, tlListing);
            // Focus goes to the row whose ID equals the catalog id, or else to the first root row.
            // An empty grid leaves nothing focused.
            DevExpress.XtraTreeList.Nodes.TreeListNode node = tlListing.FindNodeByFieldValue("ID", catalogId.ToString());
            if (node != null)
            {
                tlListing.SetFocusedNode(node);
            }
            else
            {
                if (tlListing.Nodes.Count > 0)
                {
                    tlListing.SetFocusedNode(tlListing.Nodes[0]);
                }
            }
            tlListing.ExpandToLevel(0);
        }

        /// <summary>
        /// 绑定清单列表
        /// </summary>
        private void BandListingDataByBhAndBM(int catalogId, string selectText, string filter = null)
        {
            tlListing.ExpandAll();
            tlListing.ClearNodes();
            List<string> catalogIdList = new List<string>();  //保存所有符合条件的节点的id,然后在树中反查所有相关节点
            //首先找出子集符合条件的清单.
            foreach (var vListingCatalog in this._qdList)
            {
                // Ordinal prefix test on Jcbm. An empty selectText matches every item. Example:
                // selectText "0101" matches Jcbm "010101" but not "0102".
                bool result = (vListingCatalog.Jcbm.Length >= selectText.Length) && vListingCatalog.Jcbm.Substring(0, selectText.Length) == selectText;
                // Ids are kept as strings, and each one is added only once.
                if (result && !catalogIdList.Contains(vListingCatalog.Id.ToString()))
                    catalogIdList.Add(vListingCatalog.Id.ToString());
            }
            //找个该清单目录的所有父节点
            RaldaZa.QD2013.QDBusiness.frmManager.frmUserCustomQd.CreateTreeListChild(_qdList, catalogIdList, filter, tlListing);

            // Focus moves only when the catalog's own row is present; otherwise it stays where it
            // was.
            DevExpress.XtraTreeList.Nodes.TreeListNode node = tlListing.FindNodeByFieldValue("ID", catalogId.ToString());
            if (node != null)
            {
                tlListing.SetFocusedNode(node);
                tlListing.ExpandToLevel(0);
            }
        }

        /// <summary>
        /// 绑定清单子工作内容
        /// </summary>
        /// <param name="listid"></param>
        private void BandListingContent(int listid)
        {
            // Both the work contents and the properties of one listing go to tlQdtz through the
            // same builder.
            tlQdtz.ClearNodes();
            // Rows come from the caches only, so a listing id outside _qdList yields two empty
            // lists and an empty feature tree.
            List<Data.Core.Listing.Model.CustomListingWorkContents> queryList_work =
                this._qdContentList.Where(t => t.ListingId == listid).ToList();
            List<Data.Core.Listing.Model.ListingProperties> queryList_tz =
                this._qdproperties.Where(t => t.ListingId == listid).ToList();
            RaldaZa.QD2013.QDBusiness.frmManager.frmUserCustomQd.CreateListingContentTreeList(queryList_work, queryList_tz, tlQdtz);
            tlQdtz.ExpandAll();
            // Every content rebind also pushes to the preview.
            Push();
        }
        #endregion

        #region 清单树形菜单发生左键、双击、右键之时
        private void tsBtnAddListing_Click(object sender, EventArgs e)
        {
            // A null position appends the new listing after the last one in the selected catalog.
            AddListing(null);
            Push();
        }
        private void btnInsertListing_Click(object sender, EventArgs e)
        {
            // Inserts before the focused row. A focused row whose record is not a Listing gives
            // null, and the listing is appended instead.
            AddListing(tlListing.FocusedNode == null ? null : tlListing.GetDataRecordByNode(tlListing.FocusedNode) as Data.Core.Listing.Model.Listing);
            Push();
        }
        private void btnDeleteListing_Click(object sender, EventArgs e)
        {
            // 删除光标所在的清单（确认后）
            Data.Core.Listing.Model.Listing listing = tlListing.FocusedNode == null ? null : tlListing.GetDataRecordByNode(tlListing.FocusedNode) as Data.Core.Listing.Model.Listing;
            // Nothing is deleted without a focused Listing row, a selected catalog and a Yes
            // answer.
            if (listing != null && tvListingCatalog.SelectedNode != null
                && MessageBox.Show(string.Format("您确认要删除清单[{0}]吗？", listing.Name), "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // The manager takes the listing id as a string.
                _operate.DeleteCustomListings(listing.Id.ToString());
                // Caches first, then the grid, since BandListingData reads _qdList.
                GengergalClassData();
                BandListingData(Convert.ToInt32(tvListingCatalog.SelectedNode.Name));
            }
            // Push runs whether or not a listing was deleted.
            Push();
        }

        /// <summary>
        /// 选中目录里加一条清单：插在 before 之前（空为末尾），编号接着目录里最后一条的编号，名称“新清单”
        /// </summary>
        private void AddListing(Data.Core.Listing.Model.Listing before)
        {
            if (tvListingCatalog.SelectedNode == null)
                return;
            int catalogId = Convert.ToInt32(tvListingCatalog.SelectedNode.Name);
            // Listings whose ParentId is the selected catalog, in SortIndex order.
            List<Data.Core.Listing.Model.Listing> inCatalog = _qdList.Where(q => q.ParentId == catalogId).OrderBy(q => q.SortIndex).ToList();
            // Highest non-empty code by string order. Example: "010101001" and "010101002" give
            // "010101002".
            string lastCode = inCatalog.Select(q => q.ListCode).Where(c => !string.IsNullOrEmpty(c)).OrderBy(c => c).LastOrDefault();
            long number;
            // A numeric last code is raised by one and padded back to its own length: "010101002"
            // gives 10101003, padded to "010101003"; "999" gives "1000", since PadLeft never
            // shortens. No code, or one that long.TryParse rejects, gives the catalog id plus
            // "001", so catalog 57 starts at "57001".
            string code = lastCode != null && long.TryParse(lastCode, out number) ? (number + 1).ToString().PadLeft(lastCode.Length, '0') : catalogId.ToString() + "001";
            // Appending takes Count + 1, so three listings give 4; inserting takes the SortIndex
            // of before.
            int sort = before == null ? inCatalog.Count + 1 : before.SortIndex;
            // Only when inserting: every listing at or after the slot moves down by one and is
            // saved. Example: SortIndex 1, 2, 3 with before at 2 become 1, 3, 4, and the new
            // listing takes 2.
            foreach (Data.Core.Listing.Model.Listing later in inCatalog.Where(q => before != null && q.SortIndex >= sort))
            {
                later.SortIndex++;
                _operate.UpdateCustomListing(later);
            }
            Data.Core.Listing.Model.Listing listing = new Data.Core.Listing.Model.Listing { ListCode = code, Name = "新清单", Dw = "项", ParentId = catalogId, SortIndex = sort };
            // The shifted SortIndex values are saved before this call, so they stay in the store
            // even when it returns false.
            if (_operate.AddCustomListings(new List<Data.Core.Listing.Model.Listing> { listing }))
            {
                // Caches are refreshed before the rebind so that the new listing appears in the
                // grid.
                GengergalClassData();
                BandListingData(catalogId);
            }
        }
        #endregion

        #endregion

        #region 清单按钮的相应处理
        /// <summary>
        /// 总的按钮定位处理
        /// </summary>
        private void BandFocusedListingContents()
        {
            // Called from LoacateNode after it has set SelectedNode, so this is the catalog being
            // shown; its Tag holds the Listing.
            Data.Core.Listing.Model.Listing node = ((TreeNode)tvListingCatalog.SelectedNode).Tag as Data.Core.Listing.Model.Listing;
            if (node != null)
            {
                // Looked up in _qdList, so a catalog outside CustomQdCatalogs takes the else
                // branch.
                var vNode = _qdList.FirstOrDefault(q => q.Id.Equals(node.Id));
                // A custom listing shows its own features directly. Otherwise the first row of the
                // listing grid is followed down to a leaf, but only when that row's JcbmSn is not
                // empty.
                if (vNode != null && vNode.IsCustomListing.GetValueOrDefault())
                {
                    SetToolStripListingBtnEnabled(true);
                    BandListingContent(node.Id);
                }
                else
                {
                    SetToolStripListingBtnEnabled(false);
                    string text = tlListing.Nodes.Count > 0 ? tlListing.Nodes[0].GetValue("JcbmSn").ToString() : "";
                    //先查找出目录树下的清单行，再调用这个方法。
                    BandFocusedListingContents(string.IsNullOrEmpty(text) ? null : (TreeListNode)tlListing.Nodes[0]);
                }
            }
        }

        private void BandFocusedListingContents(TreeListNode node)
        {
            if (node != null)
            {
                // Descends through first children until it reaches a leaf. The listing buttons are
                // enabled only when that leaf is a custom listing.
                if (node.HasChildren)
                {
                    SetToolStripListingBtnEnabled(false);
                    BandFocusedListingContents((TreeListNode)node.Nodes[0]);
                }
                else
                {
                    Data.Core.Listing.Model.Listing qdRow = tlListing.GetDataRecordByNode(node) as Data.Core.Listing.Model.Listing;
                    bool isCustom = qdRow.IsCustomListing.GetValueOrDefault();
                    SetToolStripListingBtnEnabled(isCustom);
                    // The ID cell holds the string written by DoSetNodeValue, parsed back here to
                    // the listing id.
                    BandListingContent(int.Parse(node.GetValue("ID").ToString()));
                }
            }
        }

        /// <summary>
        /// The button is hidden in the designer, and a click only raises UvPushEvent.
        /// </summary>
        private void btnDeleteAllListing_Click(object sender, EventArgs e)
        {
            Push();
        }

        private void txtFindText_TextChanged(object sender, EventArgs e)
        {
            if (tvListingCatalog.SelectedNode != null)
            {
                #region 清除查找历史记录
                // Column labels typed into the box become the keys "bh", "mc" or "bhmc"; any other
                // text passes through as typed.
                string normalizationstr = GetNormalizationStr(txtFindText.Text.Trim());

                Data.Core.Listing.Model.Listing currentListing = ((TreeNode)tvListingCatalog.SelectedNode).Tag as Data.Core.Listing.Model.Listing;
                // Entered for an empty box while the selected catalog has a Listing tag, or for
                // any of the three label keys.
                if ((currentListing != null && string.IsNullOrEmpty(normalizationstr) && normalizationstr.Length == 0) || normalizationstr == "bh" || normalizationstr == "mc" || normalizationstr == "bhmc")
                {
                    int startIndex, length;
                    // The first entry of ListingBh is skipped unless the first listing row is a
                    // QueryQdCatalog.
                    startIndex = tlListing.GetDataRecordByNode(tlListing.Nodes[0]) is QueryQdCatalog ? 0 : 1;
                    // Every entry of the catalog's ListingBh from startIndex on is handed to
                    // CatalogTreeEx with the normalized key.
                    length = currentListing.ListingBh.Count();
                    for (int j = startIndex; j < length; j++)
                    {
                        var vListing = (Data.Core.Listing.Model.Listing)currentListing.ListingBh[j];
                        RaldaZa.QD2013.QDBusiness.清单操作.ListingQueryHelper.CatalogTreeEx(vListing, normalizationstr);
                    }
                }
                #endregion
                #region 当前编辑框的内容增加新的查找时，刷新查找历史
                // The manager resolves the normalized text, the catalog's text and its node into a
                // CatalogContent; a null result skips all the searching below.
                CatalogContent cc = _operate.GetFocusCatalogContent(GetNormalizationStr(txtFindText.Text), tvListingCatalog.SelectedNode.Text, (TreeNode)tvListingCatalog.SelectedNode);
                // On every keystroke the listing grid is rebound with the raw text as filter,
                // before any prefix search narrows it further.
                BandListingData(((TreeNode)tvListingCatalog.SelectedNode).Name == null ? 0 : Convert.ToInt32(((TreeNode)tvListingCatalog.SelectedNode).Name), txtFindText.Text);   //刷新页面
                if (cc != null)
                {
                    // Any two-character text takes this branch, not only "bh" and "mc". Typing
                    // "01" searches by the code prefix "01". For "mc" the prefix is empty, so
                    // every item matches.
                    if (normalizationstr.Length == 2 || normalizationstr == "bhmc")
                    {
                        // The prefix is the raw box text. For the label 编码 the key is "bh", so
                        // this runs with 编码 itself as the prefix; only "mc" clears it.
                        BandListingDataByBhAndBM(cc.ChildNode.Id, normalizationstr == "mc" ? "" : txtFindText.Text);
                    }
                    else
                    {
                        //将各个代码的内容定位到当前输入框的内容
                        if (!string.IsNullOrEmpty(txtFindText.Text))
                        {
                            // The row is found through the key field, using the catalog node id
                            // from cc.
                            DevExpress.XtraTreeList.Nodes.TreeListNode node = tlListing.FindNodeByKeyValue(cc.CatalogNodeID.ToString());
                            if (node != null)
                            {
                                // When the node is not yet selected, this call only selects it.
                                // The prefix search runs on a later text change, once the node is
                                // already selected.
                                if (node.Selected) //如果当前节点就是选中的节点，直接定位，否则选中之后再执行查找。
                                {
                                    BandListingDataByBhAndBM(cc.ChildNode.Id, normalizationstr == "mc" ? "" : txtFindText.Text);
                                }
                                else
                                {
                                    node.Selected = true;
                                }
                            }
                        }
                    }
                }
                #endregion
            }
        }

        private void btnListingMoveUp_Click(object sender, EventArgs e)
        {
            Push();
        }

        private void btnListingMoveDown_Click(object sender, EventArgs e)
        {
            Push();
        }

        private void btnAddMaterial_Click(object sender, EventArgs e)
        {
            Push();
        }

        private void btnDeleteMaterial_Click(object sender, EventArgs e)
        {
            Push();
        }

        private void btnImportExcel_Click(object sender, EventArgs e)
        {
            Push();
        }

        private void btnExportExcel_Click(object sender, EventArgs e)
        {
            // Exports tlQdtz, the feature grid in the lower tab, not the listing grid beside this
            // button.
            if (tlQdtz.ExportToExcel())
            {
            }
        }

        private void tvListingCatalog_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            TreeView myTree = ((TreeView)sender);
            // On an empty tree the field is not updated and keeps whatever node it held.
            if (myTree.Nodes.Count > 0)
            {
                // BeforeSelect fires while SelectedNode is still the outgoing node, so
                // oriFocusNode always holds the selection that was current before the change, not
                // the node being selected. The add, insert, delete and move handlers all act on
                // that earlier node.
                oriFocusNode = ((TreeView)sender).SelectedNode;
            }
        }

        private void tvListingCatalog_Leave(object sender, EventArgs e)
        {
            // Keeps the selected catalog highlighted after focus moves to the grids.
            tvListingCatalog.HideSelection = false;
        }

        private void tlListing_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            // SetFocusedNode in BandListingData, BandListingDataByBhAndBM and the btnUp and
            // btnDown handlers lands here when focus moves, so each such move rebinds the feature
            // tree and pushes to the preview.
            TreeListNode SelectedNode = tlListing.FocusedNode;
            if (SelectedNode != null)
            {
                // Every focused listing row is cast to Listing; a row bound from another type
                // throws here.
                var cc = (Data.Core.Listing.Model.Listing)tlListing.GetDataRecordByNode(SelectedNode);
                BandListingContent(cc.Id);
            }
        }
        #endregion

        private void toolStripBtnUp_Click(object sender, EventArgs e)
        {
            Push();
        }

        private void toolStripBtnDown_Click(object sender, EventArgs e)
        {
            Push();
        }

        private void toolStripLabel2_Click(object sender, EventArgs e)
        {
            Push();
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            // Moves focus to the previous sibling of the focused row; btnDown does the same with
            // the next sibling.
            tlListing.SetFocusedNode(tlListing.FindNode(x => x.Equals(tlListing.FocusedNode.PrevNode)));
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            // At the last sibling NextNode is null, the predicate matches no node, and null is
            // passed to SetFocusedNode.
            tlListing.SetFocusedNode(tlListing.FindNode(x => x.Equals(tlListing.FocusedNode.NextNode)));
        }

        private string GetNormalizationStr(string dw)
        {
            // Maps the column labels to search keys and passes any other text through unchanged. A
            // null argument becomes "" through the concatenation. Example: "编码+名称" gives "bhmc",
            // "名称" gives "mc", and "0101" stays "0101".
            return dw == "编码" ? "bh" : dw == "名称" ? "mc" : dw == "编码+名称" ? "bhmc" : dw + "";
        }

        /// <summary>
        /// 向预览里推送数据
        /// </summary>
        private void Push()
        {
            // Raised with null event args, so handlers must not read them. With no subscribers
            // this does nothing.
            if (UvPushEvent != null)
            {
                UvPushEvent(this, null);
            }
        }

        private void CustomListingMangerFrm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Cancel expansions during form closing.
            if (this.Expansions != null && this.Expansions.Count > 0)
            {
                // Only the first expansion that is shown gets cancelled.
                var exp = (from ie in this.Expansions
                           where ie.Value.IsShow == true
                           select ie.Value).FirstOrDefault();
                if (null != exp)
                {
                    exp.CancelExpansionView();
                }
            }
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.StatusStrip ssrMain;
        private System.Windows.Forms.ToolStripStatusLabel lbStatus;
        private System.Windows.Forms.ToolStripStatusLabel lbCustomListingRule;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.TreeView tvListingCatalog;
        private System.Windows.Forms.Panel panel2;
        private DevExpress.XtraEditors.SimpleButton btnRenameCatalog;
        private DevExpress.XtraEditors.SimpleButton btnInsertCatalog;
        private DevExpress.XtraEditors.SimpleButton btnDownCatalog;
        private DevExpress.XtraEditors.SimpleButton btnUpCatalog;
        private DevExpress.XtraEditors.SimpleButton btnDelCatalog;
        private DevExpress.XtraEditors.SimpleButton btnAddCatalog;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel panel8;
        private RaldaZa.UIControl.cxTreeList tlListing;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn5;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.ToolStrip toolStripListing;
        private System.Windows.Forms.ToolStripButton tsBtnAddListing;
        private System.Windows.Forms.ToolStripButton btnInsertListing;
        private System.Windows.Forms.ToolStripButton btnDeleteListing;
        private System.Windows.Forms.ToolStripButton btnDeleteAllListing;
        private System.Windows.Forms.ToolStripButton btnListingMoveUp;
        private System.Windows.Forms.ToolStripButton btnListingMoveDown;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripTextBox txtFindText;
        private System.Windows.Forms.ToolStripButton btnUp;
        private System.Windows.Forms.ToolStripButton btnDown;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton btnExportExcel;
        private System.Windows.Forms.ToolStripButton btnImportExcel;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private RaldaZa.UIControl.cxTreeList tlQdtz;
        private DevExpress.XtraTreeList.Columns.TreeListColumn Tzxm;
        private DevExpress.XtraTreeList.Columns.TreeListColumn Tzms;
        private System.Windows.Forms.TabPage tabPage2;
        private RaldaZa.UIControl.cxTreeList tlGznr;
        private DevExpress.XtraTreeList.Columns.TreeListColumn Gznr;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.ToolStrip toolStripTabContral;
        private System.Windows.Forms.ToolStripButton btnAddMaterial;
        private System.Windows.Forms.ToolStripButton btnDeleteMaterial;
        private System.Windows.Forms.ToolStripButton toolStripBtnUp;
        private System.Windows.Forms.ToolStripButton toolStripBtnDown;
        private System.Windows.Forms.ToolStrip miniToolStrip;
        private System.Windows.Forms.Panel panel7;

        /// <summary>
        /// Disposes the designer container only when disposing is true, then hands over to the base
        /// class.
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
        /// Builds the layout: the catalog tree with its six buttons docked left, a horizontal split
        /// with the listing toolbar and grid above and the feature and work-content tabs below, and
        /// a status strip at the bottom. It wires the tree, grid, toolbar and close events to the
        /// handlers above. LabelEdit on the tree is what lets rename, add and insert open label
        /// edits, and btnDeleteAllListing and toolStripButton1 start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomListingMangerFrm));
            this.panel6 = new System.Windows.Forms.Panel();
            this.ssrMain = new System.Windows.Forms.StatusStrip();
            this.lbStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.lbCustomListingRule = new System.Windows.Forms.ToolStripStatusLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.tvListingCatalog = new System.Windows.Forms.TreeView();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnRenameCatalog = new DevExpress.XtraEditors.SimpleButton();
            this.btnInsertCatalog = new DevExpress.XtraEditors.SimpleButton();
            this.btnDownCatalog = new DevExpress.XtraEditors.SimpleButton();
            this.btnUpCatalog = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelCatalog = new DevExpress.XtraEditors.SimpleButton();
            this.btnAddCatalog = new DevExpress.XtraEditors.SimpleButton();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panel8 = new System.Windows.Forms.Panel();
            this.tlListing = new RaldaZa.UIControl.cxTreeList();
            this.treeListColumn1 = ((DevExpress.XtraTreeList.Columns.TreeListColumn)(new DevExpress.XtraTreeList.Columns.TreeListColumn()));
            this.treeListColumn2 = ((DevExpress.XtraTreeList.Columns.TreeListColumn)(new DevExpress.XtraTreeList.Columns.TreeListColumn()));
            this.treeListColumn3 = ((DevExpress.XtraTreeList.Columns.TreeListColumn)(new DevExpress.XtraTreeList.Columns.TreeListColumn()));
            this.treeListColumn4 = ((DevExpress.XtraTreeList.Columns.TreeListColumn)(new DevExpress.XtraTreeList.Columns.TreeListColumn()));
            this.treeListColumn5 = ((DevExpress.XtraTreeList.Columns.TreeListColumn)(new DevExpress.XtraTreeList.Columns.TreeListColumn()));
            this.panel4 = new System.Windows.Forms.Panel();
            this.toolStripListing = new System.Windows.Forms.ToolStrip();
            this.tsBtnAddListing = new System.Windows.Forms.ToolStripButton();
            this.btnInsertListing = new System.Windows.Forms.ToolStripButton();
            this.btnDeleteListing = new System.Windows.Forms.ToolStripButton();
            this.btnDeleteAllListing = new System.Windows.Forms.ToolStripButton();
            this.btnListingMoveUp = new System.Windows.Forms.ToolStripButton();
            this.btnListingMoveDown = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.txtFindText = new System.Windows.Forms.ToolStripTextBox();
            this.btnUp = new System.Windows.Forms.ToolStripButton();
            this.btnDown = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.btnExportExcel = new System.Windows.Forms.ToolStripButton();
            this.btnImportExcel = new System.Windows.Forms.ToolStripButton();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tlQdtz = new RaldaZa.UIControl.cxTreeList();
            this.Tzxm = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.Tzms = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tlGznr = new RaldaZa.UIControl.cxTreeList();
            this.Gznr = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.panel3 = new System.Windows.Forms.Panel();
            this.toolStripTabContral = new System.Windows.Forms.ToolStrip();
            this.btnAddMaterial = new System.Windows.Forms.ToolStripButton();
            this.btnDeleteMaterial = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnUp = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnDown = new System.Windows.Forms.ToolStripButton();
            this.miniToolStrip = new System.Windows.Forms.ToolStrip();
            this.panel7 = new System.Windows.Forms.Panel();
            this.ssrMain.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel2.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel4.SuspendLayout();
            this.toolStripListing.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.toolStripTabContral.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel6
            // 
            this.panel6.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel6.Location = new System.Drawing.Point(1113, 0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(0, 624);
            this.panel6.TabIndex = 124;
            // 
            // ssrMain
            // 
            this.ssrMain.BackColor = System.Drawing.Color.AliceBlue;
            this.ssrMain.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.ssrMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lbStatus,
            this.lbCustomListingRule});
            this.ssrMain.Location = new System.Drawing.Point(0, 602);
            this.ssrMain.Name = "ssrMain";
            this.ssrMain.Size = new System.Drawing.Size(1113, 22);
            this.ssrMain.TabIndex = 125;
            this.ssrMain.Text = "statusStrip1";
            // 
            // lbStatus
            // 
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new System.Drawing.Size(44, 17);
            this.lbStatus.Text = "lbStatus";
            // 
            // lbCustomListingRule
            // 
            this.lbCustomListingRule.Name = "lbCustomListingRule";
            this.lbCustomListingRule.Size = new System.Drawing.Size(108, 17);
            this.lbCustomListingRule.Text = "lbCustomListingRule";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel5);
            this.panel1.Controls.Add(this.splitter1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(200, 602);
            this.panel1.TabIndex = 125;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.tvListingCatalog);
            this.panel5.Controls.Add(this.panel2);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Margin = new System.Windows.Forms.Padding(0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(200, 602);
            this.panel5.TabIndex = 6;
            // 
            // tvListingCatalog
            // 
            this.tvListingCatalog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvListingCatalog.HideSelection = false;
            this.tvListingCatalog.LabelEdit = true;
            this.tvListingCatalog.Location = new System.Drawing.Point(0, 0);
            this.tvListingCatalog.Margin = new System.Windows.Forms.Padding(0);
            this.tvListingCatalog.Name = "tvListingCatalog";
            this.tvListingCatalog.ShowLines = false;
            this.tvListingCatalog.Size = new System.Drawing.Size(200, 531);
            this.tvListingCatalog.TabIndex = 65;
            this.tvListingCatalog.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvListingCatalog_AfterLabelEdit);
            this.tvListingCatalog.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvListingCatalog_AfterSelect);
            this.tvListingCatalog.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvListingCatalog_BeforeSelect);
            this.tvListingCatalog.Leave += new System.EventHandler(this.tvListingCatalog_Leave);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnRenameCatalog);
            this.panel2.Controls.Add(this.btnInsertCatalog);
            this.panel2.Controls.Add(this.btnDownCatalog);
            this.panel2.Controls.Add(this.btnUpCatalog);
            this.panel2.Controls.Add(this.btnDelCatalog);
            this.panel2.Controls.Add(this.btnAddCatalog);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 531);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(200, 71);
            this.panel2.TabIndex = 63;
            // 
            // btnRenameCatalog
            // 
            this.btnRenameCatalog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRenameCatalog.ImageOptions.ImageIndex = 10;
            this.btnRenameCatalog.ImageOptions.ImageList = this.miniToolStrip.ImageList;
            this.btnRenameCatalog.Location = new System.Drawing.Point(2, 31);
            this.btnRenameCatalog.Name = "btnRenameCatalog";
            this.btnRenameCatalog.Size = new System.Drawing.Size(97, 32);
            this.btnRenameCatalog.TabIndex = 62;
            this.btnRenameCatalog.Text = "重命名";
            this.btnRenameCatalog.Click += new System.EventHandler(this.btnRenameCatalog_Click);
            // 
            // btnInsertCatalog
            // 
            this.btnInsertCatalog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnInsertCatalog.ImageOptions.ImageIndex = 8;
            this.btnInsertCatalog.ImageOptions.ImageList = this.miniToolStrip.ImageList;
            this.btnInsertCatalog.Location = new System.Drawing.Point(105, 1);
            this.btnInsertCatalog.Name = "btnInsertCatalog";
            this.btnInsertCatalog.Size = new System.Drawing.Size(95, 29);
            this.btnInsertCatalog.TabIndex = 56;
            this.btnInsertCatalog.Text = "插入目录";
            this.btnInsertCatalog.Click += new System.EventHandler(this.btnInsertCatalog_Click);
            // 
            // btnDownCatalog
            // 
            this.btnDownCatalog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDownCatalog.ImageOptions.ImageIndex = 17;
            this.btnDownCatalog.ImageOptions.ImageList = this.miniToolStrip.ImageList;
            this.btnDownCatalog.Location = new System.Drawing.Point(105, 31);
            this.btnDownCatalog.Name = "btnDownCatalog";
            this.btnDownCatalog.Size = new System.Drawing.Size(97, 32);
            this.btnDownCatalog.TabIndex = 59;
            this.btnDownCatalog.Text = "下移";
            this.btnDownCatalog.Click += new System.EventHandler(this.btnDownCatalog_Click);
            // 
            // btnUpCatalog
            // 
            this.btnUpCatalog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpCatalog.ImageOptions.ImageIndex = 16;
            this.btnUpCatalog.ImageOptions.ImageList = this.miniToolStrip.ImageList;
            this.btnUpCatalog.Location = new System.Drawing.Point(104, 1);
            this.btnUpCatalog.Name = "btnUpCatalog";
            this.btnUpCatalog.Size = new System.Drawing.Size(96, 28);
            this.btnUpCatalog.TabIndex = 58;
            this.btnUpCatalog.Text = "上移";
            this.btnUpCatalog.Click += new System.EventHandler(this.btnUpCatalog_Click);
            // 
            // btnDelCatalog
            // 
            this.btnDelCatalog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDelCatalog.ImageOptions.ImageIndex = 12;
            this.btnDelCatalog.ImageOptions.ImageList = this.miniToolStrip.ImageList;
            this.btnDelCatalog.Location = new System.Drawing.Point(2, 31);
            this.btnDelCatalog.Name = "btnDelCatalog";
            this.btnDelCatalog.Size = new System.Drawing.Size(97, 32);
            this.btnDelCatalog.TabIndex = 61;
            this.btnDelCatalog.Text = "删除";
            this.btnDelCatalog.Click += new System.EventHandler(this.btnDelCatalog_Click);
            // 
            // btnAddCatalog
            // 
            this.btnAddCatalog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddCatalog.ImageOptions.ImageIndex = 2;
            this.btnAddCatalog.ImageOptions.ImageList = this.miniToolStrip.ImageList;
            this.btnAddCatalog.Location = new System.Drawing.Point(2, 1);
            this.btnAddCatalog.Name = "btnAddCatalog";
            this.btnAddCatalog.Size = new System.Drawing.Size(96, 28);
            this.btnAddCatalog.TabIndex = 55;
            this.btnAddCatalog.Text = "添加目录";
            this.btnAddCatalog.Click += new System.EventHandler(this.btnAddCatalogNode_Click);
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.SystemColors.Control;
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitter1.Location = new System.Drawing.Point(200, 0);
            this.splitter1.Margin = new System.Windows.Forms.Padding(0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(1, 602);
            this.splitter1.TabIndex = 64;
            this.splitter1.TabStop = false;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.panel8);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.pnlBottom);
            this.splitContainer1.Size = new System.Drawing.Size(898, 602);
            this.splitContainer1.SplitterDistance = 189;
            this.splitContainer1.TabIndex = 126;
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.tlListing);
            this.panel8.Controls.Add(this.panel4);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel8.Location = new System.Drawing.Point(0, 0);
            this.panel8.Margin = new System.Windows.Forms.Padding(0);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(898, 189);
            this.panel8.TabIndex = 2;
            // 
            // tlListing
            // 
            this.tlListing.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(245)))), ((int)(((byte)(255)))));
            this.tlListing.Appearance.OddRow.Options.UseBackColor = true;
            this.tlListing.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1,
            this.treeListColumn2,
            this.treeListColumn3,
            this.treeListColumn4,
            this.treeListColumn5});
            this.tlListing.CustomizationFormBounds = new System.Drawing.Rectangle(1397, 427, 222, 202);
            this.tlListing.DataSource = this._qdContentList;
            this.tlListing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlListing.EditTextUC = null;
            this.tlListing.HiddenColumns.AddRange(new string[] {
            "CustomListingRuleId",
            "ListName",
            "Jcbm",
            "JcbmSn",
            "ParentId",
            "Safety",
            "Parameter",
            "KindName",
            "HalfPrice",
            "DepartmentID",
            "UserUpdate",
            "LastUpdate",
            "Purpose"});
            this.tlListing.Location = new System.Drawing.Point(0, 26);
            this.tlListing.Margin = new System.Windows.Forms.Padding(0);
            this.tlListing.Name = "tlListing";
            this.tlListing.OptionsBehavior.Editable = false;
            this.tlListing.OptionsView.EnableAppearanceOddRow = true;
            this.tlListing.Size = new System.Drawing.Size(898, 163);
            this.tlListing.TabIndex = 1;
            this.tlListing.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.tlListing_FocusedNodeChanged);
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.Caption = "编码";
            this.treeListColumn1.FieldName = "ListCode";
            this.treeListColumn1.MinWidth = 52;
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 0;
            this.treeListColumn1.Width = 91;
            // 
            // treeListColumn2
            // 
            this.treeListColumn2.Caption = "名称";
            this.treeListColumn2.FieldName = "Name";
            this.treeListColumn2.MinWidth = 33;
            this.treeListColumn2.Name = "treeListColumn2";
            this.treeListColumn2.Visible = true;
            this.treeListColumn2.VisibleIndex = 1;
            this.treeListColumn2.Width = 300;
            // 
            // treeListColumn3
            // 
            this.treeListColumn3.Caption = "单位";
            this.treeListColumn3.FieldName = "Dw";
            this.treeListColumn3.MinWidth = 30;
            this.treeListColumn3.Name = "treeListColumn3";
            this.treeListColumn3.Visible = true;
            this.treeListColumn3.VisibleIndex = 2;
            this.treeListColumn3.Width = 45;
            // 
            // treeListColumn4
            // 
            this.treeListColumn4.Caption = "工程量";
            this.treeListColumn4.FieldName = "Sl";
            this.treeListColumn4.MinWidth = 30;
            this.treeListColumn4.Name = "treeListColumn4";
            this.treeListColumn4.Visible = true;
            this.treeListColumn4.VisibleIndex = 3;
            this.treeListColumn4.Width = 56;
            // 
            // treeListColumn5
            // 
            this.treeListColumn5.Caption = "备注";
            this.treeListColumn5.FieldName = "Purpose";
            this.treeListColumn5.MinWidth = 23;
            this.treeListColumn5.Name = "treeListColumn5";
            this.treeListColumn5.Visible = true;
            this.treeListColumn5.VisibleIndex = 4;
            this.treeListColumn5.Width = 80;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.SystemColors.Control;
            this.panel4.Controls.Add(this.toolStripListing);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Margin = new System.Windows.Forms.Padding(0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(898, 26);
            this.panel4.TabIndex = 144;
            // 
            // toolStripListing
            // 
            this.toolStripListing.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripListing.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripListing.ImageList = this.miniToolStrip.ImageList;
            this.toolStripListing.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtnAddListing,
            this.btnInsertListing,
            this.btnDeleteListing,
            this.btnDeleteAllListing,
            this.btnListingMoveUp,
            this.btnListingMoveDown,
            this.toolStripLabel1,
            this.txtFindText,
            this.btnUp,
            this.btnDown,
            this.toolStripButton1,
            this.btnExportExcel,
            this.btnImportExcel});
            this.toolStripListing.Location = new System.Drawing.Point(0, 0);
            this.toolStripListing.Name = "toolStripListing";
            this.toolStripListing.Size = new System.Drawing.Size(751, 25);
            this.toolStripListing.TabIndex = 132;
            // 
            // tsBtnAddListing
            // 
            this.tsBtnAddListing.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtnAddListing.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnAddListing.Image")));
            this.tsBtnAddListing.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBtnAddListing.Name = "tsBtnAddListing";
            this.tsBtnAddListing.Size = new System.Drawing.Size(24, 22);
            this.tsBtnAddListing.Text = "添加清单";
            this.tsBtnAddListing.Click += new System.EventHandler(this.tsBtnAddListing_Click);
            // 
            // btnInsertListing
            // 
            this.btnInsertListing.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnInsertListing.Image = ((System.Drawing.Image)(resources.GetObject("btnInsertListing.Image")));
            this.btnInsertListing.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnInsertListing.Name = "btnInsertListing";
            this.btnInsertListing.Size = new System.Drawing.Size(24, 22);
            this.btnInsertListing.Text = "插入清单";
            this.btnInsertListing.Click += new System.EventHandler(this.btnInsertListing_Click);
            // 
            // btnDeleteListing
            // 
            this.btnDeleteListing.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDeleteListing.Image = ((System.Drawing.Image)(resources.GetObject("btnDeleteListing.Image")));
            this.btnDeleteListing.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnDeleteListing.Name = "btnDeleteListing";
            this.btnDeleteListing.Size = new System.Drawing.Size(24, 22);
            this.btnDeleteListing.Text = "删除";
            this.btnDeleteListing.Click += new System.EventHandler(this.btnDeleteListing_Click);
            // 
            // btnDeleteAllListing
            // 
            this.btnDeleteAllListing.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDeleteAllListing.Image = ((System.Drawing.Image)(resources.GetObject("btnDeleteAllListing.Image")));
            this.btnDeleteAllListing.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnDeleteAllListing.Name = "btnDeleteAllListing";
            this.btnDeleteAllListing.Size = new System.Drawing.Size(24, 22);
            this.btnDeleteAllListing.Text = "全部移除";
            this.btnDeleteAllListing.Visible = false;
            this.btnDeleteAllListing.Click += new System.EventHandler(this.btnDeleteAllListing_Click);
            // 
            // btnListingMoveUp
            // 
            this.btnListingMoveUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnListingMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("btnListingMoveUp.Image")));
            this.btnListingMoveUp.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnListingMoveUp.Name = "btnListingMoveUp";
            this.btnListingMoveUp.Size = new System.Drawing.Size(24, 22);
            this.btnListingMoveUp.Text = "上移";
            this.btnListingMoveUp.Click += new System.EventHandler(this.btnListingMoveUp_Click);
            // 
            // btnListingMoveDown
            // 
            this.btnListingMoveDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnListingMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("btnListingMoveDown.Image")));
            this.btnListingMoveDown.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnListingMoveDown.Name = "btnListingMoveDown";
            this.btnListingMoveDown.Size = new System.Drawing.Size(24, 22);
            this.btnListingMoveDown.Text = "下移";
            this.btnListingMoveDown.Click += new System.EventHandler(this.btnListingMoveDown_Click);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(44, 22);
            this.toolStripLabel1.Text = "查找：";
            this.toolStripLabel1.Click += new System.EventHandler(this.toolStripLabel2_Click);
            // 
            // txtFindText
            // 
            this.txtFindText.BackColor = System.Drawing.SystemColors.Window;
            this.txtFindText.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtFindText.Name = "txtFindText";
            this.txtFindText.Size = new System.Drawing.Size(100, 25);
            this.txtFindText.TextChanged += new System.EventHandler(this.txtFindText_TextChanged);
            // 
            // btnUp
            // 
            this.btnUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnUp.Image = ((System.Drawing.Image)(resources.GetObject("btnUp.Image")));
            this.btnUp.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(24, 22);
            this.btnUp.Text = "查找上一个";
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnDown
            // 
            this.btnDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDown.Image = ((System.Drawing.Image)(resources.GetObject("btnDown.Image")));
            this.btnDown.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(23, 22);
            this.btnDown.Text = "查找下一个";
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButton1.BackColor = System.Drawing.Color.Transparent;
            this.toolStripButton1.ForeColor = System.Drawing.Color.White;
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(24, 22);
            this.toolStripButton1.Visible = false;
            // 
            // btnExportExcel
            // 
            this.btnExportExcel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("btnExportExcel.Image")));
            this.btnExportExcel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnExportExcel.Name = "btnExportExcel";
            this.btnExportExcel.Size = new System.Drawing.Size(24, 22);
            this.btnExportExcel.Text = "导出Excel";
            this.btnExportExcel.Click += new System.EventHandler(this.btnExportExcel_Click);
            // 
            // btnImportExcel
            // 
            this.btnImportExcel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnImportExcel.Image = ((System.Drawing.Image)(resources.GetObject("btnImportExcel.Image")));
            this.btnImportExcel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnImportExcel.Name = "btnImportExcel";
            this.btnImportExcel.Size = new System.Drawing.Size(24, 22);
            this.btnImportExcel.Text = "导入Excel";
            this.btnImportExcel.Click += new System.EventHandler(this.btnImportExcel_Click);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.tabControl1);
            this.pnlBottom.Controls.Add(this.panel3);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBottom.Location = new System.Drawing.Point(0, 0);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(898, 409);
            this.pnlBottom.TabIndex = 0;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 25);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(898, 384);
            this.tabControl1.TabIndex = 131;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.tlQdtz);
            this.tabPage1.ImageIndex = 1;
            this.tabPage1.Location = new System.Drawing.Point(4, 23);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(890, 357);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "工程内容";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tlQdtz
            // 
            this.tlQdtz.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(245)))), ((int)(((byte)(255)))));
            this.tlQdtz.Appearance.OddRow.Options.UseBackColor = true;
            this.tlQdtz.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.Tzxm,
            this.Tzms});
            this.tlQdtz.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlQdtz.EditTextUC = null;
            this.tlQdtz.HiddenColumns.AddRange(new string[] {
            "JcbmSn",
            "ParentId",
            "GclxBm",
            "ChapterName",
            "TotalPrice",
            "SortIndex"});
            this.tlQdtz.Location = new System.Drawing.Point(3, 3);
            this.tlQdtz.Margin = new System.Windows.Forms.Padding(0);
            this.tlQdtz.Name = "tlQdtz";
            this.tlQdtz.OptionsBehavior.AutoNodeHeight = false;
            this.tlQdtz.OptionsBehavior.Editable = false;
            this.tlQdtz.OptionsCustomization.AllowColumnResizing = true;
            this.tlQdtz.OptionsCustomization.AllowFilter = false;
            this.tlQdtz.OptionsCustomization.AllowQuickHideColumns = true;
            this.tlQdtz.OptionsCustomization.AllowSort = false;
            this.tlQdtz.OptionsFilter.AllowColumnMRUFilterList = false;
            this.tlQdtz.OptionsFilter.AllowFilterEditor = false;
            this.tlQdtz.OptionsFilter.AllowMRUFilterList = false;
            this.tlQdtz.OptionsView.AutoWidth = false;
            this.tlQdtz.OptionsView.EnableAppearanceOddRow = true;
            this.tlQdtz.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.tlQdtz.OptionsView.ShowHorzLines = false;
            this.tlQdtz.OptionsView.ShowRoot = false;
            this.tlQdtz.OptionsView.ShowVertLines = false;
            this.tlQdtz.Size = new System.Drawing.Size(878, 327);
            this.tlQdtz.TabIndex = 127;
            // 
            // Tzxm
            // 
            this.Tzxm.AppearanceCell.Options.UseTextOptions = true;
            this.Tzxm.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.Tzxm.AppearanceHeader.Options.UseTextOptions = true;
            this.Tzxm.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.Tzxm.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.Tzxm.Caption = "特征";
            this.Tzxm.FieldName = "Tzxm";
            this.Tzxm.MaxWidth = 300;
            this.Tzxm.MinWidth = 10;
            this.Tzxm.Name = "Tzxm";
            this.Tzxm.Visible = true;
            this.Tzxm.VisibleIndex = 0;
            this.Tzxm.Width = 109;
            // 
            // Tzms
            // 
            this.Tzms.AppearanceCell.Options.UseTextOptions = true;
            this.Tzms.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.Tzms.AppearanceHeader.Options.UseTextOptions = true;
            this.Tzms.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.Tzms.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.Tzms.Caption = "描述";
            this.Tzms.FieldName = "Tzms";
            this.Tzms.MaxWidth = 1000;
            this.Tzms.MinWidth = 10;
            this.Tzms.Name = "Tzms";
            this.Tzms.Visible = true;
            this.Tzms.VisibleIndex = 1;
            this.Tzms.Width = 184;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.tlGznr);
            this.tabPage2.ImageIndex = 1;
            this.tabPage2.Location = new System.Drawing.Point(4, 23);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(890, 357);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "工作内容";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // tlGznr
            // 
            this.tlGznr.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(245)))), ((int)(((byte)(255)))));
            this.tlGznr.Appearance.OddRow.Options.UseBackColor = true;
            this.tlGznr.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.Gznr});
            this.tlGznr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlGznr.EditTextUC = null;
            this.tlGznr.HiddenColumns.AddRange(new string[] {
            "JcbmSn",
            "ParentId",
            "WorkContentsId",
            "GclxBm",
            "ListingId",
            "Remark",
            "ChapterName",
            "TotalPrice",
            "SortIndex"});
            this.tlGznr.Location = new System.Drawing.Point(3, 3);
            this.tlGznr.Margin = new System.Windows.Forms.Padding(0);
            this.tlGznr.Name = "tlGznr";
            this.tlGznr.OptionsBehavior.AutoNodeHeight = false;
            this.tlGznr.OptionsBehavior.Editable = false;
            this.tlGznr.OptionsCustomization.AllowColumnResizing = true;
            this.tlGznr.OptionsCustomization.AllowFilter = false;
            this.tlGznr.OptionsCustomization.AllowQuickHideColumns = true;
            this.tlGznr.OptionsCustomization.AllowSort = false;
            this.tlGznr.OptionsFilter.AllowColumnMRUFilterList = false;
            this.tlGznr.OptionsFilter.AllowFilterEditor = false;
            this.tlGznr.OptionsFilter.AllowMRUFilterList = false;
            this.tlGznr.OptionsView.AutoWidth = false;
            this.tlGznr.OptionsView.EnableAppearanceOddRow = true;
            this.tlGznr.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.tlGznr.OptionsView.ShowColumns = false;
            this.tlGznr.OptionsView.ShowHorzLines = false;
            this.tlGznr.OptionsView.ShowRoot = false;
            this.tlGznr.OptionsView.ShowVertLines = false;
            this.tlGznr.Size = new System.Drawing.Size(878, 327);
            this.tlGznr.TabIndex = 139;
            // 
            // Gznr
            // 
            this.Gznr.AppearanceCell.Options.UseTextOptions = true;
            this.Gznr.AppearanceHeader.Options.UseTextOptions = true;
            this.Gznr.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.Gznr.Caption = "工作内容";
            this.Gznr.FieldName = "Gznr";
            this.Gznr.MinWidth = 10;
            this.Gznr.Name = "Gznr";
            this.Gznr.Visible = true;
            this.Gznr.VisibleIndex = 0;
            this.Gznr.Width = 569;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.SystemColors.Control;
            this.panel3.Controls.Add(this.toolStripTabContral);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Margin = new System.Windows.Forms.Padding(0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(898, 25);
            this.panel3.TabIndex = 140;
            // 
            // toolStripTabContral
            // 
            this.toolStripTabContral.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripTabContral.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripTabContral.ImageList = this.miniToolStrip.ImageList;
            this.toolStripTabContral.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAddMaterial,
            this.btnDeleteMaterial,
            this.toolStripBtnUp,
            this.toolStripBtnDown});
            this.toolStripTabContral.Location = new System.Drawing.Point(0, 0);
            this.toolStripTabContral.Name = "toolStripTabContral";
            this.toolStripTabContral.Size = new System.Drawing.Size(145, 25);
            this.toolStripTabContral.TabIndex = 131;
            // 
            // btnAddMaterial
            // 
            this.btnAddMaterial.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnAddMaterial.Image = ((System.Drawing.Image)(resources.GetObject("btnAddMaterial.Image")));
            this.btnAddMaterial.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnAddMaterial.Name = "btnAddMaterial";
            this.btnAddMaterial.Size = new System.Drawing.Size(24, 22);
            this.btnAddMaterial.Text = "添加";
            this.btnAddMaterial.Click += new System.EventHandler(this.btnAddMaterial_Click);
            // 
            // btnDeleteMaterial
            // 
            this.btnDeleteMaterial.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDeleteMaterial.Image = ((System.Drawing.Image)(resources.GetObject("btnDeleteMaterial.Image")));
            this.btnDeleteMaterial.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnDeleteMaterial.Name = "btnDeleteMaterial";
            this.btnDeleteMaterial.Size = new System.Drawing.Size(24, 22);
            this.btnDeleteMaterial.Text = "删除";
            this.btnDeleteMaterial.Click += new System.EventHandler(this.btnDeleteMaterial_Click);
            // 
            // toolStripBtnUp
            // 
            this.toolStripBtnUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtnUp.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtnUp.Image")));
            this.toolStripBtnUp.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripBtnUp.Name = "toolStripBtnUp";
            this.toolStripBtnUp.Size = new System.Drawing.Size(24, 22);
            this.toolStripBtnUp.Text = "上移";
            this.toolStripBtnUp.Click += new System.EventHandler(this.toolStripBtnUp_Click);
            // 
            // toolStripBtnDown
            // 
            this.toolStripBtnDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtnDown.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtnDown.Image")));
            this.toolStripBtnDown.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripBtnDown.Name = "toolStripBtnDown";
            this.toolStripBtnDown.Size = new System.Drawing.Size(24, 22);
            this.toolStripBtnDown.Text = "下移";
            this.toolStripBtnDown.Click += new System.EventHandler(this.toolStripBtnDown_Click);
            // 
            // miniToolStrip
            // 
            this.miniToolStrip.Name = "miniToolStrip";
            this.miniToolStrip.Size = new System.Drawing.Size(100, 25);
            // 
            // panel7
            // 
            this.panel7.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel7.Location = new System.Drawing.Point(0, 0);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(1113, 0);
            this.panel7.TabIndex = 127;
            // 
            // CustomListingMangerFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1113, 624);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.ssrMain);
            this.Controls.Add(this.panel7);
            this.Controls.Add(this.panel6);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "CustomListingMangerFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "工程量清单";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CustomListingMangerFrm_FormClosed);
            this.ssrMain.ResumeLayout(false);
            this.ssrMain.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.toolStripListing.ResumeLayout(false);
            this.toolStripListing.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.toolStripTabContral.ResumeLayout(false);
            this.toolStripTabContral.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    
        /// <summary>
        /// 向预览推送：目录或清单改过后发出
        /// </summary>
        public event EventHandler UvPushEvent;

        /// <summary>
        /// 窗体上打开的续加视图（关闭窗体时取消显示中的那个）
        /// </summary>
        private new Dictionary<string, ExpansionViewState> Expansions = new Dictionary<string, ExpansionViewState>();
    }

}
