/*
 * Shows text in a modal box with one OK button, an information icon and the caption 提示.
 */
namespace RaldaZa.QD2013.QdViewShare.基础数据导航
{
    using System.Windows.Forms;

    /// <summary>
    /// The program's prompt messages.
    /// </summary>
    public static class MessageDialog
    {
        public static void ShowPromptMessage(string message)
        {
            MessageBox.Show(message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
