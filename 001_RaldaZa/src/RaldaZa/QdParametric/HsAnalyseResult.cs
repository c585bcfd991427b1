/*
 * Wraps the outcome of one analysis step as a success flag plus its HsBase items. The private
 * constructor forces creation through Fail, which leaves HsItems null, or through Succeed.
 */
using System.Collections.Generic;

namespace RaldaZa.QdParametric
{
    public class HsAnalyseResult
    {
        public IEnumerable<HsBase> HsItems { get; private set; }
        public bool Success { get; private set; }

        public static HsAnalyseResult Fail()
        {
            var r = new HsAnalyseResult();
            r.Success = false;

            return r;
        }

        public static HsAnalyseResult Succeed(IEnumerable<HsBase> hs)
        {
            var r = new HsAnalyseResult();
            r.HsItems = hs;
            r.Success = true;

            return r;
        }

        private HsAnalyseResult() { }
    }
}
