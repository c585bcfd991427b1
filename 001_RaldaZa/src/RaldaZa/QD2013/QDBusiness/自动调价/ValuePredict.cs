/*
 * Holds an optional lower and upper bound, both set by the constructor, plus a Remark text that
 * stays null until assigned.
 */
namespace RaldaZa.QD2013.QDBusiness.自动调价
{
    public class ValuePredict
    {
        public ValuePredict(double? minValue, double? maxValue)
        {
            MinValue = minValue;
            MaxValue = maxValue;
        }

        public double? MinValue { get; set; }

        public double? MaxValue { get; set; }

        public string Remark { get; set; }
    }
}
