/*
 * Holds an IRation reference, _rationOper, for CustomRationBll, plus an internal static self slot
 * that starts null.
 */
using RaldaZa.QD2013.Data.Core.Standard.Model;

namespace RaldaZa.QD2013.Data.Core.Standard
{
    public class CustomRationBll
    {
        private readonly RaldaZa.QD2013.Data.Core.Standard.Interface.IRation _rationOper;

        internal static CustomRationBll _Instance = null;
    }
}
