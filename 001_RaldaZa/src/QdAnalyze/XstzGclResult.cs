/*
 * Four settable doubles, xstzgcl, sl, sqhj and tzxsSqhj, grouped into one result object that
 * performs no computation.
 */
namespace QdAnalyze
{
    public class XstzGclResult
    {
        public double xstzgcl
        {
            get;
            set;
        }

        public double sl
        {
            get;
            set;
        }

        public double sqhj
        {
            get;
            set;
        }

        public double tzxsSqhj
        {
            get;
            set;
        }
    }
}
