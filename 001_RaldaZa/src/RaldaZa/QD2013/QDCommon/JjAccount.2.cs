/*
 * Stores an account, a password, a URL and a flag for saving the password.
 */
using RaldaZa.Framework.Common.String;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 经济指标账户信息配置
    /// </summary>
    public class JjAccount
    {
        private string _account;
        private string _password;
        private string _url;
        /// <summary>
        /// A bool field, so it reads false until set.
        /// </summary>
        private bool _savePassword;
    }
}
