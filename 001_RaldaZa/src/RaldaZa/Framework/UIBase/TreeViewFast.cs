/*
 * Extends TreeView with an id-to-node dictionary, so items of any type can be loaded as a tree and
 * looked up by id without walking the nodes. LoadItems rebuilds both the visible nodes and the
 * dictionary. The other methods read only the dictionary and cast each node's Tag back to the item
 * type, so T must match the type passed to LoadItems.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;

namespace RaldaZa.Framework.UIBase
{
    /// <summary>
    /// Represents a view that can be used to change the look of the tree view control
    /// </summary>
    public class TreeViewFast : TreeView
    {
        /// <summary>
        /// Maps each item id to its node; key 0 always holds the synthetic root that LoadItems
        /// creates.
        /// </summary>
        private readonly Dictionary<int, TreeNode> _treeNodes;

        /// <summary>
        /// 初始化
        /// </summary>
        public TreeViewFast()
        {
            _treeNodes = new Dictionary<int, TreeNode>();
        }

        /// <summary>
        /// 加载节点数据
        /// </summary>
        /// <param name="items">列表项</param>
        /// <param name="getId">获取 Id</param>
        /// <param name="getParentId">获取父Id</param>
        /// <param name="getDisplayName">获取名称</param>
        public void LoadItems<T>(IEnumerable<T> items, Func<T, int> getId, Func<T, int?> getParentId, Func<T, string> getDisplayName)
        {
            // remove existing nodes if any
            Nodes.Clear();
            _treeNodes.Clear();
            // create the root node
            var rootNode = new TreeNode { Text = "Root" };
            Nodes.Add(rootNode);
            // Id 0 is reserved for the root, so an item whose id is 0 makes the first pass throw
            // on the duplicate key.
            _treeNodes.Add(0, rootNode);
            // First pass to create each node instance
            foreach (T item in items)
            {
                var treeNode = new TreeNode(getDisplayName(item)) { Tag = item };
                _treeNodes.Add(getId(item), treeNode);
            }
            // Second pass to link all nodes together
            foreach (T item in items)
            {
                var curNode = _treeNodes[getId(item)];
                // A null parent id attaches the item to the root; a parent id with no matching
                // item throws KeyNotFoundException.
                int parentId = getParentId(item) ?? 0;
                var parentNode = _treeNodes[parentId];
                parentNode.Nodes.Add(curNode);
            }
        }

        /// <summary>
        /// 获取项
        /// </summary>
        /// <returns></returns>
        public IQueryable<T> GetItems<T>()
        {
            // Skips the root, whose Tag is null, and returns items in dictionary order rather than
            // tree order.
            return _treeNodes.Where(x => x.Key != 0).Select(x => (T)x.Value.Tag).AsQueryable();
        }

        /// <summary>
        /// 通过 Id 获取节点
        /// </summary>
        /// <param name="id">Id</param>
        public TreeNode GetNode(int id)
        {
            return _treeNodes.ContainsKey(id) ? _treeNodes[id] : null;
        }

        /// <summary>
        /// 通过 Id 获取项
        /// </summary>
        /// <param name="id">Id</param>
        public T GetItem<T>(int id)
        {
            TreeNode node = _treeNodes.ContainsKey(id) ? _treeNodes[id] : null;
            return node == null ? default(T) : (T)node.Tag;
        }

        /// <summary>
        /// 通过 Id 获取父节点数据
        /// </summary>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        /// <param name="id">The identifier.</param>
        public T GetParent<T>(int id) where T : class
        {
            TreeNode node = _treeNodes.ContainsKey(id) ? _treeNodes[id] : null;
            return node == null ? null : (T)node.Parent.Tag;
        }

        /// <summary>
        /// 通过 Id 获取子节点列表
        /// </summary>
        /// <param name="id">节点Id</param>
        /// <param name="deepLimit">递归深度, null 不限制</param>
        /// <returns></returns>
        public List<T> GetDescendants<T>(int id, int? deepLimit = null)
        {
            TreeNode node = _treeNodes.ContainsKey(id) ? _treeNodes[id] : null;
            if (node == null) return null;
            var result = new List<T>();
            // Depth starts at 1 for direct children, so deepLimit 1 returns only the children and
            // null returns the whole subtree in depth-first pre-order. An unknown id returns null
            // rather than an empty list.
            CollectDescendants(node, result, deepLimit, 1);
            return result;
        }

        private static void CollectDescendants<T>(TreeNode node, List<T> result, int? deepLimit, int depth)
        {
            if (deepLimit.HasValue && depth > deepLimit.Value) return;
            foreach (TreeNode child in node.Nodes)
            {
                result.Add((T)child.Tag);
                CollectDescendants(child, result, deepLimit, depth + 1);
            }
        }
    }
}
