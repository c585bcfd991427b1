/*
 * Shows a set of HLItem material lines in an editable tree list and pushes edits back into the
 * bill. Nodes loaded by the caller carry an IEnumerable<HLItem> in their Tag. DoGetNodeValue turns
 * each item into one row and keeps the item in the row's Tag. DoSetNodeValue reads those Tags back
 * to exchange the item, update its resource item through the workspace document and recompute its
 * fees. The caller sets Workspace, loads nodes into tlMaterial, then calls Band to attach both
 * handlers, and the confirm button calls OnChange on every item in HlItems with a fresh argument
 * object placed on View.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.Framework;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.BillQuantity;
using RaldaZa.UIControl;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraEditors.Repository;

namespace RaldaZa.QD2013.基础单价
{
    /// <summary>
    /// This form lists HLItem rows and edits the main-material and equipment unit prices.
    /// </summary>
    public class UpdateDjOfZcAndSbForm : Form
    {
        // 需要修改的材料
        public IEnumerable<HLItem> HlItems
        {
            set
            {
                // No check is made here; the confirm button enumerates this value, so it must be
                // non-null before a click.
                _hlItems = value;
            }
            get
            {
                return _hlItems;
            }
        }
        // 表格
        public BillQuantityForm View
        {
            set
            {
                // Read by the confirm button, which assigns SelectedHlItems on it each pass, so it
                // must be set before a click.
                _view = value;
            }
            get
            {
                return _view;
            }
        }
        // 是否修改机械材料
        public bool UpdateAllCl
        {
            set
            {
                _bUpdateAllCl = value;
            }
            get { return _bUpdateAllCl; }
        }


        // 工作空间
        public IDocumentWorkspace Workspace
        {
            set
            {
                // DoSetNodeValue builds its resource logic from _ws.Document, so this must be set
                // before any row edit is committed.
                _ws = value;
            }
            get
            {
                return _ws;
            }
        }

        public UpdateDjOfZcAndSbForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Call once, after the caller has loaded nodes; until the handlers are attached below,
        /// rows are not filled from node Tags and edits are not written back.
        /// </summary>
        public void Band()
        {
            // Ends unbound loading before the options and handlers below are applied.
            tlMaterial.EndUnboundLoad();

            tlMaterial.OptionsBehavior.Editable = true;
            // Values are re-read through DoGetNodeValue on every display instead of being cached.
            tlMaterial.OptionsBehavior.CacheValues = false;
            tlMaterial.OptionsCustomization.AllowBandMoving = false;
            tlMaterial.OptionsCustomization.AllowColumnMoving = false;
            tlMaterial.OptionsCustomization.AllowColumnResizing = false;
            tlMaterial.OptionsCustomization.AllowFilter = false;
            tlMaterial.OptionsCustomization.AllowSort = false;
            tlMaterial.OptionsCustomization.AllowQuickHideColumns = false;
            tlMaterial.OptionsView.ShowColumns = true;
            tlMaterial.OptionsView.GroupFooterShowMode = DevExpress.XtraTreeList.GroupFooterShowMode.VisibleIfExpanded;
            tlMaterial.OptionsView.ShowIndicator = false;
            // 挂接显示数据方法
            tlMaterial.GetNodeValue = DoGetNodeValue;
            //  挂接设置显示
            tlMaterial.SetNodeValue = DoSetNodeValue;
        }

        #region

        private void DoSetNodeValue(object sender, SetNodeValueEventArgs e)
        {
            // An edit with no row table does nothing; otherwise each row is handled on its own, so
            // a skipped row does not stop the rest.
            if (e.Columns == null || e.Columns.Rows == null) return;
            for (int index = 0; index < e.Columns.Rows.Count; ++index)
            {
                System.Data.DataRow row = e.Columns.Rows[index];
                // Rows whose Tag is not a material line (HLItem), or whose item has no DocumentNode, are
                // skipped.
                HLItem element = row["Tag"] as HLItem;
                if (element != null)
                {
                    if (element.DocumentNode != null)
                    {
                        // The order matters: the item is exchanged first, then resource items
                        // including Zjs are updated, and only then are Sbf, DlfBf and Rjf
                        // recomputed from the updated values.
                        element.OnExchange();
                        // A new logic object is created for every row.
                        IResourceLogic rl = new ResourceControlLogicFactory(_ws.Document);
                        // The as-cast yields null when AssociateItem is not an IResourceItem, so
                        // the array then holds a single null entry.
                        rl.UpdateResItemsIncludeZjs(_ws, new[] { element.AssociateItem as IResourceItem });

                        element.CalculateSbf();
                        element.CalculateDlfBf();
                        element.CalculateRjf();
                    }
                }
            }
        }
        /// <summary>
        /// 异步获取节点值事件
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">获取节点值事件参数</param>
        private void DoGetNodeValue(object sender, GetNodeValueEventArgs e)
        {
            // As in the overview grid, rows are cleared before the checks, so an early return
            // shows nothing.
            e.Columns.Rows.Clear();
            if (e.TreeListNode.OriginalNode == null || e.TreeListNode.OriginalNode.Tag == null || !(e.TreeListNode.OriginalNode.Tag is IEnumerable<HLItem>))
            {
                return;
            }

            // Needs at least one column; with none, the node keeps the empty rows left by the
            // Clear above.
            if (e.Columns == null || e.Columns.Columns.Count < 1)
            {
                return;
            }

            IEnumerable<HLItem> gcls = e.TreeListNode.OriginalNode.Tag as IEnumerable<HLItem>;
            // One row per item, in enumeration order; an empty sequence leaves the node with no
            // rows, and items are neither skipped nor deduplicated.
            foreach (var g in gcls)
            {
                var newRow = e.Columns.Rows.NewRow();

                // The row's table must define every column name used below, or the indexer throws.
                newRow["Code"] = g.Bm;
                newRow["Name"] = g.MC;
                newRow["Unit"] = g.DW;
                newRow["GclUnit"] = g.GclUnit;
                newRow["Djf"] = g.DJ;
                newRow["SbF"] = g.SbDj;
                newRow["DlfBf"] = g.Bf;
                // RjfO holds BdjfUp, while the visible 金额 column (Rjf) shows Bdjf.
                newRow["RjfO"] = g.BdjfUp;
                newRow["Rjf"] = g.Bdjf;

                // Tag keeps the source item for the row.
                newRow["Tag"] = g;

                e.Columns.Rows.Add(newRow);
            }

        }

        #endregion
        bool _bUpdateAllCl;
        BillQuantityForm _view;
        IDocumentWorkspace _ws;

        IEnumerable<HLItem> _hlItems;
        /// <summary>
        /// 批量填充顺序显示
        /// </summary>
        /// <param name="treeListNode">父节点</param>
        /// <param name="elements">材料项</param>
        void BatchAddNodes(DevExpress.XtraTreeList.Nodes.TreeListNode treeListNode, IEnumerable<HLItem> elements)
        {
            // Only the children of treeListNode are removed; no new nodes are added here.
            treeListNode.Nodes.Clear();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Each item gets a fresh SelectedHlItemArgs through View before OnChange. Afterwards
            // the property is left null.
            View.SelectedHlItems = HlItems;
            foreach (var x in HlItems)
            {
                // A new SelectedHlItemArgs is placed on View for each item, and OnChange then
                // receives the value read back from View.
                View.SelectedHlItems = new SelectedHlItemArgs();
                x.OnChange(View.SelectedHlItems);
            }
            // Cleared after the loop so View does not keep the last item's arguments.
            View.SelectedHlItems = null;
        }

        /// <summary>
        /// 是否给出提示选择窗口
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void chkNoShowForm_CheckedChanged(object sender, EventArgs e)
        {
            // The box reads 不再提示, so it is inverted: checked means the tip form is not shown.
            QdSystemParameter.Intance.IsUpdateMaterialGiveTipForm = !chkNoShowForm.Checked;
        }

        /// <summary>
        /// Stays null unless a container is created for it; Dispose checks for that before
        /// disposing.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// This is public so the caller can load nodes before calling Band.
        /// </summary>
        public cxTreeList tlMaterial;
        private TreeListColumn treeListColumn1;
        private TreeListColumn treeListColumn2;
        private TreeListColumn treeListColumn3;
        private TreeListColumn treeListColumn5;
        private TreeListColumn treeListColumn8;
        private TreeListColumn treeListColumn10;
        private Button button1;
        private Label label1;
        private RepositoryItemComboBox cmbKind;
        private CheckBox chkNoShowForm;

        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on a disposing call when it exists; the base call
            // runs either way.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Controls are created first, then configured between BeginInit/EndInit and
        /// SuspendLayout/ResumeLayout, so the tree list and combo editor apply their settings
        /// together when initialization ends.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlMaterial = new cxTreeList();
            this.treeListColumn1 = new TreeListColumn();
            this.treeListColumn10 = new TreeListColumn();
            this.treeListColumn2 = new TreeListColumn();
            this.treeListColumn3 = new TreeListColumn();
            this.treeListColumn5 = new TreeListColumn();
            this.treeListColumn8 = new TreeListColumn();
            this.cmbKind = new RepositoryItemComboBox();
            this.button1 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.chkNoShowForm = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.tlMaterial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbKind)).BeginInit();
            this.SuspendLayout();
            // 
            // tlMaterial
            // 
            this.tlMaterial.Columns.AddRange(new TreeListColumn[] {
            this.treeListColumn1,
            this.treeListColumn10,
            this.treeListColumn2,
            this.treeListColumn3,
            this.treeListColumn5,
            this.treeListColumn8});
            // The rows' quantity unit, fee and previous amount columns stay hidden; the rows filled for a node carry them.
            foreach (string fieldName in new[] { "GclUnit", "DlfBf", "RjfO" })
                this.tlMaterial.Columns.Add().FieldName = fieldName;
            this.tlMaterial.Location = new System.Drawing.Point(12, 32);
            this.tlMaterial.Name = "tlMaterial";
            this.tlMaterial.RepositoryItems.AddRange(new RepositoryItem[] {
            this.cmbKind});
            this.tlMaterial.Size = new System.Drawing.Size(660, 360);
            this.tlMaterial.TabIndex = 0;
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.Caption = "编码";
            this.treeListColumn1.FieldName = "Code";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 0;
            // 
            // treeListColumn10
            // 
            this.treeListColumn10.Caption = "名称";
            this.treeListColumn10.FieldName = "Name";
            this.treeListColumn10.Name = "treeListColumn10";
            this.treeListColumn10.Visible = true;
            this.treeListColumn10.VisibleIndex = 1;
            // 
            // treeListColumn2
            // 
            this.treeListColumn2.Caption = "单位";
            this.treeListColumn2.FieldName = "Unit";
            this.treeListColumn2.Name = "treeListColumn2";
            this.treeListColumn2.Visible = true;
            this.treeListColumn2.VisibleIndex = 2;
            // 
            // treeListColumn3
            // 
            this.treeListColumn3.Caption = "单价";
            this.treeListColumn3.FieldName = "Djf";
            this.treeListColumn3.Name = "treeListColumn3";
            this.treeListColumn3.Visible = true;
            this.treeListColumn3.VisibleIndex = 3;
            // 
            // treeListColumn5
            // 
            this.treeListColumn5.Caption = "设备费";
            this.treeListColumn5.FieldName = "SbF";
            this.treeListColumn5.Name = "treeListColumn5";
            this.treeListColumn5.Visible = true;
            this.treeListColumn5.VisibleIndex = 4;
            // 
            // treeListColumn8
            // 
            this.treeListColumn8.Caption = "金额";
            this.treeListColumn8.FieldName = "Rjf";
            this.treeListColumn8.Name = "treeListColumn8";
            this.treeListColumn8.Visible = true;
            this.treeListColumn8.VisibleIndex = 5;
            // 
            // cmbKind
            // 
            this.cmbKind.AutoHeight = false;
            this.cmbKind.Name = "cmbKind";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(597, 405);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "确定";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(101, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "需要修改的材料：";
            // 
            // chkNoShowForm
            // 
            this.chkNoShowForm.AutoSize = true;
            this.chkNoShowForm.Location = new System.Drawing.Point(12, 409);
            this.chkNoShowForm.Name = "chkNoShowForm";
            this.chkNoShowForm.Size = new System.Drawing.Size(72, 16);
            this.chkNoShowForm.TabIndex = 3;
            this.chkNoShowForm.Text = "不再提示";
            this.chkNoShowForm.UseVisualStyleBackColor = true;
            this.chkNoShowForm.CheckedChanged += new System.EventHandler(this.chkNoShowForm_CheckedChanged);
            // 
            // UpdateDjOfZcAndSbForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 440);
            this.Controls.Add(this.chkNoShowForm);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.tlMaterial);
            this.Name = "UpdateDjOfZcAndSbForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "修改主材设备单价";
            ((System.ComponentModel.ISupportInitialize)(this.tlMaterial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbKind)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
