/*
 * A one-way WPF value converter. It wraps the bound value's string form in a one-item list and
 * returns that list serialized by JsonHelper.ToJson. Converting back is not supported.
 */
using System;
using System.Runtime.InteropServices;
using System.Globalization;
using System.Windows.Data;
using QB.Core.Helpers;
using RaldaZa.Framework.Core.Serialization.Json;
using System.Collections.Generic;

namespace QB.Core.Services
{
    [ComVisible(false)]
    public class Conver : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            List<string> list = new List<string>();
            // The value must not be null, because ToString is called on it directly. The list
            // always holds exactly this one entry.
            list.Add(value.ToString());
            return JsonHelper.ToJson(list);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
