using System.Windows.Forms;

namespace RaldaZa.QD2013.Main
{
    /// <summary>
    /// The main window's message and dialog calls.
    /// </summary>
    public static class SC
    {
        public static void ShowMsg(IWin32Window owner, string text)
        {
            MessageBox.Show(owner, text, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Shows the form as a dialog and returns how it was closed.
        /// </summary>
        public static DialogResult DialogResult(Form form)
        {
            return form.ShowDialog();
        }
    }
}
