/*
 * Shows a JSON array of match results as a read-only tree in a dialog. The constructor calls
 * LoadDataFromJArray, which reads the version and sets column widths, then builds the rows through
 * ResultBandGrid. BuildTreeNodes turns each JSON object into a CompareNode keyed by Id, including
 * nested children and the bcxi entries collected by GetPendingNodes, and stores that dictionary in
 * _compareNodes. Roots are appended first, and AppendChildren then hangs each node under the node
 * whose Id equals its Pid. Rows hold no cell data of their own: DoGetNodeValue reads every value
 * from the row's Tag, and CustomDrawNodeCell colours each cell by the node's DataSource.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using RaldaZa.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Data;
using RaldaZa.Framework.Core;
using RaldaZa.Framework;

namespace RaldaZa.QD2013.QdViewShare.智慧审核
{
    public partial class SmartAuditMatchDetails : Form
    {
        private readonly IDocumentWorkspace _workspace;

        /// <summary>
        /// Each read calls OpenDocument again.
        /// </summary>
        private Model.Document _doc => _workspace.Document;

        private JArray _matchData;
        private string versionId = "";

        private List<Gcregion> _qjzCompareList;

        /// <summary>
        /// 全部节点(按 Id)，由 BuildTreeNodes 收集
        /// </summary>
        private Dictionary<string, CompareNode> _compareNodes = new Dictionary<string, CompareNode>();

        public SmartAuditMatchDetails(IDocumentWorkspace workspace, JArray data)
        {


            // Creates tlAuditItem and the columns that QjzXmCompareTreeListBand resizes, so it has
            // to run before the data is loaded.
            InitializeComponent();

            // Stored without a null check.
            _workspace = workspace;
            // This has to be assigned before LoadDataFromJArray, because the methods it calls read
            // _matchData rather than their argument.
            _matchData = data;
            // Loads during construction. A failure is shown in a message box, and construction
            // still completes.
            LoadDataFromJArray(data);
        }

        private void LoadDataFromJArray(JArray data)
        {
            try
            {
                // 加载数据到列表
                QjzXmCompareTreeListBand(_matchData);
                // ResultBandGrid catches and reports its own errors, so only a failure in
                // QjzXmCompareTreeListBand or in ExpandAll reaches the catch below.
                ResultBandGrid(tlAuditItem, _matchData);
                // Expanded after loading so every level is visible at once.
                tlAuditItem.ExpandAll();

            }
            catch (Exception ex)
            {
                MessageBox.Show($"先选择内容: {ex.Message}", "错误",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ResultBandGrid(cxTreeList treeList, JArray data)
        {
            try
            {
                // 后台加载数据
                treeList.BeginUpdate();

                // 清空现有节点
                treeList.Nodes.Clear();

                // 递归构建树形结构
                var rootNodes = BuildTreeNodes(data);

                // 先设置 Tag，再加载子节点
                foreach (var node in rootNodes)
                {
                    // Only root CompareNodes become top-level rows.
                    var treeNode = treeList.AppendNode(null);
                    // The Tag is the only source of this row's cells, since DoGetNodeValue and the
                    // draw handlers all read it.
                    treeNode.Tag = node;
                    // Children are looked up among all nodes BuildTreeNodes collected.
                    AppendChildren(treeList, treeNode, node.Id, _compareNodes);
                }

                // 结束更新
                treeList.EndUpdate();
            }
            catch (Exception ex)
            {
                MessageBox.Show($"加载树节点错误: {ex.Message}", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Each call scans every entry in the dictionary. With 200 nodes, that is about 200 calls
        /// of 200 comparisons each.
        /// </summary>
        private void AppendChildren(cxTreeList treeList, TreeListNode parentNode, string parentId, Dictionary<string, CompareNode> dict)
        {
            // Children are matched on Pid and appended in XuHao order. A Pid chain that loops back
            // on itself would recurse without end.
            var childNodes = dict.Where(n => n.Value.Pid == parentId).Select(n => n.Value).OrderBy(n => n.XuHao).ToList();
            if (childNodes == null || childNodes.Count <= 0)
            {
                return;
            }

            foreach (var node in childNodes)
            {
                var childNode = treeList.AppendNode(null, parentNode);
                childNode.Tag = node;

                // 递归加载子节点
                AppendChildren(treeList, childNode, node.Id, dict);
            }
        }

        /// <summary>
        /// Each cell's value comes from the row's Tag: the column's FieldName is passed to that
        /// object's GetValue. The rows built here carry CompareNode tags, and the Gcregion branch
        /// serves rows tagged with that model instead.
        /// </summary>
        private void DoGetNodeValue(object sender, RaldaZa.UIControl.GetNodeValueEventArgs e)
        {
            // A Tag of any other type leaves e.Value unset.
            if (e.Node.Tag is Gcregion)
            {
                var itemData = e.Node.Tag as Gcregion;
                if (null != itemData)
                {
                    e.Value = itemData.GetValue(e.Column.FieldName);
                }
            }
            else if (e.Node.Tag is CompareNode)
            {
                var itemData = e.Node.Tag as CompareNode;
                if (null != itemData)
                {
                    e.Value = itemData.GetValue(e.Column.FieldName);
                    return;
                }
            }
        }

        /// <summary>
        /// Returns the roots sorted by XuHao. As a side effect, it replaces _compareNodes with the
        /// full dictionary, which AppendChildren searches afterwards.
        /// </summary>
        private List<CompareNode> BuildTreeNodes(JArray data)
        {
            // 创建字典用于快速查找父节点
            var dictCompareNodes = new Dictionary<string, CompareNode>();

            // 初始化所有节点到字典中
            foreach (JObject node in data)
            {
                // A later object with the same Id replaces the earlier one in the dictionary.
                string nodeId = GetNodeId(node);
                dictCompareNodes[nodeId] = new CompareNode(node);

                // The block runs only when the key is present and its value is exactly "1". A
                // missing useLevel skips it.
                if (node.GetValue("useLevel") != null && node.Value<string>("useLevel") == "1")
                {
                    dictCompareNodes[nodeId].qyjzpbjg = dictCompareNodes[nodeId].qyjzpbjg + node.Value<string>("jzd");
                    dictCompareNodes[nodeId].qyjzpbjg = dictCompareNodes[nodeId].jpwz + node.Value<string>("jpwz");
                    dictCompareNodes[nodeId].jzd = dictCompareNodes[nodeId].qyjzpbjg + node.Value<string>("jzd");
                    dictCompareNodes[nodeId].jpwz = dictCompareNodes[nodeId].jpwz + node.Value<string>("jpwz");
                }
            }

            // 递归处理嵌套的children数据
            PublicClass.ProcessCompareNodeChildren(data, dictCompareNodes);

            // 添加稍后补充节点
            var bcxinodes = GetPendingNodes(data);
            foreach (var node in bcxinodes)
            {
                // Pending nodes are created with "1" and replace any existing node that has the
                // same Id.
                dictCompareNodes[node.Id] = new CompareNode(node, "1");
            }

            // 构建树形结构
            _compareNodes = dictCompareNodes;
            var rootNodes = new List<CompareNode>();

            // 设置父子关系
            foreach (var node in dictCompareNodes.Values)
            {
                // Nodes with Pid "0" are roots. A node whose parent Id is not in the dictionary is
                // also shown as a root rather than dropped. The parent lookup scans every node for
                // each node.
                if (node.Pid == "0")
                {
                    rootNodes.Add(node);
                }
                else
                {
                    var parentNode = dictCompareNodes.Values.Where(n => n.Id == node.Pid).FirstOrDefault();
                    if (parentNode != null)
                    {
                        // SetChildParentRel below links this node's own children as well, so a
                        // child can have the same parent assigned twice.
                        node.parent = parentNode;
                    }
                    else
                    {
                        rootNodes.Add(node);
                    }

                    // Only non-root nodes reach this call. Children of a Pid "0" root get their
                    // parent from the lookup above when they are visited themselves.
                    SetChildParentRel(node, dictCompareNodes);
                }
            }

            // 按XuHao排序，返回根节点列表
            return rootNodes.OrderBy(n => n.XuHao).ToList();
        }

        // 行指示器文字居中、前景色为白色
        private void tlAuditItem_CustomDrawNodeIndicator(object sender, DevExpress.XtraTreeList.CustomDrawNodeIndicatorEventArgs e)
        {
            if (e.Node.Tag is CompareNode)
            {
                // Only rows tagged with a CompareNode get centred white indicator text.
                e.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                e.Appearance.ForeColor = Color.White;
                // Paints the indicator here with the alignment and colour just set.
                e.Painter.DrawObject(e.ObjectArgs);
            }
        }

        // 递归设置子节点的引用
        private void SetNodeTags(TreeListNode parentNode, List<CompareNode> allNodes)
        {
            // The walk needs a parent that has a Tag, and it ends at once without one.
            if (parentNode == null || parentNode.Nodes == null || parentNode.Tag == null)
                return;

            var selectNodeInfo = parentNode.Tag as CompareNode;
            // Under a node whose Tag is not a CompareNode, nothing further down is visited.
            if (selectNodeInfo == null)
                return;

            foreach (TreeListNode childNode in parentNode.Nodes)
            {
                if (childNode.Tag is CompareNode)
                {
                    var childNodeInfo = childNode.Tag as CompareNode;
                    // A child whose Id equals its parent's Id is given the parent's object as its
                    // Tag.
                    if (childNodeInfo.Id == selectNodeInfo.Id)
                    {
                        childNode.Tag = selectNodeInfo;
                    }
                }

                // 递归处理子节点
                if (childNode.Nodes != null && childNode.Nodes.Count > 0)
                {
                    // Recursion runs whether or not this child's Tag was replaced, so the whole
                    // subtree below a CompareNode row is visited.
                    SetNodeTags(childNode, allNodes);
                }
            }
        }

        // 根据数据来源设置单元格背景色
        private void tlAuditItem_CustomDrawNodeCell(object sender, DevExpress.XtraTreeList.CustomDrawNodeCellEventArgs e)
        {
            // The ___Yc column keeps its default drawing.
            if (e.Column.FieldName == "___Yc") return;

            if (e.Node.Tag is CompareNode)
            {
                // 对于CompareNode，根据来源标记设置背景色

                var itemData = e.Node.Tag as CompareNode;
                // A missing DataSource is treated as "1". "1" draws green, and any other value
                // draws orange.
                string dataSource = string.IsNullOrEmpty(itemData.DataSource) ? "1" : itemData.DataSource;

                // 设置背景色
                if (dataSource == "1" || string.IsNullOrEmpty(itemData.DataSource))
                {
                    // 第一行数据（绿色）
                    e.Appearance.BackColor = Color.FromArgb(200, 230, 201);
                    // BackColor2 matches BackColor, so a gradient fill draws as a solid colour.
                    e.Appearance.BackColor2 = Color.FromArgb(200, 230, 201);
                }
                else
                {
                    // 第二行数据（橙色）
                    e.Appearance.BackColor = Color.FromArgb(255, 224, 130);
                    e.Appearance.BackColor2 = Color.FromArgb(255, 224, 130);
                }
            }
        }

        private void tlAuditItem_CustomColumnDisplayText(object sender, DevExpress.XtraTreeList.CustomColumnDisplayTextEventArgs e)
        {
        }

        /// <summary>
        /// Only the designer container is released here. _matchData and _compareNodes keep their
        /// references.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Created in InitializeComponent and released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        public RaldaZa.UIControl.cxTreeListPlus tlAuditItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox2;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox3;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private Panel panel1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn10;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn14;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn15;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn16;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn17;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn18;
        /// <summary>
        /// Each band holds one column: treeListBand8 holds column 10, bandParameter column 14,
        /// bands 9, 10 and 11 hold columns 15, 16 and 17, and treeListBand12 holds column 18.
        /// </summary>
        private DevExpress.XtraTreeList.Columns.TreeListBand bandParameter;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand11;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand8;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand9;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand10;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand12;
        /// <summary>
        /// 匹配结果中一个节点的 Id
        /// </summary>
        private string GetNodeId(JObject node)
        {
            // Returns null when the object has no id. A null key then makes the dictionary
            // assignment in BuildTreeNodes throw, and the error is reported by ResultBandGrid.
            return node.Value<string>("id");
        }

        /// <summary>
        /// 稍后补充的节点：各节点 bcxi 数组中的节点(任意层级)，没有 pid 时挂在所在节点之下
        /// </summary>
        private List<CompareNode> GetPendingNodes(JArray data)
        {
            // Searches the given level and every nested children array. The bcxi items themselves
            // are not searched for further bcxi or children.
            var pendingNodes = new List<CompareNode>();
            foreach (JObject node in data.OfType<JObject>())
            {
                var bcxi = node["bcxi"] as JArray;
                if (bcxi != null)
                {
                    foreach (JObject item in bcxi.OfType<JObject>())
                    {
                        var pendingNode = new CompareNode(item);
                        // An explicit pid, even "0", is kept. Only a missing or null pid is
                        // replaced by the holding node's id, so a bcxi item without pid inside
                        // node "12" gets Pid "12".
                        if (item.Value<string>("pid") == null)
                        {
                            pendingNode.Pid = GetNodeId(node);
                        }
                        pendingNodes.Add(pendingNode);
                    }
                }

                var children = node["children"] as JArray;
                if (children != null)
                {
                    // Pending nodes from deeper levels are added after those of their ancestor.
                    // For equal Ids, the deeper one therefore wins when BuildTreeNodes fills the
                    // dictionary.
                    pendingNodes.AddRange(GetPendingNodes(children));
                }
            }
            return pendingNodes;
        }

        /// <summary>
        /// 字典中 Pid 为该节点 Id 的节点，其 parent 指向该节点
        /// </summary>
        private void SetChildParentRel(CompareNode node, Dictionary<string, CompareNode> dictCompareNodes)
        {
            // Scans all nodes on each call and sets parent on every one whose Pid matches this
            // node's Id.
            foreach (var child in dictCompareNodes.Values.Where(n => n.Pid == node.Id))
            {
                child.parent = node;
            }
        }

        /// <summary>
        /// 取匹配结果的版本号，并按所载数据设置列宽
        /// </summary>
        private void QjzXmCompareTreeListBand(JArray data)
        {
            // versionId is read from the first JSON object only. An empty array or a missing value
            // leaves it as "".
            var first = data.OfType<JObject>().FirstOrDefault();
            versionId = first == null ? "" : (first.Value<string>("versionId") ?? "");
            // AutoWidth is switched off so the fixed widths below are kept rather than stretched
            // to the control.
            tlAuditItem.OptionsView.AutoWidth = false;
            treeListColumn10.Width = 240;
            treeListColumn14.Width = 160;
            treeListColumn15.Width = 120;
            treeListColumn16.Width = 120;
            treeListColumn17.Width = 120;
            treeListColumn18.Width = 160;
        }

        /// <summary>
        /// Builds six bands with one column each, with VisibleIndex 0 to 5 in the order the columns
        /// are added. It also wires GetNodeValue and the three display handlers, which are the only
        /// sources of cell text and colour.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tlAuditItem = new RaldaZa.UIControl.cxTreeListPlus();
            this.treeListBand8 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.bandParameter = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand9 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand10 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand11 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand12 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListColumn10 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn14 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn15 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn16 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn17 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn18 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemComboBox2 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.repositoryItemComboBox3 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            //
            // treeListColumn10 .. treeListColumn18: one column in each band
            //
            this.treeListColumn10.Caption = "工程名称";
            this.treeListColumn10.FieldName = "ProjectName";
            this.treeListColumn10.Name = "treeListColumn10";
            this.treeListColumn10.Visible = true;
            this.treeListColumn10.VisibleIndex = 0;
            this.treeListColumn14.Caption = "参数名称";
            this.treeListColumn14.FieldName = "Parameter";
            this.treeListColumn14.Name = "treeListColumn14";
            this.treeListColumn14.Visible = true;
            this.treeListColumn14.VisibleIndex = 1;
            this.treeListColumn15.Caption = "当前参数值";
            this.treeListColumn15.FieldName = "CurrentParameterValue";
            this.treeListColumn15.Name = "treeListColumn15";
            this.treeListColumn15.Visible = true;
            this.treeListColumn15.VisibleIndex = 2;
            this.treeListColumn16.Caption = "匹配参数值";
            this.treeListColumn16.FieldName = "MatchParameterValue";
            this.treeListColumn16.Name = "treeListColumn16";
            this.treeListColumn16.Visible = true;
            this.treeListColumn16.VisibleIndex = 3;
            this.treeListColumn17.Caption = "匹配结果";
            this.treeListColumn17.FieldName = "qyjzpbjg";
            this.treeListColumn17.Name = "treeListColumn17";
            this.treeListColumn17.Visible = true;
            this.treeListColumn17.VisibleIndex = 4;
            this.treeListColumn18.Caption = "备注";
            this.treeListColumn18.FieldName = "Remark";
            this.treeListColumn18.Name = "treeListColumn18";
            this.treeListColumn18.Visible = true;
            this.treeListColumn18.VisibleIndex = 5;
            //
            // bands
            //
            this.treeListBand8.Caption = "工程名称";
            this.treeListBand8.Columns.Add(this.treeListColumn10);
            this.treeListBand8.Name = "treeListBand8";
            this.bandParameter.Caption = "参数";
            this.bandParameter.Columns.Add(this.treeListColumn14);
            this.bandParameter.Name = "bandParameter";
            this.treeListBand9.Caption = "当前工程";
            this.treeListBand9.Columns.Add(this.treeListColumn15);
            this.treeListBand9.Name = "treeListBand9";
            this.treeListBand10.Caption = "匹配工程";
            this.treeListBand10.Columns.Add(this.treeListColumn16);
            this.treeListBand10.Name = "treeListBand10";
            this.treeListBand11.Caption = "匹配结果";
            this.treeListBand11.Columns.Add(this.treeListColumn17);
            this.treeListBand11.Name = "treeListBand11";
            this.treeListBand12.Caption = "备注";
            this.treeListBand12.Columns.Add(this.treeListColumn18);
            this.treeListBand12.Name = "treeListBand12";
            //
            // tlAuditItem
            //
            this.tlAuditItem.Bands.AddRange(new DevExpress.XtraTreeList.Columns.TreeListBand[] {
            this.treeListBand8,
            this.bandParameter,
            this.treeListBand9,
            this.treeListBand10,
            this.treeListBand11,
            this.treeListBand12});
            this.tlAuditItem.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn10,
            this.treeListColumn14,
            this.treeListColumn15,
            this.treeListColumn16,
            this.treeListColumn17,
            this.treeListColumn18});
            this.tlAuditItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlAuditItem.Name = "tlAuditItem";
            this.tlAuditItem.OptionsBehavior.Editable = false;
            this.tlAuditItem.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1,
            this.repositoryItemCheckEdit1,
            this.repositoryItemComboBox2,
            this.repositoryItemMemoEdit1,
            this.repositoryItemComboBox3,
            this.repositoryItemTextEdit2,
            this.repositoryItemComboBox1});
            this.tlAuditItem.TabIndex = 0;
            this.tlAuditItem.GetNodeValue += new RaldaZa.UIControl.GetNodeValueEventHandler(this.DoGetNodeValue);
            this.tlAuditItem.CustomDrawNodeIndicator += new DevExpress.XtraTreeList.CustomDrawNodeIndicatorEventHandler(this.tlAuditItem_CustomDrawNodeIndicator);
            this.tlAuditItem.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.tlAuditItem_CustomDrawNodeCell);
            this.tlAuditItem.CustomColumnDisplayText += new DevExpress.XtraTreeList.CustomColumnDisplayTextEventHandler(this.tlAuditItem_CustomColumnDisplayText);
            //
            // panel1
            //
            this.panel1.Controls.Add(this.tlAuditItem);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Name = "panel1";
            //
            // SmartAuditMatchDetails
            //
            this.ClientSize = new System.Drawing.Size(900, 560);
            this.Controls.Add(this.panel1);
            this.Name = "SmartAuditMatchDetails";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "匹配详情";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }

}
