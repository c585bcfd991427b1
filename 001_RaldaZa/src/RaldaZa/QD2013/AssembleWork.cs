namespace RaldaZa.QD2013
{
    /// <summary>
    /// 组价工作: the workspace's switches of the smart composition lookup (智能组价), kept while the project is open.
    /// </summary>
    public class AssembleWork
    {
        private readonly SmartCompositionLookUp _smartCompositionLookUp = new SmartCompositionLookUp();

        /// <summary>
        /// 不关联
        /// </summary>
        public bool IsSmartDescLookupNone { get; set; }

        /// <summary>
        /// 查询精确匹配
        /// </summary>
        public bool IsSmartDescLookupAcc { get; set; }

        /// <summary>
        /// 查询相似匹配
        /// </summary>
        public bool IsSmartDescLookupSimilar { get; set; }

        public SmartCompositionLookUp SmartCompositionLookUp
        {
            get { return _smartCompositionLookUp; }
        }
    }

    /// <summary>
    /// 智能组价查询的选项
    /// </summary>
    public class SmartCompositionLookUp
    {
        /// <summary>
        /// 自动生成模板
        /// </summary>
        public bool IsAutoGeneration { get; set; }

        /// <summary>
        /// 定额匹配
        /// </summary>
        public bool IsDJMatch { get; set; }
    }
}
