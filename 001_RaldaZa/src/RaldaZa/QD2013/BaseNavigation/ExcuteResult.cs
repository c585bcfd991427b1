/*
 * Tells the user about results in message boxes through one shared instance.
 */
using System;
using System.Windows.Forms;

namespace RaldaZa.QD2013.BaseNavigation
{
    /// <summary>
    /// 执行结果提示：把消息或异常告诉用户
    /// </summary>
    public class ExcuteResult
    {
        public static readonly ExcuteResult Instance = new ExcuteResult();

        public void PromptMessage(string message)
        {
            MessageBox.Show(message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public void PromptException(string message, Exception ex)
        {
            // Writes the whole exception text to the log. The user sees only the message.
            RaldaZa.Framework.Core.Logger.Write(ex.ToString());
            MessageBox.Show(message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
