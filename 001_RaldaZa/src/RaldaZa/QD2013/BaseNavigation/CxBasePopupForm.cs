using System.Windows.Forms;

namespace RaldaZa.QD2013.BaseNavigation
{
    /// <summary>
    /// A popup shown beside the cell being typed in: no frame, not in the task bar, and it does not
    /// take the focus from the cell when shown.
    /// </summary>
    public class CxBasePopupForm : Form
    {
        public CxBasePopupForm()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.KeyPreview = true;
        }

        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }
    }
}
