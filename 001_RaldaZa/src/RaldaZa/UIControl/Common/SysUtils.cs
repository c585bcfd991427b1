/*
 * Wraps MessageBox.Show for information, error, warning, exclamation and yes/no prompts. Most
 * wrappers first append the message and a timestamp to a per-day, per-caption log file under
 * PathDefine.TEMP_LOG_DIR. The file name is the caption behind a one-character prefix for the
 * kind: i for information, x for errors, p for warnings and ▲ for questions. Each kind and caption
 * combination therefore gets its own file. Logging sits inside an empty catch, so a failed write
 * never stops the dialog from showing. Overloads without a window pass null or omit the owner,
 * giving an ownerless dialog.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

namespace RaldaZa.UIControl.Common
{
	/// <summary>
	/// 自定義的消息框的工具包，統一都輸出到日志文件中
	/// </summary>
	internal static class SysUtils
	{
		/// <summary>
		/// 顯示消息
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			// Plain pass-through: unlike the Cx helpers below, neither Show overload writes to the
			// log.
			return MessageBox.Show(text, caption, buttons, icon);
		}

		/// <summary>
		/// 顯示消息在指定窗體上
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return MessageBox.Show(owner, text, caption, buttons, icon);
		}

		/// <summary>
		/// 顯示一般性的訊息
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ShowCxMsg(string message, string caption = "晨曦提示")
		{
			// Passing null as the window makes the dialog ownerless; logging still happens in the
			// other overload.
			ShowCxMsg(null, message, caption);
		}

		/// <summary>
		/// 顯示一般性的訊息
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ShowCxMsg(IWin32Window window, string message, string caption = "晨曦提示")
		{
			//保存到日志文件中
			try
			{
				// The folder is <TEMP_LOG_DIR>\<yyyy-MM-dd>, so each calendar day gets its own
				// folder. For the caption "Save", the file becomes that folder plus \iSave.txt.
				string path = string.Format("{0}\\{1}", PathDefine.TEMP_LOG_DIR, DateTime.Now.ToString("yyyy-MM-dd"));
				var msgfile = "\\i" + caption + ".txt";

				// CreateDirectory also builds any missing parent folders, so TEMP_LOG_DIR itself
				// need not exist yet.
				if (!Directory.Exists(path))
					Directory.CreateDirectory(path);

				// Later entries are appended after a blank line, and a file's first entry has no
				// leading separator. The timestamp uses DateTime's default string form for the
				// current culture.
				if (File.Exists(path + msgfile))
					File.AppendAllText(path + msgfile, "\r\n\r\n" + DateTime.Now + ": " + message);
				else
					File.WriteAllText(path + msgfile, DateTime.Now + ": " + message);
			}
			catch { }

			// The caption is also part of the file name. A caption with characters not allowed in
			// file names makes the write fail silently, and only the dialog appears.
			MessageBox.Show(window, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// 顯示錯誤訊息
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CxMsgError(string message, string caption = "晨曦提示")
		{
			CxMsgError(null, message, caption);
		}

		/// <summary>
		/// 顯示錯誤訊息
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CxMsgError(IWin32Window window, string message, string caption = "晨曦提示")
		{
			//保存到日志文件中
			try
			{
				string path = string.Format("{0}\\{1}", PathDefine.TEMP_LOG_DIR, DateTime.Now.ToString("yyyy-MM-dd"));
				// x marks errors, so error messages with a given caption collect apart from
				// information messages with the same caption.
				var errfile = "\\x" + caption + ".txt";

				if (!Directory.Exists(path))
					Directory.CreateDirectory(path);

				if (File.Exists(path + errfile))
					File.AppendAllText(path + errfile, "\r\n\r\n" + DateTime.Now + ": " + message);
				else
					File.WriteAllText(path + errfile, DateTime.Now + ": " + message);
			}
			catch { }

			// Shown after the log attempt, so the entry exists while the dialog is still open.
			MessageBox.Show(window, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		/// <summary>
		/// 顯示警告消息
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CxMsgWarning(string message, string caption = "晨曦提示")
		{
			CxMsgWarning(null, message, caption);
		}

		/// <summary>
		/// 顯示警告消息
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CxMsgWarning(IWin32Window window, string message, string caption = "晨曦提示")
		{
			//保存到日志文件中
			try
			{
				string path = string.Format("{0}\\{1}", PathDefine.TEMP_LOG_DIR, DateTime.Now.ToString("yyyy-MM-dd"));
				// p marks warnings. Apart from the prefix and the Warning icon, this mirrors
				// CxMsgError.
				var warningfile = "\\p" + caption + ".txt";

				if (!Directory.Exists(path))
					Directory.CreateDirectory(path);

				if (File.Exists(path + warningfile))
					File.AppendAllText(path + warningfile, "\r\n\r\n" + DateTime.Now + ": " + message);
				else
					File.WriteAllText(path + warningfile, DateTime.Now + ": " + message);
			}
			catch { }

			MessageBox.Show(window, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);

		}

		/// <summary>
		/// 顯示一個帶叹喏的消息對話框
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CxMsgAsterisk(string message, string caption = "晨曦提示")
		{
			//保存到日志文件中
			try
			{
				string path = string.Format("{0}\\{1}", PathDefine.TEMP_LOG_DIR, DateTime.Now.ToString("yyyy-MM-dd"));
				// Logs into the same i-prefixed file as ShowCxMsg, so information and exclamation
				// messages with one caption mix in one file.
				var warningfile = "\\i" + caption + ".txt";

				if (!Directory.Exists(path))
					Directory.CreateDirectory(path);

				if (File.Exists(path + warningfile))
					File.AppendAllText(path + warningfile, "\r\n\r\n" + DateTime.Now + ": " + message);
				else
					File.WriteAllText(path + warningfile, DateTime.Now + ": " + message);
			}
			catch { }

			// This method has no owner overload and passes no window. It uses the Exclamation
			// icon, not Asterisk.
			MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}

		/// <summary>
		/// 顯示一个帶問號的是非消息框
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult CxMsgQuestion(string message, string caption = "晨曦提示")
		{
			//保存到日志文件中
			try
			{
				string path = string.Format("{0}\\{1}", PathDefine.TEMP_LOG_DIR, DateTime.Now.ToString("yyyy-MM-dd"));
				// ▲ marks every yes/no and yes/no/cancel prompt. Only the question is logged, not
				// the button the user picks.
				var warningfile = "\\▲" + caption + ".txt";

				if (!Directory.Exists(path))
					Directory.CreateDirectory(path);

				if (File.Exists(path + warningfile))
					File.AppendAllText(path + warningfile, "\r\n\r\n" + DateTime.Now + ": " + message);
				else
					File.WriteAllText(path + warningfile, DateTime.Now + ": " + message);
			}
			catch { }

			// The DialogResult is returned as is, so callers compare it with Yes or No themselves.
			return MessageBox.Show(message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
		}

		/// <summary>
		/// 顯示一个確定按鈕信息框
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool CxMsgOk(string text, string caption = "晨曦提示", MessageBoxIcon icon = MessageBoxIcon.Question)
		{
			// Not logged. The default icon is Question even though only an OK button is shown.
			return MessageBox.Show(text, caption, MessageBoxButtons.OK, icon) == DialogResult.OK;
		}


		/// <summary>
		/// 顯示一個確定按鈕的消息框
		/// </summary>
		/// <param name="window">誰彈出的消息框</param>
		/// <param name="text">顯示的內容</param>
		/// <param name="caption">標題</param>
		/// <param name="icon">使用的图标</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool CxMsgOk(IWin32Window window, string text, string caption = "晨曦提示", MessageBoxIcon icon = MessageBoxIcon.Question)
		{
			return MessageBox.Show(window, text, caption, MessageBoxButtons.OK, icon) == DialogResult.OK;
		}

		/// <summary>
		/// 顯示一個帶是否的問題的消息框，比如是否刪除等
		/// </summary>
		/// <returns>是否傳回真</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool CxMsgYes(IWin32Window window, string text, string caption = "晨曦提示", MessageBoxIcon icon = MessageBoxIcon.Question)
		{
			//保存到日志文件中
			try
			{
				string path = string.Format("{0}\\{1}", PathDefine.TEMP_LOG_DIR, DateTime.Now.ToString("yyyy-MM-dd"));
				// Unlike the other prompts, this overload shows the caller's icon, defaulting to
				// Question.
				var warningfile = "\\▲" + caption + ".txt";

				if (!Directory.Exists(path))
					Directory.CreateDirectory(path);

				if (File.Exists(path + warningfile))
					File.AppendAllText(path + warningfile, "\r\n\r\n" + DateTime.Now + ": " + text);
				else
					File.WriteAllText(path + warningfile, DateTime.Now + ": " + text);
			}
			catch { }

			// Only Yes gives true; No gives false.
			return MessageBox.Show(window, text, caption, MessageBoxButtons.YesNo, icon) == DialogResult.Yes;
		}

		/// <summary>
		/// 顯示一個帶是否的問題的消息框，比如是否刪除等
		/// </summary>
		/// <returns>是否傳回真</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool CxMsgYes(string text, string caption = "晨曦提示", MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1)
		{
			//保存到日志文件中
			try
			{
				string path = string.Format("{0}\\{1}", PathDefine.TEMP_LOG_DIR, DateTime.Now.ToString("yyyy-MM-dd"));
				var warningfile = "\\▲" + caption + ".txt";

				if (!Directory.Exists(path))
					Directory.CreateDirectory(path);

				if (File.Exists(path + warningfile))
					File.AppendAllText(path + warningfile, "\r\n\r\n" + DateTime.Now + ": " + text);
				else
					File.WriteAllText(path + warningfile, DateTime.Now + ": " + text);
			}
			catch { }

			// defaultButton picks which button has focus first, so Button2 makes Enter answer No.
			return MessageBox.Show(text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, defaultButton) == DialogResult.Yes;
		}


		/// <summary>
		/// 顯示一個確定按鈕信息框
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowCxMsgOk(string text, string caption = "晨曦提示")
		{
			//保存到日志文件中
			try
			{
				string path = string.Format("{0}\\{1}", PathDefine.TEMP_LOG_DIR, DateTime.Now.ToString("yyyy-MM-dd"));
				// Logs to the i file like ShowCxMsg, but shows an ownerless Information box and
				// returns its DialogResult.
				var warningfile = "\\i" + caption + ".txt";

				if (!Directory.Exists(path))
					Directory.CreateDirectory(path);

				if (File.Exists(path + warningfile))
					File.AppendAllText(path + warningfile, "\r\n\r\n" + DateTime.Now + ": " + text);
				else
					File.WriteAllText(path + warningfile, DateTime.Now + ": " + text);
			}
			catch { }

			return MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// Yes/no prompt with an owner window. It logs to the ▲ file and returns the raw
		/// DialogResult instead of a bool, unlike CxMsgYes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowCxMsgYes(IWin32Window window, string text, string caption = "晨曦提示")
		{
			//保存到日志文件中
			try
			{
				string path = string.Format("{0}\\{1}", PathDefine.TEMP_LOG_DIR, DateTime.Now.ToString("yyyy-MM-dd"));
				var warningfile = "\\▲" + caption + ".txt";

				if (!Directory.Exists(path))
					Directory.CreateDirectory(path);

				if (File.Exists(path + warningfile))
					File.AppendAllText(path + warningfile, "\r\n\r\n" + DateTime.Now + ": " + text);
				else
					File.WriteAllText(path + warningfile, DateTime.Now + ": " + text);
			}
			catch { }

			return MessageBox.Show(window, text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
		}

		/// <summary>
		/// Same as the overload above but with no owner window.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowCxMsgYes(string text, string caption = "晨曦提示")
		{
			//保存到日志文件中
			try
			{
				string path = string.Format("{0}\\{1}", PathDefine.TEMP_LOG_DIR, DateTime.Now.ToString("yyyy-MM-dd"));
				var warningfile = "\\▲" + caption + ".txt";

				if (!Directory.Exists(path))
					Directory.CreateDirectory(path);

				if (File.Exists(path + warningfile))
					File.AppendAllText(path + warningfile, "\r\n\r\n" + DateTime.Now + ": " + text);
				else
					File.WriteAllText(path + warningfile, DateTime.Now + ": " + text);
			}
			catch { }

			return MessageBox.Show(text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
		}


		/// <summary>
		/// 顯示一個帶3個按鈕的對話框，分別對應- 是 否 取消 分別對應各自的結果
		/// ，取消則表示什麼也不做
		/// </summary>
		/// <returns>
		///	按鈕依次對應-是 否 取消	分別對應結果為真 假 無
		///</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult CxMsgYesNoCancel(string text, string caption = "晨曦提示")
		{
			//保存到日志文件中
			try
			{
				string path = string.Format("{0}\\{1}", PathDefine.TEMP_LOG_DIR, DateTime.Now.ToString("yyyy-MM-dd"));
				var warningfile = "\\▲" + caption + ".txt";

				if (!Directory.Exists(path))
					Directory.CreateDirectory(path);

				// The log write runs on a new thread, so file access does not hold up the dialog.
				// The folder is still created first on the calling thread.
				new Thread(() => {
					// The outer catch cannot see exceptions thrown on the other thread, so this
					// inner catch is needed. An unhandled exception there would end the process.
					try
					{
						if (File.Exists(path + warningfile))
							File.AppendAllText(path + warningfile, "\r\n\r\n" + DateTime.Now + ": " + text);
						else
							File.WriteAllText(path + warningfile, DateTime.Now + ": " + text);
					}
					catch { }
				}).Start();
			}
			catch { }

			// Returns Yes, No or Cancel unchanged; Esc or closing the box gives Cancel.
			return MessageBox.Show(text, caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
		}

		/// <summary>
		///  顯示一個帶3個按鈕的對話框，分別對應- 是 否 取消 分別對應各自的結果
		///  ，取消則表示什麼也不做
		/// </summary>
		/// <returns>
		///	按鈕依次對應-是 否 取消	分別對應結果為真 假 無
		///</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult CxMsgYesNoCancel(IWin32Window window, string text, string caption = "晨曦提示")
		{
			//保存到日志文件中
			try
			{
				string path = string.Format("{0}\\{1}", PathDefine.TEMP_LOG_DIR, DateTime.Now.ToString("yyyy-MM-dd"));
				var warningfile = "\\▲" + caption + ".txt";

				if (!Directory.Exists(path))
					Directory.CreateDirectory(path);

				// As in the ownerless overload, the write goes to a separate thread and its
				// failures are swallowed there.
				new Thread(() =>
				{
					try
					{
						if (File.Exists(path + warningfile))
							File.AppendAllText(path + warningfile, "\r\n\r\n" + DateTime.Now + ": " + text);
						else
							File.WriteAllText(path + warningfile, DateTime.Now + ": " + text);
					}
					catch { }
				}).Start();
			}
			catch { }

			return MessageBox.Show(window, text, caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
		}
	}
}
