using System.Data;
using System.Globalization;

namespace RaldaZa.QD2013.Model.工具类
{
    /// <summary>
    /// A formula (计算式) and its value.
    /// </summary>
    public class ExpFormItem
    {
        public string Text { get; set; } = string.Empty;

        /// <summary>The formula's value; 0 for an empty formula.</summary>
        public double GetValue()
        {
            return new CalcExpress().Calc(Text);
        }
    }

    /// <summary>
    /// Works out an arithmetic formula (+ - * / and brackets).
    /// </summary>
    public class CalcExpress
    {
        public double Calc(string expression)
        {
            if (string.IsNullOrWhiteSpace(expression))
            {
                return 0;
            }
            return System.Convert.ToDouble(new DataTable().Compute(expression, ""), CultureInfo.InvariantCulture);
        }
    }
}
