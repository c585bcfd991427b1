/*
 * Holds a lock record of organisation name, salt, access type and password hash, which GetInfo
 * joins into one string and the string constructor splits back. SetPwd and CheckPwd hash with the
 * same CryptHelper.Crypt.MD5 call, so only the hash is kept.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace RaldaZa.Framework.Core
{
    /// <summary>
    /// 加密锁信息
    /// 
    /// </summary>
    [Serializable]
    public class RcCryptInfo : IRcCryptInfo
    {
        private string rc_code;
        private string rc_org;
        private int rc_type;
        private string rc_salt;
        /// <summary>
        /// Separator between fields; because parsing searches from the end, rc_salt and rc_code
        /// must not contain it, while rc_org may.
        /// </summary>
        private const string info_salt = "reborn2";

        public string RcCode
        {
            get { return rc_code; }
            set { rc_code = value; }
        }

        public string RcOrg
        {
            get { return rc_org; }
            set { rc_org = value; }
        }

        public int RcType
        {
            get { return rc_type; }
            set { rc_type = value; }
        }

        public enumRcCryptAccessMode AccessMode
        {
            get { return (enumRcCryptAccessMode)rc_type; }
        }

        public string RcSalt
        {
            get { return rc_salt; }
            set { rc_salt = value; }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public RcCryptInfo()
        { 
        }

        /// <summary>
        /// 以 key 为密码、lv 为级别的加密信息；RcOrg 记级别的名称
        /// </summary>
        public RcCryptInfo(string key, RcCryptLv lv)
        {
            rc_org = lv.ToString();
            // SetPwd stores lv's integer value as the type; with an empty key no hash is stored,
            // so IsEmpty stays true.
            SetPwd(key, (int)lv);
        }

        /// <summary>
        /// 从字符串解析
        /// </summary>
        public RcCryptInfo(string info)
        {
            if (!string.IsNullOrEmpty(info))
            {
                StringBuilder str = new StringBuilder(info);
                
                // Fields are peeled off from the end: after the last separator is the code, then
                // the type, then the salt, and the remainder is the organisation, so GetInfo of
                // org "X", salt "s", type 3, code "h" splits back into those four values. Fewer
                // than three separators make Remove throw, and a non-numeric type makes int.Parse
                // throw.
                int iPos = str.ToString().LastIndexOf(info_salt);
                rc_code = str.ToString().Substring(iPos + info_salt.Length);
                str.Remove(iPos, str.Length - iPos);

                iPos = str.ToString().LastIndexOf(info_salt);
                rc_type = int.Parse(str.ToString().Substring(iPos + info_salt.Length));
                str.Remove(iPos, str.Length - iPos);

                iPos = str.ToString().LastIndexOf(info_salt);
                rc_salt = str.ToString().Substring(iPos + info_salt.Length);
                str.Remove(iPos, str.Length - iPos);

                rc_org = str.ToString();

            }
        }

        public bool IsEmpty()
        {
            // Salt and type are ignored; a record is empty when code or organisation is null or
            // empty.
            if (string.IsNullOrEmpty(rc_code) ||
                string.IsNullOrEmpty(rc_org))
                return true;
            return false;
        }

        public string GetInfo()
        {
            return rc_org + info_salt + rc_salt + info_salt + rc_type + info_salt + rc_code;
        }

        public bool CheckPwd(string pwd)
        {
            if (string.IsNullOrEmpty(pwd))
                return false;

            // Matches only because SetPwd stored the hash from the same function.
            if (CryptHelper.Crypt.MD5(pwd) != RcCode)
                return false;

            return true;
        }

        public void SetPwd(string pwd,int type)
        {
            RcType = type;
            if(!string.IsNullOrEmpty(pwd))
                rc_code = CryptHelper.Crypt.MD5(pwd);
        }
    }
}
