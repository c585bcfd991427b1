/*
 * Data contract for the answer to a login request: a success flag, a message, and the
 * authorization code, company ID and user ID as nullable Guids, plus the user name. Only members
 * marked DataMember are serialized, and here that is each public property, so the private fields
 * are reached through them. Without an explicit Name, each property's name becomes its name on the
 * wire.
 */
using System;

namespace RaldaZa.Framework.Core.YJBA
{
    //登录返回信息
    [System.Runtime.Serialization.DataContractAttribute()]
    public class YJBALoginInfo
    {
        private bool _isSuccess;
        private string _message;
        /// <summary>
        /// Nullable so a reply can carry no value at all, which serializes as nil instead of an
        /// actual Guid.
        /// </summary>
        private Guid? _authCode;
        private Guid? _companyID;
        private Guid? _userID;
        private string _userName;

        //获取或设置是否登录成功
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsSuccess
        {
            get { return _isSuccess; }
            set { _isSuccess = value; }
        }

        //获取或设置登录后错误信息
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }
        /// <summary>
        /// 授权码
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Guid? Authcode
        {
            get { return _authCode; }
            set { _authCode = value; }
        }
        /// <summary>
        /// 公司ID
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Guid? CompanyID
        {
            get { return _companyID; }
            set { _companyID = value; }
        }
        /// <summary>
        /// 用户ID
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Guid? UserID
        {
            get { return _userID; }
            set { _userID = value; }
        }
        /// <summary>
        /// 用户名
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }
    }
}
