namespace RaldaZa.QD2013.Model.工具类.ClHz
{
    /// <summary>
    /// HzTool的Filter公式
    /// </summary>
    public class HzFilter
    {
        public HzFilter()
        {
        }

        /// <summary>
        /// 以名称（过滤键）建立
        /// </summary>
        public HzFilter(string name)
        {
            Name = name;
        }

        /// <summary>
        /// 设置过滤公式
        /// </summary>
        public void SetString(string expression)
        {
            Expression = expression;
        }

        /// <summary>
        /// 名称（用于视图显示）
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 过滤公式
        /// </summary>
        public string Expression { get; set; }

        /// <summary>
        /// 是否启用（视图触发）
        /// </summary>
        public bool IsUse { get; set; }

        // Plain values the callers read and write; each keeps the value last set.
        public bool DisableCondition { get; set; }

        /// <summary> 过滤的查询条件（由 Expression 建立） </summary>
        public QueryHzCondition ClCondition
        {
            get { return new QueryHzCondition(new RowCondition { Condition = this.Expression }); }
        }
    }
}
