namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 程序中共用的常量
    /// </summary>
    public static class GlobalConstants
    {
        /// <summary>
        /// 工程数据的常量
        /// </summary>
        public static class WorkInfo
        {
            /// <summary>
            /// 补充（个人）材料编号的前缀
            /// </summary>
            public const string INDIVIDUAL_MATERIAL_QBH_PREFIX = "BC";
        }
    }
}
