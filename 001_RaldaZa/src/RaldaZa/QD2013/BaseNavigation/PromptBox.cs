/*
 * Shows a modal message box with the fixed caption "提示" and returns the button the user pressed.
 */
using System.Windows.Forms;

namespace RaldaZa.QD2013.BaseNavigation
{
    /// <summary>
    /// 界面提示
    /// </summary>
    public static class PromptBox
    {
        public static DialogResult Alert(string text, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, "提示", buttons, icon);
        }
    }
}
