/*
 * Declares the fields of a wait form: a panel, two labels, a picture box, a component container
 * and a public parent window reference.
 */
using System.Windows.Forms;

namespace RaldaZa.Framework.Core.WinForm.WaitForm
{
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public partial class WaitForm22 : Form
    {
        public IWin32Window parent;

        private System.ComponentModel.IContainer components;

        private Panel pnlClient;

        private Label lblText;

        private PictureBox picBoxWait;

        private Label lblCaption;
    }
}
