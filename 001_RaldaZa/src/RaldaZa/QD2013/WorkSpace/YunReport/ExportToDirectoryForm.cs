/*
 * A folder picker built in code: a TreeView rooted at rootPath that loads one level at a time,
 * with an OK button that puts the selected node's path in SelectedPath. Each listed subfolder gets
 * an empty placeholder child, so it shows an expand mark until BeforeExpand replaces it with real
 * children. Children are ordered by ReportFileComparer's rule for their parent folder.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.YunReport
{
    /// <summary>
    /// 选择文件夹
    /// </summary>
    public class ExportToDirectoryForm : Form
    {
        /// <summary>
        /// Every folder node's Tag holds the full directory path, while placeholder nodes have none;
        /// LoadChildren ignores any node without a string Tag.
        /// </summary>
        private readonly TreeView _tree;

        /// <summary>
        /// Stays null when no selected node has a path; OK closes the form with DialogResult.OK
        /// even then.
        /// </summary>
        public string SelectedPath { get; private set; }
        public ExportToDirectoryForm(string rootPath)
        {
            Text = "选择文件夹";
            Width = 500;
            Height = 600;

            _tree = new TreeView
            {
                Dock = DockStyle.Fill,
                HideSelection = false
            };

            _tree.BeforeExpand += Tree_BeforeExpand;

            BuildTree(rootPath);

            var btnOK = new SimpleButton
            {
                Text = "确定",
                Dock = DockStyle.Bottom,
                Height = 35
            };
            btnOK.Click += BtnOK_Click;

            Controls.Add(_tree);
            Controls.Add(btnOK);
        }

        // 只做一级展开
        private void BuildTree(string rootPath)
        {
            var rootNode = new TreeNode(new DirectoryInfo(rootPath).Name)
            {
                Tag = rootPath
            };

            _tree.Nodes.Add(rootNode);

            LoadChildren(rootNode);
        }

        private void LoadChildren(TreeNode node)
        {
            string path = node.Tag as string;
            // Placeholder nodes carry no string Tag and are skipped.
            if (path == null) return;

            // 清掉占位节点（如果有）
            node.Nodes.Clear();

            DirectoryInfo dir;
            // If the folder cannot be opened or listed, loading stops; the node keeps no children
            // because they were already cleared.
            try
            {
                dir = new DirectoryInfo(path);
            }
            catch
            {
                return;
            }

            // 获取子目录
            List<string> subDirs;
            try
            {
                subDirs = Directory.GetDirectories(path, "*", SearchOption.TopDirectoryOnly).ToList();
            }
            catch
            {
                return;
            }

            foreach (var subDir in GetOrderedDirectories(path, subDirs))
            {
                var child = new TreeNode(Path.GetFileName(subDir))
                {
                    Tag = subDir
                };

                // Placeholder child, so the node can be expanded before its real children are
                // loaded.
                child.Nodes.Add(new TreeNode());
                node.Nodes.Add(child);
            }
        }

        private static List<string> GetOrderedDirectories(string parentDir, List<string> dirs)
        {
            var names = dirs.Select(Path.GetFileName)
                .ToList();

            names.Sort(new ReportFileComparer().ReportCirectoryNamePlaceOrderByComparer(parentDir));

            // Sorted names are mapped back to full paths, taking the first path with each name.
            return names.Select(x => dirs.First(y => Path.GetFileName(y) == x))
                .ToList();
        }
        private void ExpandAllDirs(TreeNode node)
        {
            LoadChildren(node);   // 确保加载
            node.Expand();

            foreach (TreeNode child in node.Nodes)
            {
                ExpandAllDirs(child);
            }
        }


        private void Tree_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // 已加载过就不再加载
            if (e.Node.Nodes.Count > 0 &&
                e.Node.Nodes[0].Tag is string)
                return;

            // A node is loaded only while its first child lacks a string Tag, and loading clears
            // and rebuilds its children.
            LoadChildren(e.Node);
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            // Only a node carrying a path sets SelectedPath.
            if (_tree.SelectedNode?.Tag is string d)
                SelectedPath = d;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
