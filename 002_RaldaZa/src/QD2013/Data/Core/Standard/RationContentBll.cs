/*
 * Holds an IRationContent data access reference for RationContentBll, plus an internal static self
 * slot that starts null.
 */
using RaldaZa.QD2013.Data.Core.Standard.Model;

namespace RaldaZa.QD2013.Data.Core.Standard
{
    /// <summary>
    /// RationContent
    /// </summary>
    public class RationContentBll
    {
        private readonly RaldaZa.QD2013.Data.Core.Standard.Interface.IRationContent dal;
        internal static RationContentBll _Instance = null;
    }
}
