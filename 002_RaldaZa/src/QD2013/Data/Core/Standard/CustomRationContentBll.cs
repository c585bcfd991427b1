/*
 * Holds an IRationContent data access reference for CustomRationContentBll, plus an internal
 * static self slot that starts null.
 */
using RaldaZa.QD2013.Data.Core.Standard.Model;

namespace RaldaZa.QD2013.Data.Core.Standard
{
    public class CustomRationContentBll
    {
        private readonly RaldaZa.QD2013.Data.Core.Standard.Interface.IRationContent dal;

        internal static CustomRationContentBll _Instance = null;
    }
}
