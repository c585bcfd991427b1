namespace RaldaZa.QD2013.Security
{
    /// <summary>
    /// 广招网服务签名辅助类
    /// </summary>
    public class GGFWSignHelper
    {
        /// <summary>
        /// Key used in signing service requests; static, so one value applies to the whole process.
        /// </summary>
        private static string GgfwKey;
        /// <summary>
        /// 静态单例实例
        /// </summary>
        internal static GGFWSignHelper _instance = null;
    }
}
