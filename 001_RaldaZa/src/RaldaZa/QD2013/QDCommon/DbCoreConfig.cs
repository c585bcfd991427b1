namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// The switches of the local project data core.
    /// </summary>
    public class DbCoreConfig
    {
        /// <summary>
        /// 我的工程一键换算: a ration called from my projects updates the current bill's ration (reuse-update mode).
        /// </summary>
        public bool 我的工程一键换算_是否开启复用更新模式 { get; set; }

        /// <summary>
        /// The program runs on project data only (no local bill guide).
        /// </summary>
        public bool 工程数据模式 { get; set; }
    }
}
