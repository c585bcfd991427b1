using DevExpress.XtraTreeList;
using System.Collections.Generic;

namespace RaldaZa.UIControl
{
    /// <summary>
    ///   获取布局
    /// </summary>
    public static class TreeListExUtils
    {
        /// <summary>
        /// Shared across the process. Entries are added per TreeList and removed when that
        /// TreeList is disposed, so each grid keeps its helper for its own lifetime.
        /// </summary>
        static IDictionary<TreeList, TreeListExHelper> _treeListDict = new Dictionary<TreeList, TreeListExHelper>();

        /// <summary>
        /// 获取表格布局管理器（指定的名称如果不存在，则直接返回）
        /// </summary>
        /// <param name="treelist"></param>
        /// <returns></returns>
        public static TreeListExHelper GetExHelper(TreeList treelist)
        {
            // Same body as FindOrCreate: both create the helper on first request.
            if (!_treeListDict.ContainsKey(treelist))
            {
                _treeListDict[treelist] = new TreeListExHelper(treelist);
                treelist.Disposed += (s, e) => _treeListDict.Remove(treelist);
            }
            return _treeListDict[treelist];
        }

        /// <summary>
        /// 获取表格布局管理器（指定的名称如果不存在，则创建）
        /// </summary>
        /// <param name="treelist"></param>
        /// <returns></returns>
        public static TreeListExHelper FindOrCreate(TreeList treelist)
        {
            if (!_treeListDict.ContainsKey(treelist))
            {
                _treeListDict[treelist] = new TreeListExHelper(treelist);
                treelist.Disposed += (s, e) => _treeListDict.Remove(treelist);
            }
            return _treeListDict[treelist];
        }
    }
}
