/*
 * A WinForms panel that shows a DevExpress tree comparing lump-sum measure fee items: each row is
 * a ComparedItemMc pairing a fee item from the check file (KZJMC_FYXM) with one from the project
 * (GCJ_FYXM). The constructor builds the tree and its row menu, creates the single
 * AdjustZJCSFController and fills the tree on Load. Most IController calls pass straight to that
 * controller, whose DoQdResults supplies the rows for BindSource and AdjustSelectedData. Ticking a
 * cell writes into the row and posts the document. Confirming through AdjustSelectedData copies
 * the check file's rate and calculation base into the project or adds the missing item back.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QdViewShare.费用项调整.Base;
using RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审;
using RaldaZa.QD2013.QdViewShare.费用项调整.Controllers;
using RaldaZa.UIControl;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.QdViewShare.费用项调整;

namespace RaldaZa.QD2013.QdViewShare.费用项调整.Controls
{
    /// <summary>
    /// 组价差异引起的添加费用项
    /// </summary>
    public partial class AdjustZJCSFUserControl : UserControl, IController
    {
        /// <summary>
        /// The document window this page works on. Handlers read its Document at the moment they
        /// run, and it is also passed to the controller, the focus action and the row-menu tree
        /// actions.
        /// </summary>
        private readonly IDocumentWorkspace workspace;
        /// <summary>
        /// Created once by GetInstance. Every forwarding method below dereferences it, so
        /// GetInstance must have run before any of them is called.
        /// </summary>
        private AdjustZJCSFController adjustZJCSFController;
        /// <summary>
        /// Owns the row menu strip created in InitializeComponent.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand1;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn20;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand3;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand4;
        /// <summary>
        /// The same instance is returned by tlZJCSF and GetTreeList, so callers reach the tree
        /// through any of the three.
        /// </summary>
        public RaldaZa.UIControl.cxTreeListPlus tlCompare;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnZBBM;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox2;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox3;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnKongbai;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnZBMC;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnZBFL;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnZBJSS;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnZBBL;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnZBDJ;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnZBHJ;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnChose;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnTBBH;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnTBMC;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnTBFL;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnTBJSS;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnTBBL;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnTBDJ;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnTBHJ;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnResult;
        /// <summary>
        /// Its Tag string acts as the mode switch in DoSetNodeValueEvent. It starts as "确定后恢复",
        /// which leaves the re-add branch closed until the Tag is changed.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit CheckEditForZYXM;
        /// <summary>
        /// Editor of the 选 column. Its Tag is read in tlCompare_CustomNodeCellEdit and starts as
        /// "确定后恢复".
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit CheckEditForChose;
        /// <summary>
        /// Read-only text editor put in place of the normal editor on locked rows, so their cells
        /// show values but cannot be changed.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit riNone;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand36;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand38;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand5;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand37;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand6;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand39;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand40;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand19;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand25;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand7;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand28;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand11;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand42;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand8;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand13;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand41;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand10;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand12;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand14;
        /// <summary>
        /// Row menu attached to tlCompare: 定位, a separator, then collapse and expand submenus.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip msrZJCSF;
        private System.Windows.Forms.ToolStripMenuItem miFocus;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem miCollapse;
        private System.Windows.Forms.ToolStripMenuItem miCollapseDXGC;
        private System.Windows.Forms.ToolStripMenuItem miCollapseDWGC;
        private System.Windows.Forms.ToolStripMenuItem miExpand;
        private System.Windows.Forms.ToolStripMenuItem miExpandDXGC;
        private System.Windows.Forms.ToolStripMenuItem miExpandDWGC;
        private System.Windows.Forms.ToolStripMenuItem miExpandAll;
        private System.Windows.Forms.ToolStripMenuItem miCollapseAll;

        /// <summary>
        /// 对比列表事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoSetNodeValueEvent(object sender, SetNodeValueEventArgs e)
        {
            // Without a bound data source nothing is changed, but the editor is still posted and
            // the grid refreshed below.
            if (this.GetTreeList().DataSource != null)
            {
                // A null value counts as unticked; any non-null value must be a bool or the cast
                // throws.
                bool js_isexit = (e.Value != null) && ((bool)e.Value == true);
                // Rows that are not ComparedItemMc make this cast throw; a null record ends the
                // handler before the refresh.
                Controllers.ComparedItemMc prow1 = (Controllers.ComparedItemMc)this.tlCompare.GetDataRecordByNode(e.Node);
                if (prow1 == null) return;
                #region 动态删除和动态添加
                // The document is read from the workspace on each event, so the document the
                // window holds at that moment is the one changed.
                RaldaZa.QD2013.Model.Document doc = this.workspace.Document;
                RaldaZa.QD2013.Model.FyItem ParentRow = prow1.KZJMC_FYXM != null ? doc.ServicePersonnel.GetFYItemByID(prow1.KZJMC_FYXM.ParentID) : null;
                // The tick is written into the row and posted before any re-add, so the saved
                // state already holds the new value when the item is added back.
                tlCompare.SaveNodeValue(e);
                doc.DBPost();
                // Re-adding and unticking happen only when the check editor's Tag reads "动态恢复"; in
                // any other mode the tick is just written and posted.
                if (CheckEditForZYXM.Tag.ToString() == "动态恢复")
                {
                    #region 添加费用项
                    // Only items whose YWZT is 2 are added back; any other YWZT leaves the fee
                    // list unchanged.
                    if (prow1.KZJMC_FYXM != null && prow1.KZJMC_FYXM.YWZT == 2)
                    {
                        if (prow1.KZJMC_FYXM != null)
                        {
                            Controllers.ComparedItemMc prow = (Controllers.ComparedItemMc)this.tlCompare.GetDataRecordByNode(e.Node);
                            if (prow != null && prow.KZJMC_FYXM != null)
                            {
                                Model.FyItem fy = prow.KZJMC_FYXM;

                                // An item that already has a variable set is only re-attached to
                                // the service and not added again. The return also skips the
                                // opposite-side untick and the PostEditor/RefreshDataSource calls
                                // at the end.
                                var set = doc.ServicePersonnel.GetVariableSetByItemID(fy.Id);
                                if (set != null)
                                {
                                    fy.ServicePersonnel = doc.ServicePersonnel;
                                    return;
                                }
                                RaldaZa.QD2013.Model.FyItem dwparFyItem = doc.ServicePersonnel.GetFYItemByID(fy.ParentID);
                                fy.ServicePersonnel = doc.ServicePersonnel;
                                // The re-added item is placed under Gljs_Baofei whatever its
                                // earlier ZJWZ was, so this must be set before AddFyItem.
                                fy.ZJWZ = (int)ZJWZType.Gljs_Baofei;
                                // AddFyItem runs only after ServicePersonnel and ZJWZ are set, so
                                // the item joins the service already linked and under Gljs_Baofei.
                                doc.ServicePersonnel.AddFyItem(fy);
                            }
                        }
                    }

                    #endregion
                    //如果两边都勾选则自动取消另一个勾选
                    if (js_isexit && prow1.GCJ_FYXM != null && e.Column == treeListColumnTBBH)
                    {
                        // YWZT 1 is written and saved straight to the working database, so it does
                        // not wait for the next DBPost.
                        prow1.GCJ_FYXM.YWZT = 1;
                        // The working database is cast to AccessDB, so this line throws when the
                        // document's WorkingDB is any other type.
                        doc.DBSaveFyItem((RaldaZa.QD2013.QdDbLibrary.AccessDB)doc.WorkingDB, prow1.GCJ_FYXM);
                    }
                }
                #endregion
            }
            ((DevExpress.XtraTreeList.TreeList)sender).PostEditor();
            ((DevExpress.XtraTreeList.TreeList)sender).RefreshDataSource();
        }

        private void DoGetNodeValueEvent(object sender, GetNodeValueEventArgs e)
        {
        }

        /// <summary>
        /// Subscribed to CustomDrawNodeCell in InitializeComponent; with an empty body the default
        /// cell drawing is kept.
        /// </summary>
        private void tlCompare_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
        }

        private void tlCompare_CustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
            // Records of any other type keep the column's own editor, because the whole body is
            // skipped.
            if(e.Node.GetVirtualRow() is Controllers.ComparedItemMc)
            {
                Controllers.ComparedItemMc biaoShiModel = e.Node.GetVirtualRow() as Controllers.ComparedItemMc;
                // The KZJMC side decides the editor and the GCJ side is used only when it is
                // missing; rows with neither keep the default editor.
                FyItem item = biaoShiModel.KZJMC_FYXM;
                if (item == null)
                    item = biaoShiModel.GCJ_FYXM;
                if (item != null)
                {
                    // Rows under these six Gczj_Zuju positions get riNone in every column, so they
                    // cannot be ticked or edited.
                    if (item.ZJWZ == (int)ZJWZType.Gczj_Zuju_Zj || item.ZJWZ == (int)ZJWZType.Gczj_Zuju_RGClf
                        || item.ZJWZ == (int)ZJWZType.Gczj_Zuju_JXCLF || item.ZJWZ == (int)ZJWZType.Gczj_Zuju_ZLF
                        || item.ZJWZ == (int)ZJWZType.Gczj_Zuju_QTFY || item.ZJWZ == (int)ZJWZType.Gczj_Zuju_GLF)
                    {
                        e.RepositoryItem = riNone;
                        if (this.CheckEditForChose.Tag.ToString() == "动态恢复")
                        {
                            if (e.Column == treeListColumnChose)
                            {
                                e.RepositoryItem = riNone;
                            }
                        }
                    }
                }
                
            }
        }

        /// <summary>
        /// Runs for every visible cell as the tree paints, so the work here repeats on each
        /// repaint.
        /// </summary>
        private void tlCompare_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            // Only the choose and TBBH columns are coloured; other columns keep their normal
            // appearance.
            if (e.Column == treeListColumnChose || e.Column == treeListColumnTBBH)
            {
                // The list is rebuilt on every cell paint. An empty SJ_CJGS is highlighted like
                // the three named sources, while null is already ruled out by the check below.
                List<string> strList = new List<string>();
                strList.Add("人工识别");
                strList.Add("工料机识别");
                strList.Add("计算公式识别");
                strList.Add("");
                strList.Add(null);
                // A direct cast is used here, unlike the "is" check in
                // tlCompare_CustomNodeCellEdit, so a node whose record is not a ComparedItemMc
                // throws while painting.
                Controllers.ComparedItemMc prow = (Controllers.ComparedItemMc)e.Node.GetVirtualRow();
                if (prow != null && prow.SJ_CJGS != null)
                {
                    if (strList.Contains(prow.SJ_CJGS))
                    {
                        // For example, a row whose SJ_CJGS is "人工识别" gets this background in the 选
                        // and TBBH cells. A row whose SJ_CJGS holds any string outside the list
                        // keeps its normal colours.
                        e.Appearance.BackColor = Color.FromArgb(235, 110, 80);
                        // Parent nodes also get a lighter text colour on the same highlight so
                        // they stand apart from leaf rows.
                        if (e.Node.HasChildren)
                        {
                            e.Appearance.ForeColor = Color.FromArgb(246, 200, 195);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Confirm is handled entirely by the controller; this panel keeps no state of its own for
        /// it.
        /// </summary>
        public void BtnOK(bool showAll, bool recordMemento)
        {
            adjustZJCSFController.BtnOK(showAll,recordMemento);
        }

        /// <summary>
        /// Cancel does nothing here: ticks already written and posted by DoSetNodeValueEvent are
        /// not rolled back.
        /// </summary>
        public void BtnCancle() { }

        public void AllowGetResults(bool allowGetResults)
        {
            // Passes the flag to the controller; this panel keeps no copy of it.
            adjustZJCSFController.AllowGetResults(allowGetResults);
        }

        public void ResetKzjFile(Document kzjdoc, bool kzjFileADWQF)
        {
            // Gives the controller a new check-file document. KzjAdjustZJCSF calls this and then
            // BindSource, so the rows shown come from the new file.
            adjustZJCSFController.ResetKzjFile(kzjdoc, kzjFileADWQF);
        }

        public void RefreshData(bool showAll)
        {
            // Only the controller's data is refreshed; the tree's nodes are rebuilt by BindSource.
            adjustZJCSFController.RefreshData(showAll);
        }

        public void LoadData(bool showAll)
        {
            // AdjustSelectedData also calls this with false after it posts changes.
            adjustZJCSFController.LoadData(showAll);
        }

        /// <summary>
        /// Has no body; results come from the controller through DoQdResults.
        /// </summary>
        public void GetResults()
        {
        }

        private AdjustZJCSFController GetInstance(IWin32Window owner, IDocumentWorkspace workspace)
        {
            // Later calls return the first controller and ignore the owner and workspace passed
            // in.
            if (adjustZJCSFController == null)
            {
                // From the constructor the owner is this control itself, so the controller's owner
                // window is the panel.
                adjustZJCSFController = new AdjustZJCSFController(owner, workspace);
            }
            return adjustZJCSFController;
        }

        public void DoQdResults()
        {
            // The rows returned are dropped here. BindSource and AdjustSelectedData call the
            // controller directly to use them.
            adjustZJCSFController.DoQdResults();
        }

        /// <summary>
        /// Has no body; ticks are set only one cell at a time through DoSetNodeValueEvent.
        /// </summary>
        public void CheckAll()
        {
        }

        /// <summary>
        /// Has no body, like CheckAll.
        /// </summary>
        public void UncheckAll()
        {
        }

        public TreeList GetTreeList()
        {
            // The tree is returned, not a copy, so callers act on the live control.
            return this.tlCompare;
        }

        #region 措施费比对行的绑定与调整

        /// <summary>
        /// The lump-sum measure fee page (总价措施费) of the document window given.
        /// </summary>
        public AdjustZJCSFUserControl(IDocumentWorkspace workspace)
        {
            // Must run first: it creates tlCompare, which the event hook below dereferences.
            InitializeComponent();
            this.workspace = workspace;
            // Its return value is not needed because GetInstance stores the controller in the
            // field itself.
            GetInstance(this, workspace);
            // Ticks made in the tree reach DoSetNodeValueEvent through this hook.
            this.tlCompare.SetNodeValue += new SetNodeValueEventHandler(this.DoSetNodeValueEvent);
            // The rows are shown when the page is first shown.
            this.Load += (sender, e) => this.BindSource();
        }

        /// <summary>
        /// The page's tree, as the form names it.
        /// </summary>
        public cxTreeListPlus tlZJCSF { get { return tlCompare; } }

        /// <summary>
        /// Pushes a value still open in the cell editor into its row, so a tick the user has not
        /// left yet is seen by code that reads the rows, such as AdjustSelectedData.
        /// </summary>
        public void TryPostEditor()
        {
            tlCompare.PostEditor();
        }

        /// <summary>
        /// 定位: the 费用项调整.定位 command goes to the focused row's fee item (the project's, else
        /// the check file's).
        /// </summary>
        private void miFocus_Click(object sender, EventArgs e)
        {
            // The row is null when no node is focused or when its record is not a ComparedItemMc.
            // In that case FocusBySelectNode receives null.
            var row = tlCompare.FocusedNode == null ? null : tlCompare.GetDataRecordByNode(tlCompare.FocusedNode) as ComparedItemMc;
            var focus = new Actions.AdjustFocusAction();
            // The action is run on the workspace before it is asked to select a node, in that
            // order.
            focus.PerformAction(workspace);
            focus.FocusBySelectNode(row == null ? null : new FyItemCompareResult(row.GCJ_FYXM, row.KZJMC_FYXM) { TargetGc = workspace.Document });
        }

        /// <summary>
        /// Shows the rows (each node bound to its row, so a tick is written into the row).
        /// </summary>
        public void BindSource()
        {
            // Rows are fetched from the controller on every bind, so each call shows the
            // controller's current results.
            var rows = adjustZJCSFController.DoQdResults();
            // BeginUnboundLoad and EndUnboundLoad wrap the rebuild so the tree updates once.
            // ClearNodes stops a second bind from showing each row twice.
            tlCompare.BeginUnboundLoad();
            tlCompare.ClearNodes();
            foreach (var row in rows)
                tlCompare.AppendNode(row, null);
            tlCompare.EndUnboundLoad();
        }

        /// <summary>
        /// Shows the rows' results again.
        /// </summary>
        public void HuboRemarkRefresh()
        {
            // Only repaints values from the current rows; nodes are neither added nor removed.
            tlCompare.RefreshDataSource();
        }

        /// <summary>
        /// Each chosen row's project fee item takes the check file's rate and calculation base (计算
        /// 基数); a chosen item the project lacks is put back (its state set to kept). The rows are
        /// made again and the project changed. Returns the number of rows taken.
        /// </summary>
        public int AdjustSelectedData(bool recordMemento)
        {
            int count = 0;
            var doc = this.workspace.Document;
            // Only ticked rows that have a check-file item are taken. For example, a ticked row
            // with project FL 3 and check-file FL 5 leaves the project item at FL 5 with the check
            // file's JSS, and count becomes 1.
            foreach (var row in adjustZJCSFController.DoQdResults().Where(r => r.Chose && r.KZJMC_FYXM != null))
            {
                if (row.GCJ_FYXM != null)
                {
                    row.GCJ_FYXM.FL = row.KZJMC_FYXM.FL;
                    row.GCJ_FYXM.JSS = row.KZJMC_FYXM.JSS;
                }
                else if (doc.ServicePersonnel.GetVariableSetByItemID(row.KZJMC_FYXM.Id) == null)
                {
                    row.KZJMC_FYXM.ServicePersonnel = doc.ServicePersonnel;
                    row.KZJMC_FYXM.YWZT = 1;
                    // YWZT is set to 1 and the service linked before AddFyItem, so the item goes
                    // in already marked as kept.
                    doc.ServicePersonnel.AddFyItem(row.KZJMC_FYXM);
                }
                count++;
            }
            // When nothing is taken, the document is neither posted nor reloaded and 0 is
            // returned.
            if (count > 0)
            {
                doc.DBPost();
                // After the post, the controller reloads with showAll false, so its next
                // DoQdResults reflects the changed items.
                adjustZJCSFController.LoadData(false);
            }
            return count;
        }

        /// <summary>
        /// 核对总价措施费: compares the project's measure fees with the check file the form loaded,
        /// and shows the rows.
        /// </summary>
        public void KzjAdjustZJCSF(bool isKzjFileJDYZ, bool recordMemento)
        {
            // FindForm returns null, or the cast fails, when the panel is not hosted on an
            // AdjustForm; ResetKzjFile then receives a null document.
            var form = this.FindForm() as AdjustForm;
            // The second argument is the inverse of isKzjFileJDYZ: true becomes false and false
            // becomes true.
            ResetKzjFile(form == null ? null : form.kzjdoc, !isKzjFileJDYZ);
            // Rebuilds the tree from the controller's new rows, after the check file has been
            // reset.
            BindSource();
        }

        /// <summary>
        /// Makes the page's tree: 选, the check file's fee (编码, 名称, 计算基数, 费率, 合价), the
        /// project's, and the result; its editors and its row menu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tlCompare = new cxTreeListPlus { Name = "tlCompare", Dock = DockStyle.Fill };
            this.treeListColumnChose = new DevExpress.XtraTreeList.Columns.TreeListColumn { Name = "treeListColumnChose", FieldName = "Chose", Caption = "选", Visible = true, VisibleIndex = 0, Width = 30 };
            this.treeListColumnZBBM = new DevExpress.XtraTreeList.Columns.TreeListColumn { Name = "treeListColumnZBBM", FieldName = "ZBBH", Caption = "控制价编码", Visible = true, VisibleIndex = 1 };
            this.treeListColumnZBMC = new DevExpress.XtraTreeList.Columns.TreeListColumn { Name = "treeListColumnZBMC", FieldName = "ZBMC", Caption = "控制价名称", Visible = true, VisibleIndex = 2 };
            this.treeListColumnZBJSS = new DevExpress.XtraTreeList.Columns.TreeListColumn { Name = "treeListColumnZBJSS", FieldName = "ZBJSS", Caption = "计算基数", Visible = true, VisibleIndex = 3 };
            this.treeListColumnZBFL = new DevExpress.XtraTreeList.Columns.TreeListColumn { Name = "treeListColumnZBFL", FieldName = "ZBFL", Caption = "费率", Visible = true, VisibleIndex = 4 };
            this.treeListColumnZBHJ = new DevExpress.XtraTreeList.Columns.TreeListColumn { Name = "treeListColumnZBHJ", FieldName = "ZBHJ", Caption = "合价", Visible = true, VisibleIndex = 5 };
            this.treeListColumnTBBH = new DevExpress.XtraTreeList.Columns.TreeListColumn { Name = "treeListColumnTBBH", FieldName = "TBBH", Caption = "编码", Visible = true, VisibleIndex = 6 };
            this.treeListColumnTBMC = new DevExpress.XtraTreeList.Columns.TreeListColumn { Name = "treeListColumnTBMC", FieldName = "TBMC", Caption = "名称", Visible = true, VisibleIndex = 7 };
            this.treeListColumnTBJSS = new DevExpress.XtraTreeList.Columns.TreeListColumn { Name = "treeListColumnTBJSS", FieldName = "TBJSS", Caption = "计算基数", Visible = true, VisibleIndex = 8 };
            this.treeListColumnTBFL = new DevExpress.XtraTreeList.Columns.TreeListColumn { Name = "treeListColumnTBFL", FieldName = "TBFL", Caption = "费率", Visible = true, VisibleIndex = 9 };
            this.treeListColumnTBHJ = new DevExpress.XtraTreeList.Columns.TreeListColumn { Name = "treeListColumnTBHJ", FieldName = "TBHJ", Caption = "合价", Visible = true, VisibleIndex = 10 };
            this.treeListColumnResult = new DevExpress.XtraTreeList.Columns.TreeListColumn { Name = "treeListColumnResult", FieldName = "Result", Caption = "结果", Visible = true, VisibleIndex = 11 };
            this.treeListColumn20 = new DevExpress.XtraTreeList.Columns.TreeListColumn { Name = "treeListColumn20", Visible = false };
            this.treeListColumnKongbai = new DevExpress.XtraTreeList.Columns.TreeListColumn { Name = "treeListColumnKongbai", Visible = false };
            this.treeListColumnZBBL = new DevExpress.XtraTreeList.Columns.TreeListColumn { Name = "treeListColumnZBBL", Visible = false };
            this.treeListColumnZBDJ = new DevExpress.XtraTreeList.Columns.TreeListColumn { Name = "treeListColumnZBDJ", Visible = false };
            this.treeListColumnTBBL = new DevExpress.XtraTreeList.Columns.TreeListColumn { Name = "treeListColumnTBBL", Visible = false };
            this.treeListColumnTBDJ = new DevExpress.XtraTreeList.Columns.TreeListColumn { Name = "treeListColumnTBDJ", Visible = false };
            this.CheckEditForZYXM = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit { Tag = "确定后恢复" };
            this.CheckEditForChose = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit { Tag = "确定后恢复" };
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox2 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox3 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.riNone = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit { ReadOnly = true };
            this.treeListColumnChose.ColumnEdit = this.CheckEditForChose;
            this.tlCompare.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
                this.treeListColumnChose, this.treeListColumnZBBM, this.treeListColumnZBMC, this.treeListColumnZBJSS,
                this.treeListColumnZBFL, this.treeListColumnZBHJ, this.treeListColumnTBBH, this.treeListColumnTBMC,
                this.treeListColumnTBJSS, this.treeListColumnTBFL, this.treeListColumnTBHJ, this.treeListColumnResult,
                this.treeListColumn20, this.treeListColumnKongbai, this.treeListColumnZBBL, this.treeListColumnZBDJ,
                this.treeListColumnTBBL, this.treeListColumnTBDJ });
            this.tlCompare.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
                this.CheckEditForZYXM, this.CheckEditForChose, this.repositoryItemCheckEdit1, this.repositoryItemComboBox1,
                this.repositoryItemComboBox2, this.repositoryItemComboBox3, this.repositoryItemMemoEdit1,
                this.repositoryItemTextEdit1, this.repositoryItemTextEdit2, this.riNone });
            this.tlCompare.CustomDrawNodeCell += new CustomDrawNodeCellEventHandler(this.tlCompare_CustomDrawNodeCell);
            this.tlCompare.CustomNodeCellEdit += new GetCustomNodeCellEditEventHandler(this.tlCompare_CustomNodeCellEdit);
            this.tlCompare.NodeCellStyle += new GetCustomNodeCellStyleEventHandler(this.tlCompare_NodeCellStyle);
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
            this.miCollapseAll.Click += (sender, e) => Actions.AdjustTreeListAction.PerformOn<Actions.AdjustCollapseAllAction>(this.tlCompare, "总价措施费", this.workspace);
            this.miCollapseDXGC.Click += (sender, e) => Actions.AdjustTreeListAction.PerformOn<Actions.AdjustCollapseDxgcAction>(this.tlCompare, "总价措施费", this.workspace);
            this.miCollapseDWGC.Click += (sender, e) => Actions.AdjustTreeListAction.PerformOn<Actions.AdjustCollapseDwgcAction>(this.tlCompare, "总价措施费", this.workspace);
            this.miExpandAll.Click += (sender, e) => Actions.AdjustTreeListAction.PerformOn<Actions.AdjustExpandAllAction>(this.tlCompare, "总价措施费", this.workspace);
            this.miExpandDXGC.Click += (sender, e) => Actions.AdjustTreeListAction.PerformOn<Actions.AdjustExpandDxgcAction>(this.tlCompare, "总价措施费", this.workspace);
            this.miExpandDWGC.Click += (sender, e) => Actions.AdjustTreeListAction.PerformOn<Actions.AdjustExpandDwgcAction>(this.tlCompare, "总价措施费", this.workspace);
            this.miFocus.Click += new EventHandler(this.miFocus_Click);
            this.treeListBand1 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand2 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand3 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand4 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand5 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand6 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand7 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand8 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand10 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand11 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand12 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand13 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand14 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand19 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand25 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand28 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand36 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand37 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand38 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand39 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand40 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand41 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand42 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.Controls.Add(this.tlCompare);
            this.Name = "AdjustZJCSFUserControl";
            this.Size = new Size(1200, 500);
        }

        #endregion
    }
}
