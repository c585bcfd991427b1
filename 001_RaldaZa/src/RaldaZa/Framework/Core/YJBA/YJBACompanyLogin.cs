/*
 * Serializable holder for one company user's login details: company and user names, password,
 * user, company and authorization IDs kept as strings, two int flags and the login time. Every
 * member is a plain field behind a pass-through property, with no validation or conversion, so any
 * rules on the values belong to the code that fills it. Because the class is marked Serializable,
 * runtime serializers copy the private fields themselves, so renaming a field changes the
 * serialized form. The IDs here are strings, while the login result type in this namespace carries
 * the same IDs as nullable Guids, so they must be converted when one is built from the other.
 */
using System;

namespace RaldaZa.Framework.Core.YJBA
{
    [Serializable]
    public class YJBACompanyLogin
    {
        private string _companyName;
        private string _password;
        private string _userName;
        private string _userid;
        private string _authCode;
        private string _companyID;
        /// <summary>
        /// Stored as an int rather than a bool, so callers must agree on which numbers mean yes and
        /// no.
        /// </summary>
        private int _isRemember;
        /// <summary>
        /// Left at DateTime.MinValue until a caller assigns it.
        /// </summary>
        private DateTime _loginTime;
        //是否自动登录
        private int _isAutoLogin;

        /// <summary>
        /// 公司名称
        /// </summary>
        public string CompanyName
        {
            get { return _companyName; }
            set { _companyName = value; }
        }
        /// <summary>
        /// 密码
        /// </summary>
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }
        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }
        /// <summary>
        /// 用户ID
        /// </summary>
        public string UserID
        {
            get { return _userid; }
            set { _userid = value; }
        }
        /// <summary>
        /// 授权码
        /// </summary>
        public string Authcode
        {
            get { return _authCode; }
            set { _authCode = value; }
        }
        /// <summary>
        /// 公司ID
        /// </summary>
        public string CompanyID
        {
            get { return _companyID; }
            set { _companyID = value; }
        }
        //是否记住密码
        public int IsRemember
        {
            get { return _isRemember; }
            set { _isRemember = value; }
        }
        //登录时间
        public DateTime LoginTime
        {
            get { return _loginTime; }
            set { _loginTime = value; }
        }
        /// <summary>
        /// 是否自动登录
        /// </summary>
        public int IsAutoLogin
        {
            get { return _isAutoLogin; }
            set { _isAutoLogin = value; }
        }
    }
}
