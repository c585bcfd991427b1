/*
 * A one-way WPF value converter that turns a ListViewItem into its 1-based row number within the
 * ListView that contains it.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Controls;
using QB.Core.Helpers;

namespace QB.Core.Services
{
    [ComVisible(false)]
    public class ConverListViewIndex : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type TargetType, object parameter, System.Globalization.CultureInfo culture)
        {
            ListViewItem item = value as ListViewItem;
            // The owning ListView is found by walking up the visual tree from the item. The value
            // is expected to be a ListViewItem placed inside a ListView.
            ListView listView = DevHelper.FindVisualParent<ListView>(item);
            // IndexFromContainer is 0-based, so the first row gives 0 + 1 = 1. An item that the
            // generator does not know gives -1 + 1 = 0.
            int index = listView.ItemContainerGenerator.IndexFromContainer(item) + 1;
            return index;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
