using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RaldaZa.QD2013.QdViewShare.费用项调整
{
    /// <summary>
    /// The messages, the open document windows and the status line the fee adjustment form uses,
    /// through the program's message box and main window.
    /// </summary>
    public static class FormHelper
    {
        public static void ShowErrorMsg(string text, string caption)
        {
            MessageBoxEx.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }

        public static void ShowInfoMsg(string text, string caption)
        {
            MessageBoxEx.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Asks with OK and Cancel; with selectOkByElegentTimeout the OK button is the default one.
        /// </summary>
        public static DialogResult ShowConfirmMsg(string caption, string text, bool selectOkByElegentTimeout = false)
        {
            return MessageBoxEx.Show(text, caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Question,
                selectOkByElegentTimeout ? MessageBoxDefaultButton.Button1 : MessageBoxDefaultButton.Button2);
        }

        /// <summary>
        /// The main window's document windows; none without a main window.
        /// </summary>
        public static IEnumerable<Form> MdiChildren
        {
            get
            {
                Form main = Global.AppWorkspace as Form;
                return main == null ? Enumerable.Empty<Form>() : main.MdiChildren;
            }
        }

        public static readonly ProgramStatusBar ProgramStatusBar = new ProgramStatusBar();
    }

    /// <summary>
    /// The main window's status line (its first text).
    /// </summary>
    public class ProgramStatusBar
    {
        public string Text1 { get; private set; }

        public void SetText1(string text)
        {
            WriteText1(text);
        }

        public void WriteText1(string text, Color color = default(Color))
        {
            Text1 = text;
            Form main = Global.AppWorkspace as Form;
            if (main == null) return;
            foreach (StatusStrip strip in main.Controls.OfType<StatusStrip>())
            {
                ToolStripItem status = strip.Items["lbStatus"];
                if (status == null) continue;
                status.Text = text;
                if (color != default(Color)) status.ForeColor = color;
            }
        }
    }
}
