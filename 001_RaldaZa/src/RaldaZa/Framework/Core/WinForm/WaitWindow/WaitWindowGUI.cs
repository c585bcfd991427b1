/*
 * Declares a wait window form's state: a parent reference, result and error slots, a progress bar,
 * a cancel link, message and title labels, and a generic parameterless delegate type.
 */
using System;
using System.Windows.Forms;

namespace RaldaZa.Framework.Core.WinForm.WaitWindow
{
    internal class WaitWindowGUI : Form
    {
        // A reference to the parent window
        private RaldaZa.Framework.Core.WaitWindow _Parent;
        internal object _Result;
        internal Exception _Error;
        private System.ComponentModel.IContainer components;
        private ProgressBar Marque;
        private Panel panel1;
        internal LinkLabel lblCancel;
        internal Label MessageLabel;
        internal Label lblTitle;

        // Function pointer
        private delegate T FunctionInvoker<T>();
    }

}
