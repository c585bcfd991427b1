namespace RaldaZa.QD2013.Data.Common.Utils
{
    /// <summary>
    /// Plain holder for one node of a library tree. ParentID holds the ID of the parent node. No
    /// value is checked here.
    /// </summary>
    public class TreeNodeData
    {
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
    }
}
