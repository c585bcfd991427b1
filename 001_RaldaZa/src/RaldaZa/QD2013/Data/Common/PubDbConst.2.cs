namespace RaldaZa.QD2013.Data.Common
{
    /// <summary>
    /// 清单定额数据库常量
    /// </summary>
    public abstract class PubDbConst
    {
        #region 常量

        /// <summary>
        /// 允许打开的库
        /// </summary>
        public const string AllowDataBaseExt = ".dek|.clk|.qdk|.zyk|.mbk";

        /// <summary>
        /// 库表头
        /// </summary>
        public const string LibraryHeader = "DBInfo";

        #endregion

        /// <summary>
        /// 默认密码
        /// </summary>
        public static string DefaultDbPasswd;  
    }
}
