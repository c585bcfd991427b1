/*
 * Static holder of delegate types for tree list helpers: a rule with no arguments, predicates that
 * check or compare a TreeListNode, and a rule that builds a path string from node text and the
 * path so far.
 */
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using System.Windows.Forms;
using DataActionHost;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// 树型视图公共函数5.0
    /// </summary>
    public static class TreeListToolV3
    {
        public delegate void CheckNodeNullRule();

        /// <summary>
        /// 判断指定节点的自定义规则
        /// </summary>
        public delegate bool CheckNodeRule(TreeListNode fucusedNode);

        /// <summary>
        /// 根具树节点的构建路径
        /// </summary>
        public delegate string BuildPathRule(string nodeText, string fullPathInfo);

        /// <summary>
        /// 比较函数
        /// </summary>
        public delegate bool CompareNodeRule(TreeListNode focusedNode);
    }
}
