using System;
using RaldaZa.QD2013.Main;

namespace RaldaZa.QD2013.QDLock.Zbqd
{
    /// <summary>
    /// The licence expiry reminder: runs its callback, which shows the protection days of the lock
    /// identity, only when a lock identity is known. Without a licence nothing is shown.
    /// </summary>
    public class ModelLicenseExprCheck
    {
        private readonly Action _onExpr;

        public ModelLicenseExprCheck(Action onExpr)
        {
            this._onExpr = onExpr;
        }

        /// <summary>
        /// Returns whether the reminder ran.
        /// </summary>
        public bool RunCheck()
        {
            if (ClientData.DefaultLockIdent == null || ClientData.CurrentLockIdent == null)
            {
                return false;
            }
            if (this._onExpr != null)
            {
                this._onExpr();
            }
            return true;
        }
    }
}
