/*
 * Two modal message boxes: one shows only an exception's Message under an error icon, and the
 * other asks a yes/no question and returns the button pressed.
 */
using System;
using System.Windows.Forms;

namespace RaldaZa.QD2013.QDCommon.提示框
{
    /// <summary>
    /// 异常提示
    /// </summary>
    public static class ExceptionMessageBox
    {
        public static void Show(Exception e)
        {
            MessageBox.Show(e.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    /// <summary>
    /// 询问提示
    /// </summary>
    public static class QdMessageBox
    {
        /// <summary>
        /// 是/否询问
        /// </summary>
        public static DialogResult ShowQuestion(string text)
        {
            // With YesNo buttons the result is DialogResult.Yes or DialogResult.No.
            return MessageBox.Show(text, "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
    }
}
