using System;
using System.Windows.Forms;

namespace RaldaZa.Framework.UIBase.XtraForms
{
    /// <summary>
    /// The kind of a message the windows show: it picks the box's caption and icon.
    /// </summary>
    public enum MessageState
    {
        OK,
        Warning,
        Error,
    }

    /// <summary>
    /// The windows' messages: a box with the text (caption and icon after its kind), and the log of a failure.
    /// </summary>
    public static class MessageWorkFrm
    {
        public static DialogResult ShowMessageFrom(string text, MessageState state = MessageState.OK)
        {
            switch (state)
            {
                case MessageState.Error:
                    return MessageBox.Show(text, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                case MessageState.Warning:
                    return MessageBox.Show(text, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                default:
                    return MessageBox.Show(text, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Writes the failure to the program's log.
        /// </summary>
        public static void WriteException(Exception ex)
        {
            RaldaZa.Framework.Core.Log.Write(ex, ex.ToString(), RaldaZa.Framework.Core.LogLevels.Error);
        }
    }
}
