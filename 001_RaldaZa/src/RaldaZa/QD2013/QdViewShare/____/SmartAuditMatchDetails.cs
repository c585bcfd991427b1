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

        public SmartAuditMatchDetails(IDocumentWorkspace workspace, JArray data)
        {


            InitializeComponent();

            // Stored without a null check.
            _workspace = workspace;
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
                    treeNode.Tag = node;
                    // ToDictionary throws ArgumentException when two root nodes share an Id, and
                    // the catch below reports it. The dictionary is rebuilt for each root.
                    AppendChildren(treeList, treeNode, node.Id, rootNodes.ToDictionary(n => n.Id, n => n));
                }

                // 结束更新
                treeList.EndUpdate();
            }
            catch (Exception ex)
            {
                MessageBox.Show($"加载树节点错误: {ex.Message}", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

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
                        node.parent = parentNode;
                    }
                    else
                    {
                        rootNodes.Add(node);
                    }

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
                e.Painter.DrawObject(e.ObjectArgs);
            }
        }

        // 递归设置子节点的引用
        private void SetNodeTags(TreeListNode parentNode, List<CompareNode> allNodes)
        {
            if (parentNode == null || parentNode.Nodes == null || parentNode.Tag == null)
                return;

            var selectNodeInfo = parentNode.Tag as CompareNode;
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

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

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
        private DevExpress.XtraTreeList.Columns.TreeListBand bandParameter;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand11;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand8;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand9;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand10;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand12;
    }

}
