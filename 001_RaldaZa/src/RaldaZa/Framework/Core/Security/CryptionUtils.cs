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

        /// <summary>
        /// The password an encrypted save uses when its option names none. The original program's
        /// default password is in no file of this repository, so none is made up: it is empty, and a
        /// file saved under the original default password is refused by the password check.
        /// </summary>
        public static readonly string DEFAULT_KEY = string.Empty;
    }
}
