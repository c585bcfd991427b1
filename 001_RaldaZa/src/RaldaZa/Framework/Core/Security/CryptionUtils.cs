namespace RaldaZa.Framework.Core.Security
{
    /// <summary>
    /// 文件加密的共用值
    /// </summary>
    public static class CryptionUtils
    {
        /// <summary>
        /// 没有密码的加密信息(IsEmpty 为真)
        /// </summary>
        public static readonly IRcCryptInfo DefaultCryptInfoEmpty = new RcCryptInfo();
    }
}
