/*
 * Keeps shared data-layer values in memory: a pipe-separated list of allowed database extensions,
 * a library header tag and a writable static password field that starts as null.
 */
using RaldaZa.QD2013.Data.Common.Utils;

namespace RaldaZa.QD2013.Data.Common
{
    /// <summary>
    /// 系统常量，保存在内存中
    /// </summary>
    public static  class PubDbConst
    {

        /// <summary>
        /// Runs Init once, before the first access to any static member.
        /// </summary>
        static PubDbConst()
        {
            Init();
        }

        #region 常量 

        /// <summary>
        /// 允许数据库后缀
        /// </summary>
        public const string AllowDataBaseExt = ".dek|.clk|.qdk|.zyk|.mbk";

        /// <summary>
        /// 库标识 DBInfo
        /// </summary>
        public const string LibraryHeader = "DBInfo";

        /// <summary>
        /// 所有需要定义默认密码的库的标记列表。
        /// </summary>
        public static string DefaultDbPasswd = null;

        #endregion

        private static void Init()
        {
           
        }
    }
}
