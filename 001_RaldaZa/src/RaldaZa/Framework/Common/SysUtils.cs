/*
 * Central helpers for message boxes and a text prompt. Init stores an application window. Until
 * that is set, every Show overload falls back to the standard WinForms MessageBox with no owner;
 * once it is set, they use the DevExpress XtraMessageBox with an owner. Overloads without a window
 * argument pass the stored window as owner, and overloads with one pass theirs through. Each
 * wrapper fixes the buttons and icon for its kind of message, then returns either the raw
 * DialogResult or a bool. InputBox forwards to InputBoxFrm, and ProcessSecurity turns a thrown
 * exception into a return value.
 */
using System;
using System.Windows.Forms;
using DxMsgBox = DevExpress.XtraEditors.XtraMessageBox;

namespace RaldaZa.Framework.Common
{
    /// <summary>
    /// 系统工具类
    /// </summary>
    public static class SysUtils
    {
        #region 1.信息提示框

        /// <summary>
        /// Static, so every caller sees the same window. It stays null until Init runs.
        /// </summary>
        private static IWin32Window _app;

        /// <summary>
        /// Call this once the main window exists. Passing null switches every Show overload back to
        /// the plain MessageBox.
        /// </summary>
        public static void Init(IWin32Window app)
        {
            _app = app;
        }


        /// <summary>
        /// Owner-less overload: the stored window, not one from the caller, owns the DevExpress
        /// box.
        /// </summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            IWin32Window owner = null;
            // Without a stored window, the plain MessageBox is used with no owner. Otherwise the
            // stored window owns the DevExpress box.
            if (_app == null)
                return MessageBox.Show(text, caption, buttons, icon);
            owner = _app;

            return DxMsgBox.Show(owner, text, caption, buttons, icon);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // The owner argument is honoured only on the DevExpress path. Before Init it is
            // ignored and the plain MessageBox appears unowned.
            if (_app == null)
                return MessageBox.Show(text, caption, buttons, icon);

            return DxMsgBox.Show(owner, text, caption, buttons, icon);
        }

        /// <summary>
        /// Used by the CxMsgYes overloads to choose which button has initial focus. It follows the
        /// same fallback rule as the other Show overloads.
        /// </summary>
        internal static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defButton)
        {
            if (_app == null)
                return MessageBox.Show(text, caption, buttons, icon, defButton);

            return DxMsgBox.Show(owner, text, caption, buttons, icon, defButton);
        }

        /// <summary>
        /// 创芯信息
        /// </summary>
        public static void ShowCxMsg(string message, string caption = "晨曦提示")
        {
            IWin32Window owner = null;
            if (_app == null)
                owner = new Form { TopMost = true };
            else
                owner = _app;
            // There is always a single OK button, so the DialogResult is discarded.
            Show(owner, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        /// <summary>
        ///  创芯信息
        /// </summary>
        public static void ShowCxMsg(IWin32Window window, string message, string caption = "晨曦提示")
        {
            // The window is used as owner only after Init; see Show.
            Show(window, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        /// <summary>
        /// 创芯错误
        /// </summary>
        public static void CxMsgError(string message, string caption = "晨曦提示")
        {
            IWin32Window owner = null;
            if (_app == null)
                owner = new Form { TopMost = true };
            else
                owner = _app;
            Show(owner, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        /// <summary>
        /// 创芯错误
        /// </summary>
        public static void CxMsgError(IWin32Window window, string message, string caption = "晨曦提示")
        {
            Show(window, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        /// <summary>
        /// 创芯警告
        /// </summary>
        public static void CxMsgWarning(string message, string caption = "晨曦提示")
        {
            IWin32Window owner = null;
            if (_app == null)
                owner = new Form { TopMost = true };
            else
                owner = _app;
            Show(owner, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        /// <summary>
        /// 创芯警告
        /// </summary>
        public static void CxMsgWarning(IWin32Window window, string message, string caption = "晨曦提示")
        {
            Show(window, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        /// <summary>
        /// 创芯感叹
        /// </summary>
        public static void CxMsgAsterisk(string message, string caption = "晨曦提示")
        {
            IWin32Window owner = null;
            if (_app == null)
                owner = new Form { TopMost = true };
            else
                owner = _app;
            // Asterisk has no window overload, so this icon is available only through this
            // owner-less form.
            Show(owner, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        /// <summary>
        /// 创芯询问
        /// </summary>
        public static DialogResult CxMsgQuestion(string message, string caption = "晨曦提示")
        {
            IWin32Window owner = null;
            if (_app == null)
                owner = new Form { TopMost = true };
            else
                owner = _app;
            // Returns the raw DialogResult, OK or Cancel, for callers that compare it themselves.
            return Show(owner, message, caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
        }
        /// <summary>
        /// 创芯询问确认
        /// </summary>
        public static bool CxMsgOk(string text, string caption = "晨曦提示", MessageBoxIcon icon = MessageBoxIcon.Question)
        {
            IWin32Window owner = null;
            if (_app == null)
                owner = new Form { TopMost = true };
            else
                owner = _app;
            var confirmResult = Show(owner, text, caption, MessageBoxButtons.OKCancel, icon);
            // Anything but OK, including Cancel, becomes false.
            return confirmResult == DialogResult.OK;

        }
        /// <summary>
        /// 创芯询问确认
        /// </summary>
        public static bool CxMsgOk(IWin32Window window, string text, string caption = "晨曦提示", MessageBoxIcon icon = MessageBoxIcon.Question)
        {
            // In the window overload the caller picks the icon, with Question as the default. The
            // result is true only for OK.
            var confirmResult = Show(window, text, caption, MessageBoxButtons.OKCancel, icon);
            return confirmResult == DialogResult.OK;
        }
        /// <summary>
        /// 创芯询问
        /// </summary>
        public static bool CxMsgYes(string text, string caption = "晨曦提示", MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1)
        {
            IWin32Window owner = null;
            if (_app == null)
                owner = new Form { TopMost = true };
            else
                owner = _app;
            // The string overload always uses the Question icon; only the window overload lets the
            // icon vary. Button1 focuses Yes and Button2 focuses No.
            var confirmResult = Show(owner, text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, defaultButton);
            return confirmResult == DialogResult.Yes;

        }
        /// <summary>
        /// 创芯询问
        /// </summary>
        public static bool CxMsgYes(IWin32Window window, string text, string caption = "晨曦提示", MessageBoxIcon icon = MessageBoxIcon.Question, MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1)
        {
            // True only when Yes was chosen; No gives false.
            var confirmResult = Show(window, text, caption, MessageBoxButtons.YesNo, icon, defaultButton);
            return confirmResult == DialogResult.Yes;

        }
        /// <summary>
        /// 创芯询问确认
        /// </summary>
        public static DialogResult ShowCxMsgOk(string text, string caption = "晨曦提示")
        {
            IWin32Window owner = null;
            if (_app == null)
                owner = new Form { TopMost = true };
            else
                owner = _app;
            return Show(owner, text, caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

        }
        /// <summary>
        /// 创芯确认提示
        /// </summary>
        public static DialogResult ShowCxMsgYes(IWin32Window window, string text, string caption = "晨曦提示")
        {
            // Unlike CxMsgYes, this returns the DialogResult, Yes or No, instead of a bool.
            return Show(window, text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
        public static DialogResult ShowCxMsgYes(string text, string caption = "晨曦提示")
        {
            IWin32Window owner = null;
            if (_app == null)
                owner = new Form { TopMost = true };
            else
                owner = _app;
            // Same dialog as the window overload above, but owned by the stored window once Init
            // has run.
            return Show(owner, text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
        public static DialogResult CxMsgYesNoCancel(string text, string caption = "晨曦提示")
        {
            IWin32Window owner = null;
            if (_app == null)
                owner = new Form { TopMost = true };
            else
                owner = _app;
            // Three-way result of Yes, No or Cancel, so callers can tell declining apart from
            // backing out.
            return Show(owner, text, caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }
        public static DialogResult CxMsgYesNoCancel(IWin32Window window, string text, string caption = "晨曦提示")
        {
            return Show(window, text, caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }
        #endregion

        /// <summary>
        /// 输入提示框
        /// </summary>
        public static string InputBox(string title, string prompt, string value = "", Func<string, bool> checkFunc = null)
        {
            // This resolves to the string-returning ShowInputBox, so a cancelled prompt and an
            // empty entry both come back as an empty string.
            return InputBoxFrm.ShowInputBox(title, prompt, value, checkFunc);
        }

        /// <summary>
        /// Runs the action and hands back what it threw instead of throwing it: the exception, or
        /// null when the action finished.
        /// </summary>
        public static object ProcessSecurity(Action action)
        {
            try
            {
                action();
                return null;
            }
            catch (Exception ex)
            {
                // Any exception type is caught and returned as object. Callers test for null and
                // cast to Exception to read it.
                return ex;
            }
        }
    }
}
