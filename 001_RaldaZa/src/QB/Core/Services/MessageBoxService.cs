using System.Windows;

namespace QB.Core.Services
{
    /// <summary>
    /// A view model's message box: text under a caption.
    /// </summary>
    public class MessageBoxService
    {
        public void ShowMessage(string message, string caption)
        {
            MessageBox.Show(message, caption);
        }
    }
}
