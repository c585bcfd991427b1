/*
 * Plain holder for an account's token, name, real name, login flag and linked JjEntAccount. Each
 * property only stores and returns its backing field, with no checks or side effects.
 */
using System.Windows.Forms;

namespace RaldaZa.QD2013.QDCommon
{
    public class JjAccount
    {
        private string _TokenID;
        private string _Name;
        private string _TrueName;
        /// <summary>
        /// Defaults to false, so a new instance reads as not logged in until IsLogin is set.
        /// </summary>
        private bool _IsLogin;
        /// <summary>
        /// Starts null; reading JjEntAccount before it is assigned returns null.
        /// </summary>
        private JjEntAccount _JjEntAccount;

        public string TokenID
        {
            get
            {
                return _TokenID;
            }
            set
            {
                _TokenID = value;
            }
        }
        public string Name
        {
            get
            {
                return _Name;
            }

            set
            {
                _Name = value;
            }
        }
        public string TrueName
        {
            get
            {
                return _TrueName;
            }

            set
            {
                _TrueName = value;
            }
        }
        /// <summary>
        /// 账户是否已登录
        /// </summary>
        public bool IsLogin
        {
            get
            {
                return _IsLogin;
            }

            set
            {
                _IsLogin = value;
            }
        }

        public JjEntAccount JjEntAccount
        {
            get
            {
                return _JjEntAccount;
            }

            set
            {
                _JjEntAccount = value;
            }
        }
    }
}
