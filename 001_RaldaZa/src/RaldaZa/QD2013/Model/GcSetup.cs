namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 工程的云端设置
    /// </summary>
    [System.Serializable]
    public class GcSetup
    {
        /// <summary>
        /// 云端工程的数据来源(工程Id)
        /// </summary>
        public string DataSource { get; set; }
        /// <summary>
        /// 第二数据来源
        /// </summary>
        public string DataSource2 { get; set; }
        /// <summary>
        /// 投标检查模型编码
        /// </summary>
        public string TenderCheckLst { get; set; }
        /// <summary>
        /// 造价编码
        /// </summary>
        public string CostCode { get; set; }
        /// <summary>
        /// 版本号
        /// </summary>
        public string VersionNumber { get; set; }
    }
}
