/*
 * Maintains a user library of custom rations: a catalog tree, the rations of the selected catalog,
 * their content rows, and the material rows under them, all read from and written to
 * NaviDataService.UserRationEntities. Selecting a catalog runs BandRationData, which filters the
 * catalog's rations by the search text and binds them to tlRation. The focused ration then drives
 * BandRationContent, which loads its contents and materials. Edits, inserts, deletes, moves and
 * pastes change the entity sets, call SaveChanges and rebind through these same methods. Copy and
 * paste pass rows between handlers through DataExchangeHelper keys. Load hooks tlRation's value
 * events before Init, and the AfterSelect handler is detached whenever the tree is rebuilt or
 * re-selected in code.
 */
using RaldaZa.QD2013.Data.Core.Material.Model;
using RaldaZa.QD2013.Data.Core.Standard.Model;
using RaldaZa.QD2013.DataProcess;
using RaldaZa.UIControl;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace RaldaZa.QD2013.QdViewShare.用户补充数据导航
{
    using BaseModel = RaldaZa.QD2013.Data.Core.Standard.Model.BaseModel;

    public partial class CustomRationMangerFrm : Form
    {
        /// <summary>
        /// Rows shown by tlRation; both value events and most handlers index it with a node's
        /// position, so it must be replaced together with tlRation.DataSource, which BandRationData
        /// does.
        /// </summary>
        List<BaseModel> _deList;
        /// <summary>
        /// Content rows of the ration in selectRation, bound to tlRationContent; btnCopy_Click also
        /// compares copied ids against it.
        /// </summary>
        List<BaseModel> _deContentList;
        /// <summary>
        /// Material rows bound to tlMaterial: all of the ration's materials, or only the focused
        /// content row's materials (see BandRationContent); btnCopyMaterial_Click indexes it with
        /// the focused node.
        /// </summary>
        List<BaseModel> _deContentZcList;
        /// <summary>
        /// Helper that lists catalogs and saves ration edits; DoSetNodeValue and UpdateRationJgInfo
        /// go through it.
        /// </summary>
        private RationNavigationManager _operate = new RationNavigationManager();
        /// <summary>
        /// Ration whose contents and materials are on screen, set by BandRationData and
        /// BandFocusedRationContents; null after binding a catalog with no rows or no focused row.
        /// </summary>
        CustomRation selectRation;

        /// <summary>
        /// Controls of the form: tvRationCatalog holds one node per catalog with the catalog entity
        /// in Tag, tlRation the rations, tlRationContent the content rows and tlMaterial the
        /// material rows.
        /// </summary>
        private IContainer components;
        private Panel panel1;
        private TreeView tvRationCatalog;
        private ToolStrip miniToolStrip;
        private cxTreeList tlRation;
        private cxTreeList tlRationContent;
        private TreeListColumn treeListColumn1;
        private TreeListColumn treeListColumn2;
        private TreeListColumn treeListColumn3;
        private TreeListColumn treeListColumn4;
        private TreeListColumn treeListColumn17;
        private TreeListColumn treeListColumn5;
        private TreeListColumn treeListColumn6;
        private TreeListColumn treeListColumn7;
        private Panel panel5;
        private Panel panel4;
        private ToolStrip toolStrip1;
        private ToolStripButton tsBtnAddRation;
        private ToolStripButton btnInsertRation;
        private ToolStripButton btnDeleteRation;
        private ToolStripButton btnDeleteAllRation;
        private ToolStripButton btnCopy;
        private ToolStripButton btnInsertPaste;
        private ToolStripButton btnUpdatePaste;
        private ToolStripButton btnMoveUp;
        private ToolStripButton btnRationMoveDown;
        private ToolStripLabel toolStripLabel1;
        private ToolStripTextBox txtFindText;
        private ToolStripButton btnExportExcel;
        private ToolStripButton btnImportExcel;
        private Panel panel3;
        private ToolStrip toolStrip2;
        private ToolStripButton btnAddMaterial;
        private ToolStripButton btnInsertMaterial;
        private ToolStripButton btnDeleteMaterial;
        private ToolStripButton btnCopyMaterial;
        private ToolStripButton btnPasteMaterial;
        private cxTreeList tlMaterial;
        private TreeListColumn treeListColumn8;
        private TreeListColumn treeListColumn9;
        private TreeListColumn treeListColumn10;
        private TreeListColumn treeListColumn11;
        private TreeListColumn treeListColumn12;
        private TreeListColumn treeListColumn13;
        private TreeListColumn treeListColumn14;
        private TreeListColumn treeListColumn15;
        private TreeListColumn treeListColumn16;
        private Panel panel6;
        private SplitContainer splitContainer1;
        private Panel panel2;
        private ToolStrip toolStrip3;
        private ToolStripButton toolStripButton1;
        private ToolStripButton toolStripButton2;
        private ToolStripButton toolStripButton3;
        private ToolStripButton toolStripButton4;
        private ToolStripButton toolStripButton5;

        public CustomRationMangerFrm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The value handlers are attached before Init, so tlRation already reads from _deList when
        /// Init's selection leads to the first binding.
        /// </summary>
        private void CustomRationMangerFrm_Load(object sender, EventArgs e)
        {
            tlRation.SetNodeValue += DoSetNodeValue;
            tlRation.GetNodeValue += DoGetNodeValue;
            Init();
        }

        /// <summary>
        /// Writes a cell edit back to the ration at the node's AbsoluteIndex in _deList. Old and
        /// new values are compared by their string forms, so old 12.5 and typed "12.5" count as
        /// equal and nothing is saved or rebound. If either value is null, the update always goes
        /// through. After the update, the ration is saved, and the list of selectRation's catalog
        /// is bound again from the database.
        /// </summary>
        private void DoSetNodeValue(object sender, SetNodeValueEventArgs e)
        {
            var item = _deList[e.Node.AbsoluteIndex];
            var de = CommHelper.GetProValue(item, e.Column.FieldName);
            if (de != null && e.Value != null)
            {
                if (de.ToString() == e.Value.ToString())
                    return;
                _operate.UpdateRation(item as CustomRation, item.Id, e.Column.FieldName, e.Value);
            }
            else
                _operate.UpdateRation(item as CustomRation, item.Id, e.Column.FieldName, e.Value);

            // Saving first, then rebinding, makes the grid show the stored values and not the
            // edited cell.
            UpdateRationJgInfo();
            BandRationData(selectRation.CatalogId);
        }

        /// <summary>
        /// Saves selectRation through _operate. On success it rebinds by calling the AfterSelect
        /// handler directly with the current catalog and search text. On failure it only logs the
        /// error. The handler is detached so the save cannot trigger a second binding, and the
        /// finally block reattaches it even if the save throws.
        /// </summary>
        void UpdateRationJgInfo()
        {
            try
            {
                tvRationCatalog.AfterSelect -= tvRationCatalog_AfterSelect;
                var r = _operate.SAveRation(selectRation, true);
                if (r.IsError)
                    RaldaZa.Utils.ExceptionLogger.Write(r.ErrorInfo.ToString());
                else
                {
                   
                    // Direct call, not an event: the handler reads SelectedNode itself and ignores
                    // its arguments.
                    tvRationCatalog_AfterSelect(null, null);
                }
            }
            finally
            {
                tvRationCatalog.AfterSelect += tvRationCatalog_AfterSelect;
            }
        }

        /// <summary>
        /// Supplies each cell of tlRation from the _deList row at the node's DisplayIndex, reading
        /// the property named by the column's FieldName.
        /// </summary>
        private void DoGetNodeValue(object sender, GetNodeValueEventArgs e)
        {
            var item = _deList[e.DisplayIndex];
            e.Value = CommHelper.GetProValue(item, e.Column.FieldName);
        }

        /// <summary>
        /// Rebuilds the catalog tree from _operate.GetAllJgCatalog as a flat list of top-level
        /// nodes, selects the first one, and maximizes the form. Because AfterSelect is detached
        /// until the selection is made, Init by itself does not bind any rations;
        /// txtFindText_TextChanged and btnImportExcel_Click call the handler afterwards for that.
        /// </summary>
        public void Init()
        {
            tvRationCatalog.AfterSelect -= tvRationCatalog_AfterSelect;
            tvRationCatalog.Nodes.Clear();
            var deList = _operate.GetAllJgCatalog(NaviDataService.UserRationEntities);
            TreeNode retNode = null;
            foreach (var deCata in deList)
            {
                // A catalog without a name shows as "-" so the node still has visible text.
                var catalog = new TreeNode(deCata.CatalogName ?? "-");
                catalog.Tag = deCata;
                tvRationCatalog.Nodes.Add(catalog);
                // Only the first catalog is kept for selection; with no catalogs retNode stays
                // null and the tree ends up with no selection.
                if (retNode == null)
                    retNode = catalog;
            }
            LoacateNode(retNode);
            tvRationCatalog.AfterSelect += tvRationCatalog_AfterSelect;
            GengergalClassData();
            if (this.WindowState != FormWindowState.Maximized)
                this.WindowState = FormWindowState.Maximized;
        }

        /// <summary>
        /// Selects the node. When called from Init the AfterSelect handler is detached, so no
        /// rebinding happens here.
        /// </summary>
        void LoacateNode(TreeNode node)
        {
            tvRationCatalog.SelectedNode = node;
        }

        private void GengergalClassData()
        {
        }

        /// <summary>
        /// Adds a catalog named after the current time of day, for example "14:03:27.1234567",
        /// under the selected node in the tree. Its CatalogIndex is the largest index found in the
        /// catalog set, or 0 when there is none. Both contexts are saved; if the user context
        /// reports no rows written, a log entry is made, but the tree node is added either way.
        /// </summary>
        private void btnAddCatalogNode_Click(object sender, EventArgs e)
        {
            var parentNode = tvRationCatalog.SelectedNode;
            var clsfBh = String.Format("{0}", DateTime.Now.TimeOfDay);
             var catalog = new CustomRationCatalog
            {
                CatalogName = clsfBh,
                ParentId = 0
            };
            // ParentId is overwritten after Add; the initializer value of 0 does not last.
            NaviDataService.UserRationEntities.CustomRationCatalogs.Add(catalog);
            // Under the selected catalog; with none selected (an empty library) a top catalog (-1).
            catalog.ParentId = parentNode == null ? -1 : Convert.ToInt32(((CustomRationCatalog)parentNode.Tag).CatalogId);
            // The int? cast lets Max return null on an empty set instead of throwing, and ?? turns
            // that into 0.
            catalog.CatalogIndex = NaviDataService.UserRationEntities.CustomRationCatalogs.Max(p => (int?)p.CatalogIndex) ?? 0;
            NaviDataService.SysDataEntities.SaveChanges();
            var rs = NaviDataService.UserRationEntities.SaveChanges();
            if (rs <= 0)
                NaviDataService.Default.Log(CxLogType.MainError, "新增目录失败");
            // The node text is the same time string used as CatalogName, so the tree matches the
            // stored name.
            var newNode = new TreeNode(clsfBh);
            newNode.Tag = catalog;
            (parentNode == null ? tvRationCatalog.Nodes : parentNode.Nodes).Add(newNode);
        }

        /// <summary>
        /// Deletes the selected catalog after ConfirmOperate agrees. If the catalog has rations, a
        /// second OK/Cancel prompt shows its name and their count, and Cancel logs and stops. It
        /// then removes the matching material rows, the content rows and the catalog, children
        /// first, and commits them with one SaveChanges on the user context.
        /// </summary>
        private void simpleButton21_Click(object sender, EventArgs e)
        {
            if (!tvRationCatalog.ConfirmOperate(true))
                return;

            var selectNode = tvRationCatalog.SelectedNode;
            var parentNode = selectNode.Parent;

            // A node whose Tag is not a catalog gets id -1; if the lookup finds no catalog, the
            // method logs and returns before anything is removed.
            var catalogId = selectNode.Tag is CustomRationCatalog ? ((CustomRationCatalog)selectNode.Tag).CatalogId : -1;
            var catalog = NaviDataService.UserRationEntities.CustomRationCatalogs.FirstOrDefault(p => p.CatalogId == catalogId);
            if (catalog == null)
            {
                NaviDataService.Default.Log(CxLogType.MainError, "当前节点不存在相关目录信息");
                return;
            }
           var items = catalog.CustomRations.ToList();
            if (items.Count > 0)
            {
                if (MessageBox.Show(this, String.Format("{0}下面已存在{1}条记录,要被删除吗?", catalog.CatalogName, items.Count), "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) != DialogResult.OK)
                {
                    NaviDataService.Default.Log(CxLogType.MainError, "数据权限验证失败,删除取消");
                    return;
                }
            }
            catalog.ParentId = -1;
            var catalogDatas = items.Select(p => p.CustomRationId).ToList();
            // Content rows are taken for every ration in the catalog. Material rows must then
            // match both a ration id and a content id from those lists.
            var rationContents = NaviDataService.UserRationEntities.CustomRationContents.Where(p => catalogDatas.Contains(p.CustomRationId))
                 .ToList();
            var rationContentIds = rationContents.Select(p => p.CustomRationContentId).ToList();
           var rationContentZcs = NaviDataService.UserRationEntities.CustomRationContentZcs.Where(p => catalogDatas.Contains(p.CustomRationId)&&rationContentIds.Contains(p.CustomRationContentId))
                         .ToList();
            foreach (var customRationContentZce in rationContentZcs)
                NaviDataService.UserRationEntities.CustomRationContentZcs.Remove(customRationContentZce);
            foreach (var content in rationContents)
               NaviDataService.UserRationEntities.CustomRationContents.Remove(content);
            NaviDataService.UserRationEntities.CustomRationCatalogs.Remove(catalog);
            NaviDataService.SysDataEntities.SaveChanges();
            var rs = NaviDataService.UserRationEntities.SaveChanges();
            if (rs <= 0)
                NaviDataService.Default.Log(CxLogType.MainError, "目录删除失败");
            // The tree node is removed whether or not SaveChanges reported rows written; it comes
            // out of its parent's collection, or the root collection for a top-level node.
            if (parentNode != null)
                parentNode.Nodes.Remove(selectNode);
            else
                tvRationCatalog.Nodes.Remove(selectNode);
        }

        /// <summary>
        /// Runs the label-edit save for the selected node, with KeepExpandedState and
        /// RestoreExpandState around it so the tree's expanded branches survive.
        /// </summary>
        private void simpleButton25_Click(object sender, EventArgs e)
        {
            tvRationCatalog.KeepExpandedState();
            tvRationCatalog_AfterLabelEdit(sender, new NodeLabelEditEventArgs(tvRationCatalog.SelectedNode));
            tvRationCatalog.RestoreExpandState();

        }

        /// <summary>
        /// Lets the user pick a ration classification for the selected catalog. The dialog gets a
        /// predicate matching the catalog's current RationClassifyId as text. On OK, the chosen id
        /// is parsed into a Guid and put on the catalog; new Guid throws FormatException if ClsfId
        /// is not GUID text. No SaveChanges happens in this method.
        /// </summary>
        private void simpleButton24_Click(object sender, EventArgs e)
        {
            var maxCol = 0;
            var selectNode = tvRationCatalog.SelectedNode;
            if (selectNode == null)
            {
                MessageBox.Show(this, "目录未定义");
                return;
            }
            var tag = selectNode.Tag as CustomRationCatalog;
            var choseFrm = new ImportUcCatalogFrm(NaviDataService.RationClassify, p => p.Id == tag.RationClassifyId.ToString(),maxCol);
            if (choseFrm.ShowDialog() != DialogResult.OK)
                return;
            tag.RationClassifyId =new Guid(choseFrm.ClsfId);
        }

        private void simpleButton26_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Saves a renamed catalog. The node's Tag must be a catalog, otherwise a warning is shown.
        /// A null Label (WinForms uses it for a cancelled edit) or an unchanged name returns
        /// without saving. A progress form stays visible while saving and is closed in finally even
        /// if SaveChanges throws. The new name is already on the entity when a failure message is
        /// shown.
        /// </summary>
        private void tvRationCatalog_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            CustomRationCatalog jgCls = null;
            if (e.Node.Tag is CustomRationCatalog)
            {
                jgCls = e.Node.Tag as CustomRationCatalog;
            }
            else
            {
                MessageBox.Show(this, "页面未定义更新节点取到的值与节点绑定的值不一致", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (e.Label == null || jgCls.CatalogName == e.Label)
                return;
            using (var frm = new ccsComingForm())
            {
                frm.StartPosition = FormStartPosition.CenterParent;
                frm.SetLable("提示", "目录设置中,请稍后...");
                frm.Show(this);
                frm.Update();
                try
                {
                    jgCls.CatalogName = e.Label;
                    var rs = NaviDataService.UserRationEntities.SaveChanges();
                    if (rs <= 0)
                        MessageBox.Show(this, "目录更新失败");
                }
                finally
                {
                    frm.Close();
                }
            }
        }

        /// <summary>
        /// Binds the rations of the selected catalog. It ignores sender and e, so code can call it
        /// with nulls to refresh. With no selection or a non-catalog Tag it returns and leaves the
        /// lists as they were. Search text is trimmed, and blank text becomes null, which means no
        /// filter.
        /// </summary>
        private void tvRationCatalog_AfterSelect(object sender, TreeViewEventArgs e)
        {
            CustomRationCatalog customCatalog = null;

            if (tvRationCatalog.SelectedNode == null || tvRationCatalog.SelectedNode.Tag == null ||
                !(tvRationCatalog.SelectedNode.Tag is CustomRationCatalog))
                return;
            customCatalog = tvRationCatalog.SelectedNode.Tag as CustomRationCatalog;
            var filter=txtFindText==null ?null:txtFindText.Text.Trim();
            if (string.IsNullOrEmpty(filter))
                filter = null;
            BandRationData(customCatalog.CatalogId, filter);
        }

        /// <summary>
        /// Loads the rations of one catalog and binds them to tlRation. A filter keeps rows whose
        /// GclBh or GclName contains it: filter "01" keeps GclBh "010203" as well as a name
        /// containing "01". It then picks selectRation from the focused node and binds that
        /// ration's contents. With no rows or no focus, selectRation becomes null and the content
        /// lists are bound for id 0.
        /// </summary>
        private void BandRationData(int catalogId, string filter = null)
        {
            // The filter == null test inside the query lets one query serve both the filtered and
            // unfiltered case.
            _deList = NaviDataService.UserRationEntities.CustomRations.Where(p => p.CatalogId == catalogId && (filter == null || (p.GclBh.Contains(filter) || p.GclName.Contains(filter)))).Cast<BaseModel>().ToList();
            // BeginUpdate/EndUpdate let the tree redraw once after the new data source is set.
            tlRation.BeginUpdate();
            tlRation.DataSource = _deList;
            tlRation.EndUpdate();
            var node = tlRation.FocusedNode;
            if (tlRation.Nodes.Count <= 0 || node == null)
            {
                selectRation = null;
                BandRationContent(0);
            }
            else
            {
                var rowItem = _deList[node.AbsoluteIndex];
                selectRation = rowItem as CustomRation;
                BandRationContent(selectRation.CustomRationId);
            }
        }
        /// <summary>
        /// Binds the content rows of a ration. If a content row is focused, the material list shows
        /// only materials of that ration and that content row. Otherwise it shows all materials of
        /// the ration. Example: a ration with contents A and B, with A focused, shows A's materials
        /// only.
        /// </summary>
        private void BandRationContent(int rationId)
        {
            _deContentList = NaviDataService.UserRationEntities.CustomRationContents.Where(p => p.CustomRationId == rationId).Cast<BaseModel>().ToList();
            tlRationContent.DataSource = _deContentList;
            var node = tlRationContent.FocusedNode;
            if (tlRationContent.Nodes.Count <= 0 || node == null)
                _deContentZcList = NaviDataService.UserRationEntities.CustomRationContentZcs.Where(p => p.CustomRationId == rationId).Cast<BaseModel>().ToList();
            else
            {
                var item = _deContentList[node.AbsoluteIndex];
                var content = item as CustomRationContent;
                _deContentZcList = NaviDataService.UserRationEntities.CustomRationContentZcs.Where(p => p.CustomRationId == rationId && p.CustomRationContentId == content.CustomRationContentId).Cast<BaseModel>().ToList();
            }
            tlMaterial.DataSource = _deContentZcList;
        }

        /// <summary>
        /// Each change of focused ration rebinds its contents and materials.
        /// </summary>
        private void tlRation_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            BandFocusedRationContents(e.Node);
        }

        /// <summary>
        /// Indexes _deList by AbsoluteIndex, like the other handlers; a null node does nothing and
        /// keeps the previous selectRation and lists.
        /// </summary>
        private void BandFocusedRationContents(TreeListNode node)
        {
            if (node != null)
            {
                var rowItem = _deList[node.AbsoluteIndex];
                selectRation = rowItem as CustomRation;
                BandRationContent(selectRation.CustomRationId);
            }
        }

        /// <summary>
        /// Overload for callers with no node at hand: it uses tlRation's current focus.
        /// </summary>
        private void BandFocusedRationContents()
        {
            var node = tlRation.FocusedNode;
            BandFocusedRationContents(node);
        }

        /// <summary>
        /// Appends an empty ration to the selected catalog. It gets a fresh RationBhId (32 hex
        /// digits, "N" format), is saved at once, and the catalog's list is rebound. No
        /// DecideNodeFactory call is made here, unlike the insert handlers.
        /// </summary>
        private void tsBtnAddRation_Click(object sender, EventArgs e)
        {
            var selectNode = tvRationCatalog.SelectedNode;
            if (selectNode == null || !(selectNode.Tag is CustomRationCatalog))
            {
                MessageBox.Show(this, "无法确定父节点,记录新增失败");
                return;
            }
            var tag = selectNode.Tag as CustomRationCatalog;
            var catalogId = tag.CatalogId;
           

            var rootNode = new CustomRation
            {
                CatalogId = catalogId,
                RationBhId = Guid.NewGuid().ToString("N"),
            };
            NaviDataService.UserRationEntities.CustomRations.Add(rootNode);
            NaviDataService.UserRationEntities.SaveChanges();
            BandRationData(catalogId);
        }

        /// <summary>
        /// Inserts a ration next to the focused one by copying its DecideNodeId,
        /// ParentDecideNodeId, DecideNodeType and ContainNode. After the row is saved,
        /// DecideNodeFactory.OnRationCreate adjusts the sibling structure around the insert point,
        /// and then the list is rebound.
        /// </summary>
        private void btnInsertRation_Click(object sender, EventArgs e)
        {
            var selectNode = tvRationCatalog.SelectedNode;
            if (selectNode == null || !(selectNode.Tag is CustomRationCatalog))
            {
                MessageBox.Show(this, "无法确定父节点,记录新增失败");
                return;
            }
            var tag = selectNode.Tag as CustomRationCatalog;
            var catalogId = tag.CatalogId;
            var node = tlRation.FocusedNode;
            if (node == null)
            {
                MessageBox.Show(this, "未选择任何父节点无法确定在那边插入,记录新增失败");
                return;
            }
            var item = _deList[node.AbsoluteIndex];
            var ration = item as CustomRation;
            var rootNode = new CustomRation
            {
                CatalogId = catalogId,
                RationBhId = Guid.NewGuid().ToString("N"),

                DecideNodeId = ration.DecideNodeId,
                ParentDecideNodeId =ration.ParentDecideNodeId,
                DecideNodeType = ration.DecideNodeType,
                ContainNode = ration.ContainNode

            };
            NaviDataService.UserRationEntities.CustomRations.Add(rootNode);
            NaviDataService.UserRationEntities.SaveChanges();

            #region 更新插入点的兄弟结构
            DecideNodeFactory.OnRationCreate(rootNode);
            #endregion
            BandRationData(catalogId);
        }

        /// <summary>
        /// Deletes the selected rations after an OK/Cancel prompt with their count.
        /// DecideNodeFactory.OnRationDelete runs for each row before it is removed so sibling order
        /// can be adjusted. Material rows of their content rows come out first, then the content
        /// rows, then the rations. After saving, the contents of the currently focused ration are
        /// rebound.
        /// </summary>
        private void btnDeleteRation_Click(object sender, EventArgs e)
        {
            var items = tlRation.GetSelectedBusObjs<CustomRation>();
            if (items.Any())
            {
                if (MessageBox.Show(this, String.Format("定额表中已存在{0}条记录,要被删除吗?", items.Count), "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) != DialogResult.OK)
                {
                    MessageBox.Show(this, "数据权限验证失败,删除取消");
                    return;
                }
                #region 更新插入点的兄弟结构
                foreach (var customRation in items)
                    DecideNodeFactory.OnRationDelete(customRation);
                #endregion


                var rationIdList = items.Select(p => p.CustomRationId).ToList();
                var rationContentList = NaviDataService.UserRationEntities.CustomRationContents.Where(p => rationIdList.Contains(
                    p.CustomRationId)).ToList();
                var rationContentIdList = rationContentList.Select(p => p.CustomRationContentId).ToList();
                var zcList = NaviDataService.UserRationEntities.CustomRationContentZcs.Where(p =>
                rationContentIdList.Contains(p.CustomRationContentId))
                    .ToList();
                // Stays true only if none of the loops removed anything, and SaveChanges runs only
                // when it has been cleared.
                var bs = true;
                foreach (var customRationContentZce in zcList)
                {
                    NaviDataService.UserRationEntities.CustomRationContentZcs.Remove(customRationContentZce);
                    bs = false;
                }
                foreach (var customRationContent in rationContentList)
                {
                    NaviDataService.UserRationEntities.CustomRationContents.Remove(customRationContent);
                    bs = false;
                }

                foreach (var customRation in items)
                {
                    NaviDataService.UserRationEntities.CustomRations.Remove(customRation);
                    bs = false;
                }
                if (!bs)
                    NaviDataService.UserRationEntities.SaveChanges();
                BandFocusedRationContents();
            }
        }

        /// <summary>
        /// Deletes every row currently in _deList, that is all rations of the selected catalog that
        /// pass the search filter. The prompt shows tlRation's node count, and removal follows the
        /// same order as btnDeleteRation_Click.
        /// </summary>
        private void btnDeleteAllRation_Click(object sender, EventArgs e)
        {
            if (tlRation.Nodes.Count > 0)
            {
                if (MessageBox.Show(this, String.Format("定额表中已存在{0}条记录,要全部被删除吗?", tlRation.Nodes.Count), "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) != DialogResult.OK)
                {
                    MessageBox.Show(this, "数据权限验证失败,删除取消");
                    return;
                }
                var items = _deList.Cast<CustomRation>().ToList();
                #region 更新插入点的兄弟结构
                foreach (var customRation in items)
                    DecideNodeFactory.OnRationDelete(customRation);
                #endregion

                var rationIdList = items.Select(p => p.CustomRationId).ToList();
                var rationContentList = NaviDataService.UserRationEntities.CustomRationContents.Where(p => rationIdList.Contains(
                    p.CustomRationId)).ToList();
                var rationContentIdList = rationContentList.Select(p => p.CustomRationContentId).ToList();
                var zcList = NaviDataService.UserRationEntities.CustomRationContentZcs.Where(p =>
                 rationContentIdList.Contains(p.CustomRationContentId)).ToList();
                       
                var bs = true;
                foreach (var customRationContentZce in zcList)
                {
                    NaviDataService.UserRationEntities.CustomRationContentZcs.Remove(customRationContentZce);
                    bs = false;
                }
                foreach (var customRationContent in rationContentList)
                {
                    NaviDataService.UserRationEntities.CustomRationContents.Remove(customRationContent);
                    bs = false;
                }
                foreach (var customRation in items)
                {
                    NaviDataService.UserRationEntities.CustomRations.Remove(customRation);
                    bs = false;
                }
                if (!bs)
                    NaviDataService.UserRationEntities.SaveChanges();

                BandFocusedRationContents();
            }
        }

        /// <summary>
        /// Puts the selected rations, or the focused one when none is selected, under key
        /// "runRationCopyItem" as JSON. Without a focused node it stops with a message. If any
        /// copied id also appears in _deContentList, the user is asked to confirm, and Cancel logs
        /// and stops.
        /// </summary>
        private void btnCopy_Click(object sender, EventArgs e)
        {
            var content = tlRation.GetSelectedBusObjs<BaseModel>();
            var node = tlRation.FocusedNode;
            if (node == null)
            {
                MessageBox.Show(this, "未选择数据");
                return;
            }
            if (content.Count <= 0)
            {
                var focuRow = _deList[node.AbsoluteIndex];
                content.Add(focuRow);
            }
            // Cast<CustomRation> requires every collected row to be a CustomRation; _deList is
            // built only from CustomRations.
            if (content.Cast<CustomRation>().ToList().Any(d => _deContentList.Count(p => p.Id == d.Id) > 0))
            {
                if (MessageBox.Show(this, "内容列表包含了选中的节点,还是要重复导入吗?", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) != DialogResult.OK)
                {
                    NaviDataService.Default.Log(CxLogType.MainError, "操作未验证取消");
                    return;
                }
            }
            DataExchangeHelper.Default.SetData("runRationCopyItem", JsonConvert.SerializeObject(content));
        }

        /// <summary>
        /// Pastes copied rations as new rows in the selected catalog at the focused ration's
        /// position. It needs copied JSON, a catalog node and a focused ration. For each copied
        /// ration it creates a row with the focused row's placement fields, applies Clone, saves
        /// it, and runs OnRationCreate. It then copies the source ration's content rows and their
        /// materials under the new row. Sources are found by id in the database, so their content
        /// rows must still exist when pasting.
        /// </summary>
        private void btnInsertPaste_Click(object sender, EventArgs e)
        {
            var copyText = DataExchangeHelper.Default.GetData<string>("runRationCopyItem");
            var content = string.IsNullOrEmpty(copyText) ? new List<CustomRation>() : JsonConvert.DeserializeObject<List<CustomRation>>(copyText);
            if (content.Count <= 0)
            {
                MessageBox.Show(this, "未选择任何复制内容");
                return;
            }
            var selectNode = tvRationCatalog.SelectedNode;
            if (selectNode == null || !(selectNode.Tag is CustomRationCatalog))
            {
                MessageBox.Show(this, "无法确定父节点,记录新增失败");
                return;
            }
            var tag = selectNode.Tag as CustomRationCatalog;
            var catalogId = tag.CatalogId;
            var node = tlRation.FocusedNode;
            if (node == null)
            {
                MessageBox.Show(this, "未选择任何父节点无法确定在那边插入,记录新增失败");
                return;
            }
            var item = _deList[node.AbsoluteIndex];
            var ration = item as CustomRation;
            foreach (CustomRation baseModel in content)
            {
                var rootNode = new CustomRation
                {
                    CatalogId = catalogId,
                    RationBhId = Guid.NewGuid().ToString("N"),
                    DecideNodeId = ration.DecideNodeId,
                    ParentDecideNodeId = ration.ParentDecideNodeId,
                    DecideNodeType = ration.DecideNodeType,
                    ContainNode = ration.ContainNode
                };
                // Clone overwrites every matching property not named in its key list, so values
                // set in the initializer above last only where Clone passes them over.
                Clone(baseModel, rootNode);
                NaviDataService.UserRationEntities.CustomRations.Add(rootNode);
                NaviDataService.UserRationEntities.SaveChanges();

                #region 更新插入点的兄弟结构
                DecideNodeFactory.OnRationCreate(rootNode);
                #endregion
                // Materials are fetched once per source ration and matched to each content row
                // below by the source content id.
                var rationContents = NaviDataService.UserRationEntities.CustomRationContents.Where(p => p.CustomRationId == baseModel.Id).ToList();
                var rationContentZcs = NaviDataService.UserRationEntities.CustomRationContentZcs.Where(p => p.CustomRationId == baseModel.Id).ToList();
                foreach (var rationContent in rationContents)
                {
                    var ds = new CustomRationContent();
                    Clone(rationContent, ds);
                    // Set after Clone so the copied row's ration id cannot replace the new
                    // ration's id.
                    ds.CustomRationId = rootNode.CustomRationId;
                    NaviDataService.UserRationEntities.CustomRationContents.Add(ds);
                    // Saved before its materials are built, since they take
                    // ds.CustomRationContentId after this save.
                    NaviDataService.UserRationEntities.SaveChanges();
                    foreach (var customRationContentZc in rationContentZcs.Where(p => p.CustomRationContentId == rationContent.CustomRationContentId).ToList())
                    {
                        var dsZcRds = new CustomRationContentZc
                        {
                            CustomRationId = ds.CustomRationId,
                            CustomRationContentId = ds.CustomRationContentId,
                            CustomRationContentZcId = Guid.NewGuid()
                        };
                        Clone(customRationContentZc, dsZcRds);
                        NaviDataService.UserRationEntities.CustomRationContentZcs.Add(dsZcRds);
                        NaviDataService.UserRationEntities.SaveChanges();
                    }
                }
            }
            BandRationData(catalogId);
        }

        /// <summary>
        /// Pastes copied rations onto the focused ration instead of adding rows. For each copied
        /// ration, Clone overwrites the focused row, so with several copies the last one's values
        /// remain. OnRationUpdate runs before the save. The source's content rows and materials are
        /// added to the focused ration next to the rows it already has.
        /// </summary>
        private void btnUpdatePaste_Click(object sender, EventArgs e)
        {
            var copyText = DataExchangeHelper.Default.GetData<string>("runRationCopyItem");
            var content = string.IsNullOrEmpty(copyText) ? new List<CustomRation>() : JsonConvert.DeserializeObject<List<CustomRation>>(copyText);
            if (content.Count <= 0)
            {
                MessageBox.Show(this, "未选择任何复制内容");
                return;
            }
            var node = tlRation.FocusedNode;
            if (node == null)
            {
                MessageBox.Show(this, "未选择任何父节点无法确定在那边插入,记录新增失败");
                return;
            }
            var item = _deList[node.AbsoluteIndex];
            var ration = item as CustomRation;
            foreach (CustomRation baseModel in content)
            {
                Clone(baseModel, ration);
                #region 更新插入兄弟节点
                DecideNodeFactory.OnRationUpdate(ration);
                #endregion
                NaviDataService.UserRationEntities.SaveChanges();
                var rationContents = NaviDataService.UserRationEntities.CustomRationContents.Where(p => p.CustomRationId == baseModel.Id).ToList();
                var rationContentZcs = NaviDataService.UserRationEntities.CustomRationContentZcs.Where(p => p.CustomRationId == baseModel.Id).ToList();
                foreach (var rationContent in rationContents)
                {
                    var ds = new CustomRationContent();
                    Clone(rationContent, ds);
                    ds.CustomRationId = ration.CustomRationId;
                    NaviDataService.UserRationEntities.CustomRationContents.Add(ds);
                    NaviDataService.UserRationEntities.SaveChanges();
                    foreach (var customRationContentZc in rationContentZcs.Where(p => p.CustomRationContentId == rationContent.CustomRationContentId).ToList())
                    {
                        var dsZcRds = new CustomRationContentZc
                        {
                            CustomRationId = ds.CustomRationId,
                            CustomRationContentId = ds.CustomRationContentId,
                            CustomRationContentZcId = Guid.NewGuid()
                        };
                        Clone(customRationContentZc, dsZcRds);
                        NaviDataService.UserRationEntities.CustomRationContentZcs.Add(dsZcRds);
                        NaviDataService.UserRationEntities.SaveChanges();
                    }
                }
                // Clears the copy key, so another paste finds nothing; the loop still continues
                // over the list it already parsed.
                DataExchangeHelper.Default.SetData("runRationCopyItem", null);
            }
            BandFocusedRationContents(node);
        }
          
        /// <summary>
        /// Every change of the search text rebuilds the tree, which selects the first catalog
        /// again, and then applies the filter to it. Typing while viewing another catalog therefore
        /// moves the view back to the first catalog.
        /// </summary>
        private void txtFindText_TextChanged(object sender, EventArgs e)
        {
            Init();
            tvRationCatalog_AfterSelect(null, null);
        }

        /// <summary>
        /// Moves the first selected ration up among siblings with the same ParentDecideNodeId in
        /// the selected catalog. The neighbour is the sibling with the highest DecideNodeId not
        /// above its own: with siblings ordered n1 &lt; n2 &lt; n3 and n3 selected, it is n2.
        /// DecideNodeFactory.DoorderOnMoveUp reorders the pair. The list is rebound when
        /// SaveChanges returns 0 or more.
        /// </summary>
        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            var selectNode = tvRationCatalog.SelectedNode;
            if (selectNode == null || !(selectNode.Tag is CustomRationCatalog))
            {
                MessageBox.Show(this, "无法确定父节点,记录新增失败");
                return;
            }
            var tag = selectNode.Tag as CustomRationCatalog;
            var catalogId = tag.CatalogId;

            var item = tlRation.GetSelectedBusObjs<CustomRation>();
            if (item.Count <= 0)
                return;
            var ration = item.FirstOrDefault();
            var up = NaviDataService.UserRationEntities.CustomRations.Where(p =>
                p.ParentDecideNodeId == ration.ParentDecideNodeId &&
                p.Id != ration.Id && p.CatalogId == catalogId &&
                p.DecideNodeId.CompareTo(ration.DecideNodeId) <= 0 )
                .OrderByDescending(p => p.DecideNodeId)
                .FirstOrDefault();
            // No sibling at or before it means the row is first and cannot move up.
            if (up == null)
            {
                MessageBox.Show(this, "顶部数据不支持上移");
                return;
            }
            #region 更新插入点的兄弟结构
            DecideNodeFactory.DoorderOnMoveUp(ration, up);
            #endregion

            var rs = NaviDataService.UserRationEntities.SaveChanges();
            if (rs >= 0)
                BandRationData(catalogId);
        }

        /// <summary>
        /// Moves the first selected ration down: the neighbour is the sibling with the lowest
        /// DecideNodeId above its own. Rows in the selection, and rows sharing a selected
        /// DecideNodeId, are skipped. With n1 &lt; n2 &lt; n3 and n1 selected, the neighbour is n2.
        /// DecideNodeFactory.DoorderOnMoveDown reorders the pair before saving.
        /// </summary>
        private void btnRationMoveDown_Click(object sender, EventArgs e)
        {
            var selectNode = tvRationCatalog.SelectedNode;
            if (selectNode == null || !(selectNode.Tag is CustomRationCatalog))
            {
                MessageBox.Show(this, "无法确定父节点,记录新增失败");
                return;
            }
            var tag = selectNode.Tag as CustomRationCatalog;
            var catalogId = tag.CatalogId;

            var item = tlRation.GetSelectedBusObjs<CustomRation>();
            if (item.Count <= 0)
                return;
            var ration = item.FirstOrDefault();
            var downList = NaviDataService.UserRationEntities.CustomRations.Where(p =>
                p.CatalogId == catalogId &&
                p.ParentDecideNodeId==ration.ParentDecideNodeId&&
                 !item.Select(x=>x.Id).Contains(p.Id) && !item.Select(x => x.DecideNodeId)
                .Contains(p.DecideNodeId) && p.DecideNodeId.CompareTo(ration.DecideNodeId)>0)
                . OrderBy(p => p.DecideNodeId).FirstOrDefault();
           
            if (downList == null)
            {
                MessageBox.Show(this, "底部数据不支持下移");
                return;
            }
            #region 更新插入点的兄弟结构
            DecideNodeFactory.DoorderOnMoveDown(ration, downList);
            #endregion
            var rs = NaviDataService.UserRationEntities.SaveChanges();
            if (rs >= 0)
                BandRationData(catalogId);
        }

        #region 用户补充定额工料机调整
        /// <summary>
        /// Starts a material entry for the focused ration; tlRation must have a focused node. The
        /// CustomCLZC carries the ration id and number, the project id, the configured user name
        /// and the creation time as text, and goes to the entry dialog.
        /// </summary>
        private void btnAddMaterial_Click(object sender, EventArgs e)
        {
            var resContent = _deList[tlRation.FocusedNode.AbsoluteIndex] as CustomRation;
            var clzc = new CustomCLZC
            {
                CustomRationId = resContent.CustomRationId,
                CreateTime = DateTime.Now.ToString(),
                RationBh = resContent.GclBh,
                ProjectId = NaviDataService.Project.Id,
                Creator = SettingManger.Default.RaldaZaConfig.UserName
            };
            AddCustomMat(clzc);
        }
        /// <summary>
        /// The dialog is given UserRationEntities, so what it adds goes into the same context this
        /// form reads. On OK the focused ration's contents and materials are rebound.
        /// </summary>
        private void AddCustomMat(CustomCLZC customClzc)
        {
            using (var inputFrm = new DefaultMaterialMatFrm())
            {
                inputFrm.Text = "请选择需要处理的工程量清单";
                inputFrm.StartPosition = FormStartPosition.CenterParent;
                inputFrm.DataEntities = NaviDataService.UserRationEntities;
                inputFrm.BindData(customClzc);
                if (inputFrm.ShowDialog() == DialogResult.OK)
                    BandFocusedRationContents();
            }
        }
        /// <summary>
        /// Opens the same kind of entry dialog with no preset row, so nothing is tied to the
        /// focused ration beforehand.
        /// </summary>
        private void btnInsertMaterial_Click(object sender, EventArgs e)
        {
            InsertCustomMat(null);
        }
        private void InsertCustomMat(CustomCLZC customClzc)
        {
            using (var defaultMatFrm = new DefaultMaterialMatFrm())
            {
                defaultMatFrm.Text = "请选择需要处理的工程量清单列";
                defaultMatFrm.StartPosition = FormStartPosition.CenterParent;
                defaultMatFrm.DataEntities = NaviDataService.UserRationEntities;
                defaultMatFrm.BindData(customClzc);
                if (defaultMatFrm.ShowDialog() == DialogResult.OK)
                    BandFocusedRationContents();
            }
        }
        #endregion

        #region 用户物资工料机调整
        /// <summary>
        /// Removes the selected material rows after an OK/Cancel prompt with their count, saves,
        /// and rebinds the focused ration's lists.
        /// </summary>
        private void btnDeleteMaterial_Click(object sender, EventArgs e)
        {
            var items = tlMaterial.GetSelectedBusObjs<CustomRationContentZc>();
            if (items.Any())
            {
                if (
                    MessageBox.Show(this, String.Format("已存在{0}条记录,要被删除吗?", items.Count), "提示",
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Information) !=
                    DialogResult.OK)
                {
                    MessageBox.Show(this, "数据权限验证失败,删除取消");
                    return;
                }

                foreach (var customRationContentZce in items)
                    NaviDataService.UserRationEntities.CustomRationContentZcs.Remove(customRationContentZce);

                NaviDataService.UserRationEntities.SaveChanges();
                BandFocusedRationContents();
            }
        }

        public string CopyModel { get; }

        /// <summary>
        /// Puts the selected material rows, or the focused one when none is selected, under key
        /// "runRationZcCopyItem" as JSON. A copied id also found in _deContentZcList triggers a
        /// confirmation; Cancel logs and stops.
        /// </summary>
        private void btnCopyMaterial_Click(object sender, EventArgs e)
        {
            var content = tlMaterial.GetSelectedBusObjs<BaseModel>();
            var node = tlMaterial.FocusedNode;
            if (content.Count<=0)
            {
                var focuRow = _deContentZcList[node.AbsoluteIndex];
                content.Add(focuRow);
            }
            if (content.Any(d => _deContentZcList.Count(p => p.Id == d.Id) > 0))
            {
                if (MessageBox.Show(this, "内容列表包含了选中的节点,还是要重复导入吗?", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) != DialogResult.OK)
                {
                    NaviDataService.Default.Log(CxLogType.MainError, "操作未验证取消");
                    return;
                }
            }
            DataExchangeHelper.Default.SetData("runRationZcCopyItem", JsonConvert.SerializeObject(content));
        }

        /// <summary>
        /// Adds each copied material row to the focused ration with a new CustomRationContentZcId,
        /// saving after each one. No content id is set here; Clone copies whatever matching
        /// properties the copy carries. Then the focused ration's lists are rebound.
        /// </summary>
        private void btnPasteMaterial_Click(object sender, EventArgs e)
        {
            var copyText = DataExchangeHelper.Default.GetData<string>("runRationZcCopyItem");
            var content = string.IsNullOrEmpty(copyText) ? new List<CustomRationContentZc>() : JsonConvert.DeserializeObject<List<CustomRationContentZc>>(copyText);
            if (content.Count <= 0)
            {
                MessageBox.Show(this, "未选择任何复制内容");
                return;
            }
            var node = tlRation.FocusedNode;
            if (node == null)
            {
                MessageBox.Show(this, "未选择任何父节点无法确定在那边插入,记录新增失败");
                return;
            }
            var item = _deList[node.AbsoluteIndex];
            var ration = item as CustomRation;
            foreach (CustomRationContentZc baseModel in content)
            {
                var rootNode = new CustomRationContentZc
                {
                    CustomRationId = ration.CustomRationId,
                    CustomRationContentZcId = Guid.NewGuid()
                };
                Clone(baseModel, rootNode);
                NaviDataService.UserRationEntities.CustomRationContentZcs.Add(rootNode);
                NaviDataService.UserRationEntities.SaveChanges();
            }
            BandFocusedRationContents(node);
        }
        #endregion

        /// <summary>
        /// Imports rations from an Excel file into the selected catalog, which may be null. The
        /// Excel interop reference is added first. On OK the tree is rebuilt with Init, and the
        /// handler is then called directly to bind the first catalog; Init reattaches AfterSelect
        /// at its end.
        /// </summary>
        private void btnImportExcel_Click(object sender, EventArgs e)
        {
            ReferenceHelper.AddReference(new List<string> { "Interop.Excel.dll" });
            using (var prjsFrm = new CustomRationImportFrm())
            {
                CustomRationCatalog parentRation = null;
                if (tvRationCatalog.SelectedNode != null)
                    parentRation = tvRationCatalog.SelectedNode.Tag as CustomRationCatalog;
                prjsFrm.MDIFaceFrm = this.MdiParent as CxMdiFrm;
                prjsFrm.StartPosition = FormStartPosition.CenterParent;
                prjsFrm.Text = "导入EXCEL数据文件";
                prjsFrm.DataEntities = NaviDataService.UserRationEntities;
                prjsFrm.CustomInit(parentRation, "定额", "补充定额", "", false);
                if (prjsFrm.ShowDialog() == DialogResult.OK)
                {
                    tvRationCatalog.AfterSelect -= tvRationCatalog_AfterSelect;
                    Init();
                    tvRationCatalog_AfterSelect(null, null);
                }
            }
        }

        /// <summary>
        /// Rebinds the selected catalog so selectRation reflects the focused row, then prints it
        /// with JgPrintFactory. With no row it asks the user to pick one.
        /// </summary>
        private void btnExportExcel_Click(object sender, EventArgs e)
        {
            ReferenceHelper.AddReference(new List<string> { "Interop.Excel.dll" });
            tvRationCatalog_AfterSelect(null, null);
            if (selectRation == null)
            {
                MessageBox.Show(this, "请选择一条数据记录");
                return;
            }
            JgPrintFactory.PrintFile(selectRation);

        }

        /// <summary>
        /// Copies the stored values of source onto target, all but the keys that place target (its ID, catalog,
        /// ration, content row and order).
        /// </summary>
        private static void Clone(BaseModel source, BaseModel target)
        {
            // Properties are matched by name only: a source property is copied when the target has
            // one with the same name, exact type, a setter and no index parameters. A source int
            // and a target long of the same name are therefore skipped. Properties marked
            // XmlIgnore on the source are never copied.
            var keys = new[] { "ID", "RCID", "RatID", "ParentId", "Idx" };
            foreach (var p in source.GetType().GetProperties().Where(p => p.CanRead && !keys.Contains(p.Name)
                && !p.IsDefined(typeof(System.Xml.Serialization.XmlIgnoreAttribute), true)))
            {
                var q = target.GetType().GetProperty(p.Name);
                if (q != null && q.CanWrite && q.PropertyType == p.PropertyType && q.GetIndexParameters().Length == 0)
                    q.SetValue(target, p.GetValue(source, null), null);
            }
        }

        /// <summary>A copied material row pasted with the material list's column focused: its values go to the new row.</summary>
        private static void SetCopyInfo(TreeListColumn column, CustomRationContentZc source, CustomRationContentZc target)
        {
            // RationNo and Cnf are assigned after Clone, so they carry the source values even
            // where Clone's filters would leave them out.
            Clone(source, target);
            target.RationNo = source.RationNo;
            target.Cnf = source.Cnf;
        }

        /// <summary>
        /// Handles Ctrl+Shift+C and Ctrl+Shift+V in the material list; keys without both modifiers
        /// do nothing.
        /// </summary>
        private void tlMaterial_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Shift)
            {
                if (e.Control)
                {
                    #region 复制数据
                    if (e.KeyCode == Keys.C)
                    {
                        tlMaterial.CloseEditor();
                        var focusedColumn = tlMaterial.FocusedColumn;
                        // Takes the selected material rows for the focused column. When that
                        // column is DefaultMatId, the rows are filtered against the current
                        // PhysicalCsts model.
                        var focuRs = tlMaterial.GetSelectedBusObjs<CustomRationContentZc>(focusedColumn);
                        if (focusedColumn.FieldName == "DefaultMatId")
                        {
                            var physicalCsts = DataBaseStructSearchHelper.CurQdModelStructs as PhysicalCsts;
                            if (physicalCsts != null)
                            {
                                var cnfs = physicalCsts.QdSourceCosMatCsts.Select(p => int.Parse(p.GclNo)).ToList();
                                // Drops rows whose Cnf is "999999" or whose Cnf divided by 1000
                                // equals a GclNo of QdSourceCosMatCsts: Cnf "12003" gives 12, so
                                // it goes if some GclNo parses to 12. int.Parse throws if Cnf is
                                // not a number.
                                focuRs.RemoveAll(p => p.Cnf == "999999" || cnfs.Contains(int.Parse(p.Cnf) / 1000));
                                foreach (var baseModel in focuRs)
                                {
                                    var qdCsts = physicalCsts.QdSourceCosMatCsts.FirstOrDefault(p => p.GclNo == (int.Parse(baseModel.Cnf) / 1000).ToString());
                                    if (qdCsts != null)
                                    {
                                        ((CustomRationContentZc)baseModel).RationNo = qdCsts.CxId.ToString();

                                    }
                                }
                            }
                        }

                        else
                            focuRs = tlMaterial.GetSelectedBusObjs<CustomRationContentZc>();
                        // Stored as the list object under key "copy", not as JSON like the toolbar
                        // copy; the paste below reads it back with the same type.
                        DataExchangeHelper.Default.SetData("copy", focuRs);
                    }
                    #endregion
                    #region 粘数据
                    else if (e.KeyCode == Keys.V)
                    {
                        // Paste targets are the selected rations, or the focused ration when none
                        // is selected and its node Tag is a CustomRation. With no copied rows or
                        // no target, a message is shown and nothing is added.
                        tlRation.CloseEditor();
                        var copys = DataExchangeHelper.Default.GetData<List<CustomRationContentZc>>("copy");
                        if (copys == null || copys.Count <= 0)
                        {
                            MessageBox.Show(this, "未有复制数据");
                            return;
                        }
                        var rs = tlRation.GetSelectedBusObjs<CustomRation>();
                        if (rs.Count <= 0 && tlRation.FocusedNode != null && tlRation.FocusedNode.Tag is CustomRation)
                            rs.Add(tlRation.FocusedNode.Tag as CustomRation);
                        if (rs.Count <= 0)
                        {
                            MessageBox.Show(this, "未选择任何复制目标部位");
                            return;
                        }
                        var focusedColumn = tlMaterial.FocusedColumn;
                        // For the DefaultMatId column, a copied row is kept only if its RationNo
                        // matches a CxId in QdSourceCosMatCsts and the licence allows that GclNo.
                        // If the model is not a PhysicalCsts, no rows are kept and the "no valid
                        // data" message follows.
                        if (focusedColumn.FieldName == "DefaultMatId")
                        {
                            var old = copys;
                            copys = new List<CustomRationContentZc>();
                            var physicalCsts = DataBaseStructSearchHelper.CurQdModelStructs as PhysicalCsts;
                            if (physicalCsts != null)
                                foreach (var baseModel in old)
                                {
                                    var qdCsts = physicalCsts.QdSourceCosMatCsts.FirstOrDefault(p => p.CxId == int.Parse(baseModel.RationNo));
                                    if (qdCsts != null && LicenseKernel.Default.CanUseDefaultMat(qdCsts.GclNo))
                                        copys.Add(baseModel);
                                }
                        }
                        if (copys.Count <= 0)
                        {
                            MessageBox.Show(this, "无有效数据复制");
                            return;
                        }
                        var sds = tlMaterial.GetFocusedColumn();
                        // Each target ration gets a new content row that takes its number and
                        // description from the ration, saved first. One material row per copied
                        // row is then created under it with a fresh id, filled by SetCopyInfo and
                        // saved one by one. Two targets and three copies therefore make two
                        // content rows and six material rows.
                        foreach (var customRation in rs)
                        {
                            var content = new CustomRationContent
                            {
                                CustomRationId = customRation.CustomRationId,
                                ContentBh = customRation.GclBh,
                                ContentDes = customRation.GclName
                            };
                            NaviDataService.UserRationEntities.CustomRationContents.Add(content);
                            NaviDataService.UserRationEntities.SaveChanges();
                            foreach (var rtTradeParamTmp in copys)
                            {
                                var model = new CustomRationContentZc
                                {
                                    CustomRationId = content.CustomRationId,
                                    CustomRationContentId = content.CustomRationContentId,
                                    CustomRationContentZcId = Guid.NewGuid()
                                };
                                SetCopyInfo(sds, rtTradeParamTmp, model);
                                NaviDataService.UserRationEntities.CustomRationContentZcs.Add(model);
                                NaviDataService.UserRationEntities.SaveChanges();
                            }
                        }
                        BandFocusedRationContents();
                    }
                    #endregion
                }
            }
        }
  
    }
}
