/*
 * Pair of double values, pmzb and zzjjbl, held without any logic.
 */
namespace QdAnalyze
{
    public class PmzbZzjjblResult
    {
        public double pmzb
        {
            get;
            set;
        }

        public double zzjjbl
        {
            get;
            set;
        }
    }
}
