/*
 * Keeps the signed-in company and user details in static properties, so every caller in the
 * process sees the same values. Nothing in the class fills them; callers set each property. Logout
 * resets all six strings to empty and IsLogin to false.
 */
namespace RaldaZa.QD2013.QDCommon
{
    public static class YJBACompanyInfo
    {
        /// <summary>
        /// Every field starts null until assigned.
        /// </summary>
        private static string _authcode;
        private static string _employees;
        private static string _companyName;
        private static string _userName;
        private static string _companyId;
        private static string _userId;
        /// <summary>
        /// IsLogin is stored on its own; setting it neither checks nor changes the other fields.
        /// </summary>
        private static bool _isLogin;
        /// <summary>
        /// 许可证码
        /// </summary>
        public static string Authcode
        {
            get
            {
                return _authcode;
            }
            set
            {
                _authcode = value;
            }
        }
        /// <summary>
        /// 授权人数
        /// </summary>
        public static string Employees
        {
            get
            {
                return _employees;
            }
            set
            {
                _employees = value;
            }
        }

        /// <summary>
        /// 公司名称
        /// </summary>
        public static string CompanyName
        {
            get
            {
                return _companyName;
            }
            set
            {
                _companyName = value;
            }
        }

        /// <summary>
        /// 用户名称
        /// </summary>
        public static string UserName
        {
            get
            {
                return _userName;
            }
            set
            {
                _userName = value;
            }
        }

        /// <summary>
        /// 公司Id
        /// </summary>
        public static string CompanyID
        {
            get
            {
                return _companyId;
            }
            set
            {
                _companyId = value;
            }
        }

        /// <summary>
        /// 用户Id
        /// </summary>
        public static string UserID
        {
            get
            {
                return _userId;
            }
            set
            {
                _userId = value;
            }
        }

        /// <summary>
        /// 是否登录
        /// </summary>
        public static bool IsLogin
        {
            get
            {
                return _isLogin;
            }
            set
            {
                _isLogin = value;
            }
        }

        /// <summary>
        /// Strings become empty rather than null, so after Logout they differ from their initial
        /// null state; string.IsNullOrEmpty treats both the same.
        /// </summary>
        public static void Logout()
        {
            Authcode = "";
            Employees = "";
            CompanyName = "";
            UserID = "";
            UserName = "";
            CompanyID = "";
            IsLogin = false;
        }
    }
}
