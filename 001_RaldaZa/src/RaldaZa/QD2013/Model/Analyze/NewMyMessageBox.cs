using System.Windows.Forms;

namespace RaldaZa.QD2013.Model.Analyze
{
    /// <summary>
    /// The analysis's messages to the user.
    /// </summary>
    public static class NewMyMessageBox
    {
        /// <summary>
        /// Shows the message, its caption the item it is about.
        /// </summary>
        public static void OkTopIs(string message, string caption)
        {
            MessageBox.Show(message, caption);
        }
    }
}
