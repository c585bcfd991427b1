using System;
using System.Windows.Forms;

namespace RaldaZa.Framework.Controls {
    /// <summary>
    /// A wrapper class which implemenst the IWin32Window object
    /// </summary>
    public class VistaActiveTaskDialog : IWin32Window {
        /// <summary>
        /// The Handle to the underlaying window.
        /// </summary>
        private nint _handle;

        /// <summary>
        /// Gets the handle to the window represented by the implementer.
        /// </summary>
        public nint Handle {
            // Returns the stored handle as it is. It is zero if the handle was never assigned.
            get {
                return this._handle;
            }
        }
    }
}
