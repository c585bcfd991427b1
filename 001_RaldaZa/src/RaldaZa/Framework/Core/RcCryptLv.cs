namespace RaldaZa.Framework.Core
{
    /// <summary>
    /// 文件加密信息的级别
    /// </summary>
    public enum RcCryptLv
    {
        /// <summary>
        /// 简单：只记密码的 MD5
        /// </summary>
        Sample
    }
}
