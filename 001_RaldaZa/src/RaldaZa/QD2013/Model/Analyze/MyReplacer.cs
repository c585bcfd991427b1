using System;
using System.Text.RegularExpressions;

namespace RaldaZa.QD2013.Model.Analyze
{
    /// <summary>
    /// Puts the values of the names in brackets ([名称]) of an analysis item's expression in their place.
    /// </summary>
    public class MyReplacer
    {
        private readonly string _exp;

        private MyReplacer(string exp)
        {
            _exp = exp;
        }

        public static MyReplacer Create(string exp)
        {
            return new MyReplacer(exp);
        }

        /// <summary>
        /// The item's expression (its Value, else the expression the replacer was made with) with each [name] as
        /// the value given for it (0 for none).
        /// </summary>
        public string Replace(QdAnalzeItem item, Func<string, string> valueOf)
        {
            string exp = item != null && !string.IsNullOrWhiteSpace(item.Value) ? item.Value : _exp;
            if (exp == null)
                return null;
            return Regex.Replace(exp, @"\[(.*?)\]", m =>
            {
                string value = valueOf(m.Groups[1].Value);
                return string.IsNullOrEmpty(value) ? "0" : value;
            });
        }
    }
}
