using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace RaldaZa.Framework.UIBase
{
    /// <summary>
    /// Behaviour added to edit boxes.
    /// </summary>
    public static class EditBoxExtend
    {
        /// <summary>
        /// Makes the box select all its text when it is entered, by tab or by the first click.
        /// </summary>
        public static void AutoSelectTextBox(TextBoxBase textBox)
        {
            bool selectOnClick = false;
            textBox.Enter += (s, e) =>
            {
                textBox.SelectAll();
                selectOnClick = Control.MouseButtons != MouseButtons.None;
            };
            textBox.MouseUp += (s, e) =>
            {
                if (selectOnClick && textBox.SelectionLength == 0)
                {
                    textBox.SelectAll();
                }
                selectOnClick = false;
            };
        }
    }

    /// <summary>
    /// Writes numbers with group separators.
    /// </summary>
    public static class SepNumToString
    {
        /// <summary>
        /// Formats the whole part of a number with a format such as "#,0"; the separators already
        /// in the text are dropped first, and the decimal point with what follows it is kept as
        /// typed.
        /// </summary>
        public static string Convert(string text, string format)
        {
            NumberFormatInfo nfi = CultureInfo.CurrentCulture.NumberFormat;
            string plain = text.Replace(nfi.NumberGroupSeparator, string.Empty);
            int point = plain.IndexOf(nfi.NumberDecimalSeparator, StringComparison.Ordinal);
            string whole = point < 0 ? plain : plain.Substring(0, point);
            string fraction = point < 0 ? string.Empty : plain.Substring(point);
            string sign = whole.StartsWith(nfi.NegativeSign, StringComparison.Ordinal) ? nfi.NegativeSign : string.Empty;
            whole = whole.Substring(sign.Length);
            if (whole.Length == 0)
            {
                return sign + whole + fraction;
            }
            return sign + decimal.Parse(whole, NumberStyles.None, nfi).ToString(format, nfi) + fraction;
        }
    }

    /// <summary>
    /// Small services of the edit controls.
    /// </summary>
    public static class Tools
    {
        /// <summary>
        /// Appends a timed line to the day's log file in the program's Log folder.
        /// </summary>
        public static void WriteLogFile(string message)
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
            Directory.CreateDirectory(folder);
            File.AppendAllText(Path.Combine(folder, DateTime.Now.ToString("yyyyMMdd") + ".log"),
                DateTime.Now.ToString("HH:mm:ss ") + message + Environment.NewLine);
        }

        /// <summary>
        /// 按名称在 assembly 中找类型：先按全名，再按短名（第一个）；找不到时为 null
        /// </summary>
        public static Type GetTypeEx(System.Reflection.Assembly assembly, string typeName)
        {
            var type = assembly.GetType(typeName, false);
            if (type != null)
                return type;
            foreach (var candidate in assembly.GetTypes())
            {
                if (candidate.Name == typeName)
                    return candidate;
            }
            return null;
        }

        /// <summary>
        /// Whether a key typed into a number box may stand: a digit, the decimal point or an editing key (backspace).
        /// </summary>
        public static bool IsNumberChar(System.Windows.Forms.KeyPressEventArgs e)
        {
            return char.IsDigit(e.KeyChar) || e.KeyChar == '.' || char.IsControl(e.KeyChar);
        }

        /// <summary>
        /// The record of a catalog's own totals that a move of bill items changes: this model's catalogs work their
        /// totals out from their items, so they keep none to record (null).
        /// </summary>
        public static RaldaZa.QD2013.Model.IMemento GetScjesMemento(RaldaZa.QD2013.Model.GcCatalog catalog, RaldaZa.QD2013.IDocumentWorkspace workspace)
        {
            return null;
        }

        /// <summary>
        /// The smallest edit distance met so far (Value), started at the value given.
        /// </summary>
        public class OptimumDistance
        {
            public OptimumDistance(int value)
            {
                Value = value;
            }

            public int Value { get; set; }
        }

        /// <summary>
        /// The edit (Levenshtein) distance of two texts: how many characters must be put in, taken out or
        /// changed to turn one into the other; optimum keeps the smallest met.
        /// </summary>
        public static int LevenshteinDistance(string a, string b, OptimumDistance optimum)
        {
            a = a ?? "";
            b = b ?? "";
            int[] row = new int[b.Length + 1];
            for (int j = 0; j <= b.Length; j++)
                row[j] = j;
            for (int i = 1; i <= a.Length; i++)
            {
                int diagonal = row[0];
                row[0] = i;
                for (int j = 1; j <= b.Length; j++)
                {
                    int above = row[j];
                    row[j] = Math.Min(Math.Min(row[j] + 1, row[j - 1] + 1), diagonal + (a[i - 1] == b[j - 1] ? 0 : 1));
                    diagonal = above;
                }
            }
            int distance = row[b.Length];
            if (optimum != null && distance < optimum.Value)
                optimum.Value = distance;
            return distance;
        }

        /// <summary>
        /// The number a text holds, rounded to the decimals given (0 when it holds none).
        /// </summary>
        public static double ConvertToDouble(string text, int decimals)
        {
            double value;
            return double.TryParse(text, out value) ? Math.Round(value, decimals) : 0;
        }
    }
}
