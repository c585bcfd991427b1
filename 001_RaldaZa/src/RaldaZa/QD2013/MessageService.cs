using System.Windows.Forms;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// The bill view's commands' messages: a note to read (OK) and a question answered Yes or No.
    /// </summary>
    public static class MessageService
    {
        public static void ShowMessage(string message)
        {
            MessageBox.Show(message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static bool AskQuestion(string question)
        {
            return MessageBox.Show(question, "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }
    }
}
