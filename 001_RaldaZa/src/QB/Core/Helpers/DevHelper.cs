using System.Windows;
using System.Windows.Media;

namespace QB.Core.Helpers
{
    /// <summary>
    /// 界面元素查找
    /// </summary>
    public static class DevHelper
    {
        /// <summary>
        /// The nearest ancestor of type T in the visual tree, or null when there is none.
        /// </summary>
        public static T FindVisualParent<T>(DependencyObject child) where T : DependencyObject
        {
            DependencyObject parent = child == null ? null : VisualTreeHelper.GetParent(child);
            while (parent != null && !(parent is T))
                parent = VisualTreeHelper.GetParent(parent);
            return parent as T;
        }
    }
}
