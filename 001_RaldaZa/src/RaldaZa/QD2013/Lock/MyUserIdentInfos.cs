/*
 * Holds licence records read from the licence file. MyUserIdentInfos is the shape
 * JjLock.GetIdentInfos deserialises the JSON into, adding CustomerType and KeySn to
 * MyIdentBaseInfos. MyIdentInfo is the flat record handed back, with KeySn copied to LockNo and
 * Name copied to Mc.
 */
using RaldaZa.QD2013.Lock.Model;

namespace RaldaZa.QD2013.Lock
{
    /// <summary>
    /// A plain mutable record with no checks. The strings stay null and LicVer stays 0 until
    /// GetIdentInfos sets them.
    /// </summary>
    public class MyIdentInfo
    {
        private string _lockNo;
        private string _customerType;
        private string _createDt;
        private string _mc;
        private string _idNumber;
        private string _useKind;
        private int _licVer;

        /// <summary>
        /// GetIdentInfosEx uses this value as the dictionary key, so it must be non-null and unique
        /// there.
        /// </summary>
        public string LockNo
        {
            get { return _lockNo; }
            set { _lockNo = value; }
        }


        public string CustomerType
        {
            get { return _customerType; }
            set { _customerType = value; }
        }

        public string CreateDt
        {
            get { return _createDt; }
            set { _createDt = value; }
        }

        public string Mc
        {
            get { return _mc; }
            set { _mc = value; }
        }

        public string IdNumber
        {
            get { return _idNumber; }
            set { _idNumber = value; }
        }


        public string UseKind
        {
            get { return _useKind; }
            set { _useKind = value; }
        }

        public int LicVer
        {
            get { return _licVer; }
            set { _licVer = value; }
        }
    }

    /// <summary>
    /// 增加授权用户信息到本机加密锁
    /// </summary>
    public class MyUserIdentInfos : MyIdentBaseInfos
    {
        public string CustomerType { set; get; }
        /// <summary>
        /// Copied into MyIdentInfo.LockNo by JjLock.GetIdentInfos.
        /// </summary>
        public string KeySn { set; get; }
    }
}
