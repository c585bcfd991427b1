using System.Drawing;
using System.Windows.Forms;

namespace RaldaZa.Framework.Core.WinForm.WaitForm
{
    /// <summary>
    /// The small borderless form <see cref="Wait2"/> shows while work runs: a caption over a
    /// description. Its Text is the description.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public class WaitForm2 : Form
    {
        private readonly Label lblCaption;

        private readonly Label lblText;

        public WaitForm2()
        {
            lblText = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
            lblCaption = new Label { Dock = DockStyle.Top, Height = 24, TextAlign = ContentAlignment.MiddleCenter };
            lblCaption.Font = new Font(lblCaption.Font, FontStyle.Bold);
            Controls.Add(lblText);
            Controls.Add(lblCaption);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(320, 80);
        }

        /// <summary>
        /// The window the form belongs to; null for none.
        /// </summary>
        public new IWin32Window Parent { get; set; }

        public string Caption
        {
            get { return lblCaption.Text; }
            set { lblCaption.Text = value; }
        }

        public override string Text
        {
            get { return lblText == null ? base.Text : lblText.Text; }
            set
            {
                if (lblText != null)
                {
                    lblText.Text = value;
                }
            }
        }
    }
}
