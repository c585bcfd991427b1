namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 工程配置
    /// </summary>
    public class GclSetting
    {
        /// <summary>
        ///  异步算量
        /// </summary>
        public bool AsynZcMc { get; set; }
        /// <summary>
        /// 定额子目专业类别+子目名称+子目单位完全相等时更新定额子目专业类别
        /// </summary>
        public bool DemcEqZcmc { get; set; }
        /// <summary>
        /// 仅定额子目专业类别发生变化时更新
        /// </summary>
        public bool OnlyUpdateBh { get; set; }
        /// <summary>
        /// 不更新子目名称
        /// </summary>
        public bool NotUpdateMc { get; set; }
        /// <summary>
        /// 显示编码库库藏的调整
        /// </summary>
        public bool ShowTz { get; set; }
        /// <summary>
        /// 安装工程的调整方式
        /// </summary>
        public GctzMode GctzMode { get; set; }
        /// <summary>
        /// 工程清单显示调整
        /// </summary>
        public bool IsShowQdTz { get; set; }
        /// <summary>
        ///不显示做法为0的项目
        /// </summary>
        public bool NotShowZeroXm { get; set; }//混凝土中不显示项目合价为0(CJZD17351)
        /// <summary>
        /// 显示空定额
        /// </summary>
        public bool ShowDeEmpty { get; set; }
    }
}
