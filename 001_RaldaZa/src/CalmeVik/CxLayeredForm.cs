using System.Windows.Forms;

namespace CalmeVik
{
    /// <summary>
    /// A borderless window the program draws itself (the cloud report's windows), centred on the
    /// screen.
    /// </summary>
    public class CxLayeredForm : Form
    {
        public CxLayeredForm()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ShowInTaskbar = false;
        }
    }
}
