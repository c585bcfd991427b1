using System;
using System.Windows.Forms;

namespace RaldaZa.QD2013.工程量.Forms
{
    /// <summary>
    /// Shows the program's errors to the user.
    /// </summary>
    public class cxAppException
    {
        /// <summary>
        /// The error display.
        /// </summary>
        public static cxAppException ExceptionShow()
        {
            return new cxAppException();
        }

        /// <summary>
        /// Shows the error's message over the window.
        /// </summary>
        public void Show(IWin32Window owner, Exception ex)
        {
            MessageBox.Show(owner, ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
