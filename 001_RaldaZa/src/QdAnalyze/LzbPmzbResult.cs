/*
 * Pair of double values, lzb and pmzb, with no behaviour.
 */
namespace QdAnalyze
{
    public class LzbPmzbResult
    {
        public double lzb
        {
            get;
            set;
        }

        public double pmzb
        {
            get;
            set;
        }
    }
}
