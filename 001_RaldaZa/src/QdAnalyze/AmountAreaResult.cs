/*
 * Plain data holder with three settable doubles, amount, buildingArea and tzxsje, and no logic or
 * validation.
 */
namespace QdAnalyze
{
    public class AmountAreaResult
    {
        public double amount
        {
            get;
            set;
        }

        public double buildingArea
        {
            get;
            set;
        }

        public double tzxsje
        {
            get;
            set;
        }
    }
}
