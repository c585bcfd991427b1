using System.Windows.Forms;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// The prompts the commands show the user.
    /// </summary>
    public static class CxMsg
    {
        /// <summary>
        /// A notice with the OK button (提示).
        /// </summary>
        public static DialogResult Info(string text)
        {
            return MessageBox.Show(text, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
