namespace RaldaZa.QD2013.Report.GenerateData
{
    /// <summary>
    /// 费用汇总表参数：条件和直接传过来的数据
    /// </summary>
    class CatalogParam
    {
        /// <summary>
        /// Every flag defaults to false, so an output option stays off unless the caller sets it.
        /// </summary>
        public bool isXM { get; set; }
        /// <summary>
        /// 是否输出工程造价
        /// </summary>
        public bool isZC { get; set; }
        /// <summary>
        /// 建工造价材料
        /// </summary>
        public bool isJGZCCL { get; set; }
        /// <summary>
        /// 建工造价设备
        /// </summary>
        public bool isJGZCSB { get; set; }
        /// <summary>
        /// 安工造价材料
        /// </summary>
        public bool isYGZCCL { get; set; }
        /// <summary>
        /// 安工造价设备
        /// </summary>
        public bool isYGZCSB { get; set; }
        /// <summary>
        /// 甲供造价设备
        /// </summary>
        public bool isJDZCSB { get; set; }
    }
}
