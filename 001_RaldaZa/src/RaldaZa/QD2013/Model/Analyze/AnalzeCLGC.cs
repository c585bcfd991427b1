namespace RaldaZa.QD2013.Model.Analyze
{
    /// <summary>
    /// 造价分析的分组名与过滤关键字。MyRes 和 MyQuery 先把传入的名称转成小写再比较，所以这里的值都是小写。
    /// </summary>
    public static class AnalzeCLGC
    {
        /// <summary>单项工程</summary>
        public const string GROUP_TYPE_DXGC = "dxgc";
        /// <summary>单位工程</summary>
        public const string GROUP_TYPE_DWGC = "dwgc";
        /// <summary>分项工程</summary>
        public const string GROUP_TYPE_FXGC = "fxgc";
        /// <summary>项目</summary>
        public const string GROUP_TYPE_XM = "xm";
        /// <summary>人工费</summary>
        public const string GROUP_TYPE_RGF = "rgf";
        /// <summary>材料费</summary>
        public const string GROUP_TYPE_CLF = "clf";
        /// <summary>机械费</summary>
        public const string GROUP_TYPE_JXF = "jxf";

        /// <summary>只保留有编码的元素</summary>
        public const string FILTER_TYPE_WITHCODE = "withcode";
    }
}
