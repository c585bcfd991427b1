using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.UIControl;
using RaldaZa.QD2013.Model.工具类.ClHz;

namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// 合并材料窗口的控件与它们所用的合并、搜索、建树
    /// </summary>
    public partial class 合并材料窗口
    {
        private cxTreeList tlItems;
        private ToolStrip toolStrip1;
        private ToolStripButton tsbExpand;
        private ToolStripButton tsbCollapse;
        private ToolStripButton tsbSelectAll;
        private ToolStripButton tsbUnselectAll;
        private Panel panelTop;
        private Panel panelBottom;
        private TextBox tbKeyword;
        private Button btnUp;
        private Button btnDown;
        private ComboBox cbSearchRange;
        private CheckEdit ckbCaseIgnore;
        private CheckEdit ckbAllMatched;
        private CheckEdit ckbIgnoreSpaces;
        private CheckEdit ckbCLMC;
        private CheckEdit ckbGG;
        private CheckEdit CheckEditForZYXM;
        private Button btnMerge;
        private Button btnCheckCl;
        private Button btnClose;

        /// <summary>
        /// 搜索的范围与匹配方式
        /// </summary>
        private class SearchParam
        {
            public int Range;
            public bool CaseIgnore;
            public bool AllMatched;
        }

        private void InitializeComponent()
        {
            this.tlItems = new cxTreeList();
            this.toolStrip1 = new ToolStrip();
            this.tsbExpand = new ToolStripButton("展开");
            this.tsbCollapse = new ToolStripButton("折叠");
            this.tsbSelectAll = new ToolStripButton("全选");
            this.tsbUnselectAll = new ToolStripButton("全不选");
            this.panelTop = new Panel();
            this.panelBottom = new Panel();
            this.tbKeyword = new TextBox();
            this.btnUp = new Button();
            this.btnDown = new Button();
            this.cbSearchRange = new ComboBox();
            this.ckbCaseIgnore = new CheckEdit();
            this.ckbAllMatched = new CheckEdit();
            this.ckbIgnoreSpaces = new CheckEdit();
            this.ckbCLMC = new CheckEdit();
            this.ckbGG = new CheckEdit();
            this.CheckEditForZYXM = new CheckEdit();
            this.btnMerge = new Button();
            this.btnCheckCl = new Button();
            this.btnClose = new Button();

            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.tsbExpand, this.tsbCollapse, this.tsbSelectAll, this.tsbUnselectAll });
            this.tsbExpand.Click += this.tsbExpand_Click;
            this.tsbCollapse.Click += this.tsbCollapse_Click;
            this.tsbSelectAll.Click += this.tsbSelectAll_Click;
            this.tsbUnselectAll.Click += this.tsbUnselectAll_Click;

            this.panelTop.Dock = DockStyle.Top;
            this.panelTop.Height = 56;
            this.tbKeyword.SetBounds(4, 4, 160, 21);
            this.tbKeyword.TextChanged += this.tbKeyword_TextChanged;
            this.btnUp.SetBounds(168, 3, 60, 23);
            this.btnUp.Text = "上一个";
            this.btnUp.Click += this.btnUp_Click;
            this.btnDown.SetBounds(232, 3, 60, 23);
            this.btnDown.Text = "下一个";
            this.btnDown.Click += this.btnDown_Click;
            this.cbSearchRange.SetBounds(296, 4, 80, 21);
            this.cbSearchRange.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbSearchRange.Items.AddRange(new object[] { "名称", "规格", "全部" });
            this.cbSearchRange.SelectedIndex = 2;
            this.cbSearchRange.SelectedIndexChanged += this.cbSearchRange_SelectedIndexChanged;
            this.ckbCaseIgnore.Text = "忽略大小写";
            this.ckbCaseIgnore.Checked = true;
            this.ckbCaseIgnore.SetBounds(380, 4, 90, 19);
            this.ckbCaseIgnore.CheckedChanged += this.ckbCaseIgnore_CheckedChanged;
            this.ckbAllMatched.Text = "全字匹配";
            this.ckbAllMatched.SetBounds(474, 4, 80, 19);
            this.ckbAllMatched.CheckedChanged += this.ckbAllMatched_CheckedChanged;
            this.ckbCLMC.Text = "名称相同";
            this.ckbCLMC.Checked = true;
            this.ckbCLMC.SetBounds(4, 30, 80, 19);
            this.ckbGG.Text = "规格相同";
            this.ckbGG.Checked = true;
            this.ckbGG.SetBounds(88, 30, 80, 19);
            this.ckbIgnoreSpaces.Text = "忽略空格";
            this.ckbIgnoreSpaces.SetBounds(172, 30, 80, 19);
            this.ckbIgnoreSpaces.CheckedChanged += this.ckbIgnoreSpaces_CheckedChanged;
            this.CheckEditForZYXM.Text = "按主要项目";
            this.CheckEditForZYXM.SetBounds(256, 30, 90, 19);
            this.CheckEditForZYXM.CheckedChanged += this.CheckEditForZYXM_CheckedChanged;
            this.panelTop.Controls.AddRange(new Control[] { this.tbKeyword, this.btnUp, this.btnDown, this.cbSearchRange, this.ckbCaseIgnore, this.ckbAllMatched, this.ckbCLMC, this.ckbGG, this.ckbIgnoreSpaces, this.CheckEditForZYXM });

            this.tlItems.Dock = DockStyle.Fill;
            this.tlItems.OptionsView.ShowCheckBoxes = true;
            foreach (var column in new[] { new[] { "CHECK_STATE", "" }, new[] { "bcl_index", "序号" }, new[] { "YSDM", "编码" }, new[] { "CLMC", "名称" }, new[] { "GG", "规格" }, new[] { "DW", "单位" }, new[] { "DJ", "单价" }, new[] { "SYTZ", "使用特征" }, new[] { "ORIN_1", "原名称" } })
            {
                TreeListColumn treeListColumn = this.tlItems.Columns.Add();
                treeListColumn.FieldName = column[0];
                treeListColumn.Caption = column[1];
                treeListColumn.Visible = true;
                treeListColumn.OptionsColumn.AllowEdit = column[0] == "SYTZ";
            }
            this.tlItems.NodeCellStyle += this.tlItems_NodeCellStyle;
            this.tlItems.AfterCheckNode += (sender, e) =>
            {
                MatMergeItem item = e.Node.Tag as MatMergeItem;
                if (item != null) this._StateChange(e.Node, e.Node.Checked);
            };

            this.panelBottom.Dock = DockStyle.Bottom;
            this.panelBottom.Height = 32;
            this.btnMerge.Text = "合并";
            this.btnMerge.SetBounds(4, 4, 75, 23);
            this.btnMerge.Click += this.btnMerge_Click;
            this.btnCheckCl.Text = "材料汇总";
            this.btnCheckCl.SetBounds(84, 4, 75, 23);
            this.btnCheckCl.Click += this.btnCheckCl_Click;
            this.btnClose.Text = "关闭";
            this.btnClose.SetBounds(164, 4, 75, 23);
            this.btnClose.Click += this.btnClose_Click;
            this.panelBottom.Controls.AddRange(new Control[] { this.btnMerge, this.btnCheckCl, this.btnClose });

            this.Controls.Add(this.tlItems);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.panelBottom);
            this.ClientSize = new System.Drawing.Size(760, 480);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "合并材料";
            this.Load += delegate { this.DataInit(); };
        }

        /// <summary>
        /// 组内选中的材料（不少于两项、且可合并时）合并为一项；之后按剩下的材料重新分组
        /// </summary>
        private void DoHzCl()
        {
            foreach (MatMergeGroup group in this.MatMergeGroups ?? new List<MatMergeGroup>())
            {
                ClHzItemList list = new ClHzItemList();
                foreach (MatMergeItem row in group.Items.Where(p => p.IsChecked))
                {
                    list.Add(row.Item);
                }
                if (list.Count > 1 && list.AllClhzMerge())
                {
                    list.MergeAll();
                }
            }
            this._matMergeGroups = null;
        }

        private string GroupText(string text)
        {
            text = text ?? string.Empty;
            return this.ckbIgnoreSpaces.Checked ? text.Replace(" ", string.Empty) : text;
        }

        /// <summary>
        /// 按组建树：组行在上，组内各材料为其子行。没有给组时，把汇总中仍显示的材料按名称、规格（按所选）与单位分组，只留多于一项的组
        /// </summary>
        private void DataInit()
        {
            if (this._matMergeGroups == null && this._clHzList != null)
            {
                var visible = this._clHzList.Where(p => p.Visible).ToList();
                this._matMergeGroups = visible
                    .GroupBy(p => (this.ckbCLMC.Checked ? this.GroupText(p.MC) : "") + "\u0001" + (this.ckbGG.Checked ? this.GroupText(p.GG) : "") + "\u0001" + p.DW)
                    .Where(g => g.Count() > 1)
                    .Select(g =>
                    {
                        var group = new MatMergeGroup();
                        group.Items.AddRange(g.Select(p => new BCRecord { Item = p, IsChecked = true, ORIN_1 = p.MC, IndexInAnalysis = visible.IndexOf(p) + 1 }));
                        return group;
                    }).ToList();
            }

            this.tlItems.BeginUpdate();
            this.tlItems.Nodes.Clear();
            foreach (MatMergeGroup group in this._matMergeGroups ?? new List<MatMergeGroup>())
            {
                if (group.Items.Count == 0) continue;
                for (int i = 0; i < group.Items.Count; i++)
                {
                    MatMergeItem row = group.Items[i];
                    if (!(row is BCRecord))
                    {
                        group.Items[i] = new BCRecord { Item = row.Item, IsChecked = row.IsChecked, ORIN_1 = row.Item.MC, IndexInAnalysis = row.IndexInAnalysis };
                    }
                    ((BCRecord)group.Items[i]).bcl = group.Items[i];
                }
                int checkedCount = group.Items.Count(p => p.IsChecked);
                BCRecord groupRecord = new BCRecord
                {
                    Item = group.Items[0].Item,
                    bcl = group.Items[0],
                    ORIN_1 = group.Items[0].Item.MC,
                    IsChecked = checkedCount == group.Items.Count,
                    CheckState = checkedCount == group.Items.Count ? 1 : (checkedCount == 0 ? -1 : 0)
                };
                TreeListNode groupNode = this.tlItems.AppendNode(null, null, groupRecord);
                groupNode.Checked = groupRecord.IsChecked;
                foreach (MatMergeItem row in group.Items)
                {
                    TreeListNode node = this.tlItems.AppendNode(null, groupNode, row);
                    node.Checked = row.IsChecked;
                }
            }
            this.tlItems.EndUpdate();
            this.tlItems.ExpandAll();
            this.btnMerge.Enabled = this._matMergeGroups != null && this._matMergeGroups.Count > 0;
        }

        private SearchParam GetSearchParam()
        {
            return new SearchParam
            {
                Range = this.cbSearchRange.SelectedIndex,
                CaseIgnore = this.ckbCaseIgnore.Checked,
                AllMatched = this.ckbAllMatched.Checked
            };
        }

        private bool Matches(string text, string keyword, SearchParam param)
        {
            if (text == null) return false;
            StringComparison comparison = param.CaseIgnore ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            return param.AllMatched ? string.Equals(text, keyword, comparison) : text.IndexOf(keyword, comparison) >= 0;
        }

        /// <summary>
        /// 从 curItem 所在行起，向上（direction 为 1）或向下（-1）找名称或规格（按范围）含 keyword 的下一行并选中它
        /// </summary>
        private void DoSearch(string keyword, MatMergeItem curItem, SearchParam param, int direction)
        {
            if (string.IsNullOrEmpty(keyword)) return;
            var nodes = new List<TreeListNode>();
            Action<TreeListNodes> collect = null;
            collect = list =>
            {
                foreach (TreeListNode node in list)
                {
                    nodes.Add(node);
                    collect(node.Nodes);
                }
            };
            collect(this.tlItems.Nodes);
            int start = curItem == null ? -1 : nodes.FindIndex(p => p.Tag == curItem);
            if (start < 0) start = direction == 1 ? nodes.Count : -1;
            for (int i = start - direction; i >= 0 && i < nodes.Count; i -= direction)
            {
                MatMergeItem item = nodes[i].Tag as MatMergeItem;
                if (item == null || item.Item == null) continue;
                bool found = (param.Range != 1 && this.Matches(item.Item.MC, keyword, param))
                    || (param.Range != 0 && this.Matches(item.Item.GG, keyword, param));
                if (found)
                {
                    this.tlItems.FocusedNode = nodes[i];
                    return;
                }
            }
        }
    }
}
