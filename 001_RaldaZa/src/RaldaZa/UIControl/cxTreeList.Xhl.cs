using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace RaldaZa.UIControl
{
    /// <summary>
    /// 消耗量视图用到的树表操作: 按绑定对象添加节点, 勾选节点
    /// </summary>
    public partial class cxTreeList : TreeList
    {
        /// <summary>
        /// 焦点的改变由程序选定节点引起(而非用户点选)
        /// </summary>
        public static bool ChangeSelectType { get; set; }

        /// <summary>
        /// 添加绑定 value 的节点, 放在绑定 parent(NodeValue) 的节点之下; parent 为空或树中没有其节点时放在根上
        /// </summary>
        public TreeListNode AppendNode(NodeValue value, object parent)
        {
            NodeValue parentValue = parent as NodeValue;
            TreeListNode parentNode = parentValue == null || parentValue.Value == null ? null : this.FindNodeByTag(parentValue.Value);
            return this.AppendNode(value, parentNode);
        }

        /// <summary>
        /// 添加绑定 value 的节点, 放在 parentNode 之下(为空时放在根上)
        /// </summary>
        public TreeListNode AppendNode(NodeValue value, TreeListNode parentNode)
        {
            return this.AppendNode((object)null, parentNode, value == null ? null : value.Value);
        }

        /// <summary>
        /// 写入绑定 busObj 的节点的单元格 fieldName; 以 * 开头的字段其值已在对象中, 只刷新显示(不再引发改值事件)
        /// </summary>
        public void SeValue(object busObj, string fieldName, string value)
        {
            TreeListNode node = this.FindNodeByTag(busObj);
            if (node == null)
                return;
            if (fieldName.StartsWith("*"))
                this.RefreshDataSource();
            else
                node.SetValue(fieldName, value);
        }

        /// <summary>
        /// 勾选节点; 节点为空时不做任何事
        /// </summary>
        public void CheckNodes(TreeListNode node)
        {
            if (node != null)
                this.SetNodeChecked(node, true);
        }
    }

    /// <summary>
    /// 树节点绑定的对象
    /// </summary>
    public class NodeValue
    {
        public NodeValue(object value)
        {
            this.Value = value;
        }

        /// <summary>
        /// 绑定的对象(节点的 Tag)
        /// </summary>
        public object Value { get; private set; }
    }
}
