/*
 * Static pass-throughs to the WinForms message box, keeping the same argument order and returning
 * its result unchanged, plus two shortcuts with a fixed caption.
 */
using System.Windows.Forms;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// The program's message box: the forms call it in these forms, and it hands on to the WinForms
    /// message box.
    /// </summary>
    public static class MessageBoxEx
    {
        /// <summary>
        /// Without an owner, the box is not tied to any window.
        /// </summary>
        public static DialogResult Show(string text)
        {
            return MessageBox.Show(text);
        }

        public static DialogResult Show(string text, string caption)
        {
            return MessageBox.Show(text, caption);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return MessageBox.Show(text, caption, buttons, icon, defaultButton);
        }

        /// <summary>
        /// The overloads that take an owner show the box modal to that window.
        /// </summary>
        public static DialogResult Show(IWin32Window owner, string text)
        {
            return MessageBox.Show(owner, text);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption)
        {
            return MessageBox.Show(owner, text, caption);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons)
        {
            return MessageBox.Show(owner, text, caption, buttons);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon);
        }

        /// <summary> 提示（只有确定按钮） </summary>
        public static DialogResult ShowAlert(string text)
        {
            // A warning icon with only an OK button, so the result is OK unless the box is
            // dismissed another way.
            return MessageBox.Show(text, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary> 是/否的询问 </summary>
        public static DialogResult ShowYesNoAndTips(string text)
        {
            // Callers tell the answer apart by comparing the result with DialogResult.Yes or
            // DialogResult.No.
            return MessageBox.Show(text, "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
    }
}
