using System.Data.SQLite;

namespace RaldaZa.QD2013.Data.Common.Utils
{
    /// <summary>
    /// Sqlite帮助类,主要处理快速通用连接
    /// </summary>
    public partial class SqLiteDbHelper : IDbHelper
    {
        #region 私有变量

        /// <summary>
        /// Key bytes are static and read-only, so every helper instance shares the same array.
        /// </summary>
        private static readonly byte[] HashAlgorithmKey = new byte[] { 0, 0, 0, 0, 0, 0, 0, 0 };


        /// <summary>
        /// 默认密码
        /// </summary>
        private readonly string _defaultPwd;

        /// <summary>
        /// 表结构信息
        /// </summary>
        private readonly string _columnConfig;



        /// <summary>
        /// 当前清单密码
        /// </summary>
        private string _tablePassWord;

        /// <summary>
        /// 连接对象
        /// </summary>
        private readonly SQLiteConnection _sqlConnection;
        #endregion
    }
}
