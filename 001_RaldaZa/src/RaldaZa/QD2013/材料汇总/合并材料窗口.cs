/*
 * A WinForms dialog that shows records in a DevExpress tree list and reads and writes their cell
 * values through the workspace cast to IBaseDataContainer. Both constructors hook the tree's
 * GetNodeValue and SetNodeValue events before the design-mode check. Merging runs DoHzCl, reloads
 * with DataInit while a temporary ParentListControl is set, and then calls AfterMergeAction. The
 * check button opens 材料汇总窗口 with ClHzList, takes back its MatMergeGroups and reloads. Toolbar
 * buttons expand, collapse, check or uncheck whole subtrees, and the up and down buttons pass the
 * keyword and search options to DoSearch with a direction of 1 or -1.
 */
using System;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RaldaZa.UIControl;
using RaldaZa.QD2013.Model.工具类.ClHz;
using DevExpress.XtraTreeList.Columns;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.材料汇总
{
    public partial class 合并材料窗口 : Form
    {
        /// <summary>
        /// The cell callbacks cast this with as and call it directly, so it must implement
        /// IBaseDataContainer for cells to display or save.
        /// </summary>
        private readonly IDocumentWorkspace _workspace;
        /// <summary>
        /// While true, ckbIgnoreSpaces_CheckedChanged returns early, so setting the box from code
        /// does not trigger a reload.
        /// </summary>
        private bool _initializingIgnoreSpaces;
        /// <summary>
        /// btnMerge_Click invokes this without a null check once ClHzList is non-empty, so it must
        /// be set before merging.
        /// </summary>
        private Action _afterMergeAction;
        /// <summary>
        /// When this is null or empty, the merge and check buttons do nothing. Count() enumerates
        /// the whole sequence on each check.
        /// </summary>
        private IEnumerable<ClHzItem> _clHzList;
        private List<MatMergeGroup> _matMergeGroups;

        public Action AfterMergeAction
        {
            get { return this._afterMergeAction; }
            set { this._afterMergeAction = value; }
        }

        public IEnumerable<ClHzItem> ClHzList
        {
            get { return this._clHzList; }
            set { this._clHzList = value; }
        }

        public List<MatMergeGroup> MatMergeGroups
        {
            get { return this._matMergeGroups; }
            set { this._matMergeGroups = value; }
        }

        public 合并材料窗口()
        {
            this.InitializeComponent();

            // The parameterless constructor creates its own 主窗口Workspace, where the other
            // constructor takes one from the caller.
            _workspace = new 主窗口Workspace();

            this.tlItems.GetNodeValue += this.OnGetNodeValue;
            this.tlItems.SetNodeValue += this.OnSetNodeValue;

            // Under the designer, only the tree events are wired and the runtime button logic is
            // skipped.
            if (DesignModeHelper.IsInDesignMode)
            {
                return;
            }

            // Keeps btnCheckCl enabled exactly when btnMerge is enabled.
            this.btnMerge.EnabledChanged += delegate
            {
                this.btnCheckCl.Enabled = this.btnMerge.Enabled;
            };
        }

        public 合并材料窗口(IDocumentWorkspace workspace)
        {
            this.InitializeComponent();

            this._workspace = workspace;
            this.tlItems.GetNodeValue += this.OnGetNodeValue;
            this.tlItems.SetNodeValue += this.OnSetNodeValue;

            if (DesignModeHelper.IsInDesignMode)
            {
                return;
            }
            // With a caller-supplied workspace, merging is hidden and only the check path remains.
            this.btnMerge.Visible = false;
        }

        private void OnGetNodeValue(object sender, GetNodeValueEventArgs e)
        {
            IBaseDataContainer baseData = this._workspace as IBaseDataContainer;
            string columnName = e.ColumnName;
            // The container's raw string is fetched first; the switch below converts it for
            // display in specific columns only.
            string value = baseData.GetValue(columnName, e.RowData);
            BCRecord record = e.RowData as BCRecord;
            switch (columnName)
            {
                case "DW":
                    e.Value = (new TrueForDisplayText()).最终取定(value, record);
                    break;

                case "DJ":
                    e.Value = (new TrueForDisplayNumber()).最终取定(value, record);
                    break;

                case "SYTZ":
                    e.Value = (new YyttzData()).最终取定(value, record);
                    break;

                case "CLMC":
                case "YSDM":
                case "GG":
                    // For IsJgcl records these three columns are not assigned here, so the tree
                    // keeps whatever value it already had.
                    if (!record.IsJgcl)
                    {
                        e.Value = (new RealClmcData()).最终取定(value, record);
                    }
                    break;
            }
            // These two columns come straight from the record and ignore the container's value.
            if (columnName == "ORIN_1")
            {
                e.Value = record.ORIN_1;
            }
            if (columnName == "bcl_index")
            {
                e.Value = record.bcl.IndexInAnalysis.ToString();
            }
        }

        private void OnSetNodeValue(object sender, SetNodeValueEventArgs e)
        {
            IBaseDataContainer baseData = this._workspace as IBaseDataContainer;
            // Only SYTZ edits are written back, after conversion by YyttzData.最终修改; edits in other
            // columns are not stored by this handler.
            if (e.ColumnName == "SYTZ")
            {
                BCRecord record = e.RowData as BCRecord;
                baseData.SetValue(e.ColumnName, new YyttzData().最终修改(e.Value, record), e.RowData);
            }
        }

        private void tlItems_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            // Only parent nodes in the CHECK_STATE column get an icon. CheckState 1 maps to image
            // 2, 0 to image 1 and -1 to image 0. A non-BCRecord tag shows image 0, and any other
            // state leaves the image unchanged.
            if (e.Node.HasChildren && (e.Column.FieldName == "CHECK_STATE"))
            {
                BCRecord rowData = e.Node.Tag as BCRecord;
                if (rowData != null)
                {
                    switch (rowData.CheckState)
                    {
                        case 1:
                            e.Appearance.ImageIndex = 2;
                            break;

                        case 0:
                            e.Appearance.ImageIndex = 1;
                            break;

                        case -1:
                            e.Appearance.ImageIndex = 0;
                            break;
                    }
                }
                else
                {
                    e.Appearance.ImageIndex = 0;
                }
            }
        }

        private void btnMerge_Click(object sender, EventArgs e)
        {
            if (_clHzList == null || _clHzList.Count() == 0)
            {
                return;
            }
            this.DoHzCl();
            // The temporary cxTreeList is attached only while DataInit runs and is cleared right
            // after.
            this.tlItems.ParentListControl = new cxTreeList();
            this.DataInit();
            this.tlItems.ParentListControl = null;
            // Called after the reload, so the caller sees the tree already rebuilt.
            this._afterMergeAction();
        }

        private void btnCheckCl_Click(object sender, EventArgs e)
        {
            // Runs only for a ProjectWorkspace with a non-empty list. The frame is taken from the
            // parent entry whose InnerIDocument is this workspace.
            if (this._workspace is ProjectWorkspace && ((_clHzList != null) && (_clHzList.Count() != 0)))
            {
                var w = new 材料汇总窗口((this._workspace as ProjectWorkspace).Parent.Find(t => t.InnerIDocument == this._workspace).I3D主框架)
                {
                    ClHzList = this.ClHzList
                };
                w.ShowDialog();
                // After the modal dialog closes, its groups replace the current ones and the tree
                // is rebuilt from them.
                this.MatMergeGroups = w.MatMergeGroups;
                this.DataInit();
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void tsbExpand_Click(object sender, EventArgs e)
        {
            this.tlItems.ExpandAll();
        }

        private void tsbCollapse_Click(object sender, EventArgs e)
        {
            this.tlItems.CollapseAll();
        }

        private void tsbSelectAll_Click(object sender, EventArgs e)
        {
            foreach (TreeListNode node in this.tlItems.Nodes)
            {
                _StateChange(node, true);
            }
        }

        /// <summary>
        /// Sets both the item's IsChecked and the node's checkbox, then recurses depth-first so the
        /// whole subtree matches. Each node's Tag must be a MatMergeItem.
        /// </summary>
        private void _StateChange(TreeListNode node, bool isChecked)
        {
            (node.Tag as MatMergeItem).IsChecked = isChecked;
            node.Checked = isChecked;
            foreach (TreeListNode node2 in node.Nodes)
            {
                _StateChange(node2, isChecked);
            }
        }

        private void tsbUnselectAll_Click(object sender, EventArgs e)
        {
            foreach (TreeListNode node in this.tlItems.Nodes)
            {
                _StateChange(node, false);
            }
        }

        /// <summary>
        /// Typing does not search; a search runs only from the up and down buttons.
        /// </summary>
        private void tbKeyword_TextChanged(object sender, EventArgs e)
        {
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            MatMergeItem curItem = null;
            if (this.tlItems.FocusedNode != null)
            {
                curItem = this.tlItems.FocusedNode.Tag as MatMergeItem;
            }

            // The search starts from the focused node's item, or from null when nothing is
            // focused. Up passes 1 and down passes -1.
            this.DoSearch(this.tbKeyword.Text.Trim(), curItem, GetSearchParam(), 1);
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            MatMergeItem curItem = null;
            if (this.tlItems.FocusedNode != null)
            {
                curItem = this.tlItems.FocusedNode.Tag as MatMergeItem;
            }

            this.DoSearch(this.tbKeyword.Text.Trim(), curItem, GetSearchParam(), -1);
        }

        private void CheckEditForZYXM_CheckedChanged(object sender, EventArgs e)
        {
            CheckEdit checkEdit = sender as CheckEdit;
            if (checkEdit == null)
            {
                return;
            }
            // The ckbCLMC and ckbGG boxes are disabled while the sender is checked and re-enabled
            // when it is cleared.
            this.ckbCLMC.Enabled = !checkEdit.Checked;
            this.ckbGG.Enabled = !checkEdit.Checked;
        }
         
        private void cbSearchRange_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void ckbCaseIgnore_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void ckbAllMatched_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void ckbIgnoreSpaces_CheckedChanged(object sender, EventArgs e)
        {
            if (_initializingIgnoreSpaces)
            {
                return;
            }

            // Outside initialization, each toggle reloads the whole tree.
            this.DataInit();
        }
    }
}
