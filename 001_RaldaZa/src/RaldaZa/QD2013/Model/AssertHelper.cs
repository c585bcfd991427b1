using System.Windows.Forms;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Tells the user of a problem.
    /// </summary>
    public static class AssertHelper
    {
        /// <summary>
        /// Shows message to the user in a message box.
        /// </summary>
        public static void Alert(string message)
        {
            MessageBox.Show(message);
        }
    }
}
