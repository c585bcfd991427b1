/*
 * Shared helpers for the feature commands: a trimmed type tip, recursive expanding or collapsing
 * of tree nodes, a work item's quantity for the copy check, and a few constants along with
 * settable static rates and formats.
 */
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.工作特征
{
    /// <summary>
    /// 工作特征命令共用的方法
    /// </summary>
    public static class StaticMethod
    {
        /// <summary>
        /// 特征类型的规则提示：类型的名称，类型为空时为空串
        /// </summary>
        public static string GetXmTzTypeTips(string type)
        {
            // Trim runs only on non-empty input, and a blank string such as "  " also comes out as
            // "".
            return string.IsNullOrEmpty(type) ? string.Empty : type.Trim();
        }

        /// <summary>
        /// 展开（expand 为真）或折叠节点和它下面的全部节点；节点为空时不做任何事
        /// </summary>
        public static void RecursiveExpand(TreeListNode node, bool expand)
        {
            if (node == null)
                return;
            // Each node is set before its children, depth first, so the recursion goes as deep as
            // the tree.
            node.Expanded = expand;
            foreach (TreeListNode child in node.Nodes)
                RecursiveExpand(child, expand);
        }

        /// <summary>
        /// 复制特征时不检查工程量的项目类型（清单项目）
        /// </summary>
        public const string SelectItemType = "清单";

        /// <summary>
        /// 特征变更记录的种类：变更
        /// </summary>
        public const string QDGCL_BG = "变更";

        /// <summary>
        /// 项目的工程量（复制时检查用）；项目为空时为 0
        /// </summary>
        public static double GetSXJA(XmItem xmItem)
        {
            // The item's SL is taken as its quantity; CopyAction converts it to a decimal.
            return xmItem == null ? 0 : xmItem.SL;
        }

        /// <summary> 清单类型中没有直接费费率时取的费率（千分之） </summary>
        public static int QFBH_ZJF = 0;

        /// <summary> 清单类型中没有其它费率时取的费率（千分之） </summary>
        public static int QFBH_ljf = 0;

        /// <summary> 清单工程量的显示格式（两位小数） </summary>
        public static string QDGCL_XXWS = "0.00";
    }
}
