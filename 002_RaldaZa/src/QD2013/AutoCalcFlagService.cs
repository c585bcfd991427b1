using System;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// The flag of the automatic calculation: set (for a window) while the window may calculate
    /// automatically, cleared while an action runs.
    /// </summary>
    public class AutoCalcFlagService
    {
        private IntPtr _handle = IntPtr.Zero;

        public bool HasAutoCalcFlag
        {
            get { return this._handle != IntPtr.Zero; }
        }

        public IntPtr Handle
        {
            get { return this._handle; }
        }

        public void crtAutoCalcFlag(IntPtr handle)
        {
            this._handle = handle;
        }

        public void clearAutoCalcFlag()
        {
            this._handle = IntPtr.Zero;
        }
    }
}
