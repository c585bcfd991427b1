/*
 * Holds an IAnalyzeString implementation in _analyzeString, plus an internal static self slot.
 */
using RaldaZa.QD2013.Data.Resources.DAL;

namespace RaldaZa.QD2013.Data.Resources.ComposeResource
{
    public class AnalyzeStringContext
    {
        private IAnalyzeString _analyzeString;

        internal static AnalyzeStringContext _Instance = null;
    }
}
