/*
 * Wraps DevExpress XtraMessageBox dialogs in fixed button and icon combinations that share a
 * default caption. Most helpers delegate to the five-argument Show, which uses the owner-taking
 * XtraMessageBox overload only when a window is supplied. The helpers named Show… and
 * CxMsgYesNoCancel return the raw DialogResult. CxMsgOk and CxMsgYes reduce it to a bool that is
 * true only for OK or Yes. The text-only CxMsgYes is the one helper that calls XtraMessageBox
 * directly, since Show has no default-button parameter.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace RaldaZa.Framework.FileRecycle.Common
{
    /// <summary>
    /// 系统工具类
    /// </summary>
    internal static class SysUtils
    {

        /// <summary>
        /// Almost every dialog in this class ends up here, so the box type and owner handling are set in
        /// one place.
        /// </summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(null, text, caption, buttons, icon);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // A null owner selects the overload without an owner argument; any other window is
            // passed through as the dialog's owner.
            if (owner == null){ 
                return XtraMessageBox.Show(text, caption, buttons, icon);
            }else{
                return XtraMessageBox.Show(owner, text, caption, buttons, icon);
            }
         }

        /// <summary>
        /// 显示晨曦提示
        /// </summary>
        /// <param name="message">消息</param>
        public static void ShowCxMsg(string message, string caption = "晨曦提示")
        {
            ShowCxMsg(null, message, caption);
        }

        /// <summary>
        /// 显示晨曦提示
        /// </summary>
        /// <param name="window">当前的窗口</param>
        /// <param name="message">消息</param>
        public static void ShowCxMsg(IWin32Window window, string message, string caption = "晨曦提示")
        {
            // MessageBoxIcon.Asterisk and Information share the same enum value, so this helper
            // and CxMsgAsterisk show the same icon.
            Show(window, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// 显示晨曦错误提示
        /// </summary>
        /// <param name="message">消息</param>
        public static void CxMsgError(string message, string caption = "晨曦提示")
        {
            CxMsgError(null, message, caption);
        }

        /// <summary>
        /// 显示晨曦错误提示
        /// </summary>
        /// <param name="window">window</param>
        /// <param name="message">消息</param>
        public static void CxMsgError(IWin32Window window, string message, string caption = "晨曦提示")
        {
            Show(window, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// 显示晨曦警告提示
        /// </summary>
        /// <param name="message">消息</param>
        public static void CxMsgWarning(string message, string caption = "晨曦提示")
        {
            CxMsgWarning(null, message, caption);
        }

        /// <summary>
        /// 显示警告提示
        /// </summary>
        /// <param name="window">window</param>
        /// <param name="message">消息</param>
        public static void CxMsgWarning(IWin32Window window, string message, string caption = "晨曦提示")
        {
            Show(window, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 显示信息提示
        /// </summary>
        /// <param name="message"></param>
        /// <param name="caption"></param>
        public static void CxMsgAsterisk(string message, string caption = "晨曦提示")
        {
            // There is no window overload, so this box is never given an owner.
            Show(null, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 显示询问提示
        /// </summary>
        /// <param name="message">消息</param>
        public static DialogResult CxMsgQuestion(string message, string caption = "晨曦提示")
        {
            // Returns DialogResult.Yes or No; callers compare it themselves.
            return Show(null, message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        /// <summary>
        /// 显示提示 OK/CANCEL
        /// </summary>
        /// <param name="text">消息</param>
        public static bool CxMsgOk(string text, string caption = "晨曦提示", MessageBoxIcon icon = MessageBoxIcon.Question)
        {
            return CxMsgOk(null, text, caption, icon);
        }

        /// <summary>
        /// 显示提示 OK/CANCEL
        /// </summary>
        /// <param name="text">消息</param>
        public static bool CxMsgOk(IWin32Window window, string text, string caption = "晨曦提示", MessageBoxIcon icon= MessageBoxIcon.Question)
        {
            var dialogResult = Show(window, text, caption, MessageBoxButtons.OKCancel, icon);
            // Any result other than OK, such as Cancel, gives false.
            return dialogResult == DialogResult.OK;
        }

        /// <summary>
        /// 显示提示 YES/NO
        /// </summary>
        /// <param name="text">消息</param>
        public static bool CxMsgYes(IWin32Window window, string text, string caption = "晨曦提示", MessageBoxIcon icon = MessageBoxIcon.Question)
        {
            // Goes through ShowCxMsgYes, so the dialog uses the Question icon with Yes/No buttons,
            // and the result is true only for Yes.
            return ShowCxMsgYes(window, text, caption) == System.Windows.Forms.DialogResult.Yes;
        }

        /// <summary>
        /// 显示提示 YES/NO
        /// </summary>
        /// <param name="text">消息</param>
        public static bool CxMsgYes(string text, string caption = "晨曦提示", MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1)
        {
            // Bypasses Show to pass defaultButton, which picks the button focused when the box
            // opens: Button1 is Yes and Button2 is No.
            return XtraMessageBox.Show(text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, defaultButton) == System.Windows.Forms.DialogResult.Yes;
        }

        public static DialogResult ShowCxMsgOk(string text, string caption = "晨曦提示")
        {
            // Returns the raw OK or Cancel result, whereas CxMsgOk turns it into a bool.
            return Show(null, text, caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
        }

        public static DialogResult ShowCxMsgYes(IWin32Window window, string text, string caption = "晨曦提示")
        {
            return Show(window, text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        public static DialogResult ShowCxMsgYes(string text, string caption = "晨曦提示")
        {
            return ShowCxMsgYes(null, text, caption);
        }

        public static DialogResult CxMsgYesNoCancel(string text, string caption = "晨曦提示")
        {
            return CxMsgYesNoCancel(null, text, caption);
        }

        public static DialogResult CxMsgYesNoCancel(IWin32Window window, string text, string caption = "晨曦提示")
        {
            // Three-way choice: callers must handle Cancel separately from No.
            return Show(window, text, caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }
    }
}
