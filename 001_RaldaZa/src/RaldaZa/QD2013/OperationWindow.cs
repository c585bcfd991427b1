using System.Windows.Forms;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// The main window's operation log (AppWorkspace.OperationWindow): a read-only text box whose
    /// text Global.GetVerInfo returns.
    /// </summary>
    public class OperationWindow : TextBox
    {
        public OperationWindow()
        {
            this.Multiline = true;
            this.ReadOnly = true;
        }

        public string LogText
        {
            get { return this.Text; }
        }
    }
}
