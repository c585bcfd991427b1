// Stands in for the DevExpress library (DevExpress.Xpf.Core): the called members only, written from the
// program's WPF callers, over WPF's Window and MessageBox. WPF does not run under Mono; these let the WPF
// files compile.
using System.Windows;

namespace DevExpress.Xpf.Core
{
    /// <summary>A dialog window.</summary>
    public class DialogWindow : Window { }

    /// <summary>Message boxes with the program's usual captions and icons.</summary>
    public static class DXMessageBoxHelper
    {
        public static MessageBoxResult Show(string text) { return MessageBox.Show(text); }
        public static MessageBoxResult Show(string text, string caption, MessageBoxButton button) { return MessageBox.Show(text, caption, button); }
        public static MessageBoxResult ShowWarning(string text) { return ShowWarning(text, string.Empty); }
        public static MessageBoxResult ShowWarning(string text, string caption) { return MessageBox.Show(text, caption, MessageBoxButton.OK, MessageBoxImage.Warning); }
        public static MessageBoxResult ShowError(string text) { return MessageBox.Show(text, string.Empty, MessageBoxButton.OK, MessageBoxImage.Error); }
    }
}
