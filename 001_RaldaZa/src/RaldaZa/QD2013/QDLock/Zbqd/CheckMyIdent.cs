using System;
using RaldaZa.QD2013.Lock;
using RaldaZa.QD2013.Main;

namespace RaldaZa.QD2013.QDLock.Zbqd
{
    /// <summary>
    /// Reads the identity of the lock the current software is licensed on. Without a lock that
    /// licenses it there is no identity and the callback is not called.
    /// </summary>
    public class CheckMyIdent
    {
        /// <summary>
        /// The level of the lock's service list the identity carries: 1 expired, 2 near expiry,
        /// 3 all.
        /// </summary>
        public const int AllServicesLevel = 3;

        private readonly Action<MyIdentInfo> _onIdent;

        public CheckMyIdent(Action<MyIdentInfo> onIdent)
        {
            this._onIdent = onIdent;
        }

        /// <summary>
        /// The kind of lock the identity is generated for.
        /// </summary>
        public int GenLockType { get; set; }

        /// <summary>
        /// Returns false, with ident null, when no lock licenses the current software.
        /// </summary>
        public bool CheckZbqdLock(out IdentInfo ident)
        {
            ident = null;
            if (!JjLock.CheckDogExist())
            {
                return false;
            }
            string lockId = JjLock.GetLockIdByCurSoft();
            if (string.IsNullOrEmpty(lockId))
            {
                return false;
            }
            MyIdentInfo info = new MyIdentInfo(JjLock.GetCurSoftExpireInfo(AllServicesLevel));
            info.Ident = lockId;
            info.UnSafeIdent = lockId;
            ident = info;
            if (this._onIdent != null)
            {
                this._onIdent(info);
            }
            return true;
        }
    }
}
