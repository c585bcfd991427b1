using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace RaldaZa.QD2013.Main
{
    /// <summary>
    /// The page the main window shows while the licence sign-in runs; its main panel (pnlMain) holds
    /// the page's content and is hidden while the sign-in runs.
    /// </summary>
    public class XjtMainForm : Form
    {
        public Panel pnlMain;

        public XjtMainForm()
        {
            this.Text = RaldaZa.Framework.AppManager.AppInfo.Title;
            this.pnlMain = new Panel();
            this.pnlMain.Dock = DockStyle.Fill;
            this.Controls.Add(this.pnlMain);
        }

        /// <summary>
        /// Shows the page in the window: as a document (Document) it fills the window as its MDI
        /// child; in any other state it floats over it.
        /// </summary>
        public void Show(Form owner, DockState dockState)
        {
            if (dockState == DockState.Document && owner.IsMdiContainer)
            {
                this.MdiParent = owner;
                this.WindowState = FormWindowState.Maximized;
                this.Show();
                return;
            }
            this.Show(owner);
        }
    }
}
