/*
 * Turns an integer nesting level into a GridLength by multiplying LevelWidth's value, keeping its
 * unit type; ConvertBack leaves the source unchanged.
 */
using System;
using System.Windows.Data;
using System.Windows;

namespace QB.Core.Services
{
    public class LevelConverter : System.Windows.Data.IValueConverter
    {
        public GridLength LevelWidth { get; set; }
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Any value that is not a boxed int counts as level 0, so with LevelWidth of 20
            // pixels, level 3 gives 60 pixels and null gives 0.
            var level = value is int ? (int)value : 0;
            return new GridLength(level * LevelWidth.Value, LevelWidth.GridUnitType);
        }
        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
