using System;
using System.Globalization;
using System.IO;
using System.Linq;
using RaldaZa.QD2013.Data.Common;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QdViewShare.费用项调整
{
    /// <summary>
    /// How the fee adjustment reads the values of a check file: named values, dates, names, folders.
    /// </summary>
    public static class KzjCheckValueExtensions
    {
        /// <summary>
        /// The named value as a whole number; 0 when there is none or it is no number.
        /// </summary>
        public static int AsInt(this KeyValueProp prop)
        {
            int value;
            return prop != null && prop.Value != null && int.TryParse(Convert.ToString(prop.Value, CultureInfo.InvariantCulture), out value) ? value : 0;
        }

        /// <summary>
        /// The named value as the original fee table it names.
        /// </summary>
        public static OriginalProjection AsOriginalProjection(this KeyValueProp prop)
        {
            return new OriginalProjection { Value = prop == null ? null : prop.Value };
        }

        /// <summary>
        /// The text as a date; null when it is none.
        /// </summary>
        public static DateTime? AsDateTime(this string text)
        {
            DateTime value;
            return DateTime.TryParse(text, out value) ? value : (DateTime?)null;
        }

        /// <summary>
        /// The text with its characters in reverse order (names are kept so in a check file).
        /// </summary>
        public static string ReverseString(this string text)
        {
            if (text == null) return null;
            char[] chars = text.ToCharArray();
            Array.Reverse(chars);
            return new string(chars);
        }

        /// <summary>
        /// The text decrypted with the program's own key; "" when it is no such text.
        /// </summary>
        public static string DecryptString(this string text)
        {
            if (string.IsNullOrEmpty(text)) return "";
            return CryptUtils.DecryptString(text, false) ?? "";
        }

        /// <summary>
        /// The name of the project folder (the folder's parent) of a unit's folder.
        /// </summary>
        public static string FileProjDirNamePath(this string folder)
        {
            if (string.IsNullOrEmpty(folder)) return "";
            string parent = Path.GetDirectoryName(folder.TrimEnd(Path.DirectorySeparatorChar));
            return parent == null ? "" : Path.GetFileName(parent);
        }

        /// <summary>
        /// The name of a unit's folder.
        /// </summary>
        public static string FileUnitDirNamePath(this string folder)
        {
            if (string.IsNullOrEmpty(folder)) return "";
            return Path.GetFileName(folder.TrimEnd(Path.DirectorySeparatorChar));
        }
    }
}
