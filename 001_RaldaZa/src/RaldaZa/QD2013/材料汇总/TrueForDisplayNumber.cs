/*
 * Parses with double.TryParse under the current culture, so "12.5" becomes 12.5, while "abc" or
 * null becomes null.
 */
namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// 数值列的显示值：能读为数时为该数，否则为空
    /// </summary>
    public class TrueForDisplayNumber
    {
        public object 最终取定(string value, BCRecord record)
        {
            double number;
            return double.TryParse(value, out number) ? (object)number : null;
        }
    }
}
