/*
 * Carries the data of one tree node in two parallel forms: string IDs (ID, ParentID and the
 * ParentId alias) and integer ones (Id, Parentid, Sort). It also holds the display column,
 * condition, linked Entity, Tag and parent link. Sec collects child TreeNodeData objects, while
 * Children maps child IDs to Windows Forms TreeNode objects already shown on a tree. Both
 * collections are created with the node and have no setter, so callers add to them rather than
 * replace them.
 */
namespace RaldaZa.QD2013.Data.Common.Utils
{
    public class TreeNodeData
    {
        /// <summary>
        /// Backing fields for the string properties; ParentId also reads and writes mParentID,
        /// through ParentID.
        /// </summary>
        private string mParentID;
        private string mName;
        private string mCondition;
        private string mID;

        /// <summary>
        /// 父节点ID
        /// </summary>
        public string ParentID
        {
            get { return this.mParentID; }
            set { this.mParentID = value; }
        }

        /// <summary>
        /// 节点名称
        /// </summary>
        public string Name
        {
            get { return this.mName; }
            set { this.mName = value; }
        }

        /// <summary>
        /// 节点条件
        /// </summary>
        public string Condition
        {
            get { return this.mCondition; }
            set { this.mCondition = value; }
        }

        /// <summary>
        /// 节点ID
        /// </summary>
        public string ID
        {
            get { return this.mID; }
            set { this.mID = value; }
        }

        /// <summary>
        /// 节点显示值所在的列名
        /// </summary>
        public string ColumnName { get; set; }
    
        /// <summary>节点序号（整数）</summary>
        public int Id { get; set; }

        /// <summary>父节点序号（整数）；根为 0</summary>
        public int Parentid { get; set; }

        /// <summary>同级中的排序</summary>
        public int Sort { get; set; }

        /// <summary>下级节点</summary>
        public System.Collections.Generic.List<TreeNodeData> Sec { get; } = new System.Collections.Generic.List<TreeNodeData>();

        /// <summary>节点所属的定额种类</summary>
        public string RationType { get; set; }

        /// <summary>工作内容</summary>
        public string Gznr { get; set; } = string.Empty;
    
        /// <summary>排序编码</summary>
        public string OrderCode { get; set; }

        /// <summary>节点所代表的数据（其成员按名称读取）</summary>
        public object Entity { get; set; }

        /// <summary>上级节点</summary>
        public TreeNodeData Parent { get; set; }
        /// <summary>
        /// 节点带的值（如分类的 ID）
        /// </summary>
        public object Tag { get; set; }

        /// <summary>
        /// 父节点ID（同 ParentID）
        /// </summary>
        public string ParentId
        {
            // ParentId is an alias, not a separate value: setting it changes ParentID, and the
            // reverse.
            get { return this.ParentID; }
            set { this.ParentID = value; }
        }

        /// <summary>
        /// 节点类别
        /// </summary>
        public string NodeType { get; set; }

        /// <summary>
        /// 显示在树上的下级节点，以其 ID 为键
        /// </summary>
        public System.Collections.Generic.Dictionary<string, System.Windows.Forms.TreeNode> Children { get; } = new System.Collections.Generic.Dictionary<string, System.Windows.Forms.TreeNode>();
    }
}
