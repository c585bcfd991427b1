/*
 * An IAnalyzeString implementation with an internal static self slot that starts null.
 */
using RaldaZa.QD2013.Data.Common.Utils;
using RaldaZa.QD2013.Data.Core;

namespace RaldaZa.QD2013.Data.Resources.DAL
{
    public class AnalyzeString: IAnalyzeString
    {
        internal static AnalyzeString _Instance = null;
    }
}
