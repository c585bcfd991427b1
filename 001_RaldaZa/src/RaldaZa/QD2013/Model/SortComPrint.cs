using System;
using System.Data;
using System.Globalization;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Works out the value of a plain arithmetic expression (numbers, + - * /, brackets).
    /// </summary>
    public static class SortComPrint
    {
        /// <summary>
        /// value is the expression's value when it can be worked out; otherwise 0 and false.
        /// </summary>
        public static bool CalcExpression(string exp, out double value)
        {
            value = 0;
            if (string.IsNullOrWhiteSpace(exp))
                return false;
            try
            {
                using (var table = new DataTable { Locale = CultureInfo.InvariantCulture })
                {
                    var result = table.Compute(exp, null);
                    if (result == null || result == DBNull.Value)
                        return false;
                    value = Convert.ToDouble(result, CultureInfo.InvariantCulture);
                    return !double.IsNaN(value) && !double.IsInfinity(value);
                }
            }
            catch (Exception ex) when (ex is EvaluateException || ex is SyntaxErrorException || ex is InvalidCastException || ex is FormatException || ex is OverflowException || ex is DivideByZeroException)
            {
                value = 0;
                return false;
            }
        }
    }
}
