/*
 * A fixed-size dialog holding one docked browser control, used to show an HTML string and wait
 * until the user closes it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace RaldaZa.QD2013.Main
{
    /// <summary>
    /// Shows the sign-in's news (HTML) in a browser dialog.
    /// </summary>
    public class LoginWebBrowserDialog : Form
    {
        private readonly WebBrowser webBrowser;

        public LoginWebBrowserDialog()
        {
            this.Text = "消息";
            this.ClientSize = new Size(640, 480);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.webBrowser = new WebBrowser();
            this.webBrowser.Dock = DockStyle.Fill;
            this.Controls.Add(this.webBrowser);
        }

        public void ShowHtmlNews(string html)
        {
            // The HTML is set before ShowDialog, which blocks the caller until the dialog closes.
            this.webBrowser.DocumentText = html;
            this.ShowDialog();
        }
    }
}
