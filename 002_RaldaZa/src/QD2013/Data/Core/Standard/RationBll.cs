/*
 * Holds an IRation data access reference for RationBll, plus a private static self slot that
 * starts null.
 */
using RaldaZa.QD2013.Data.Core.Standard.Model;

namespace RaldaZa.QD2013.Data.Core.Standard
{
    /// <summary>
    /// Ration
    /// </summary>
    public class RationBll
    {
        private readonly RaldaZa.QD2013.Data.Core.Standard.Interface.IRation dal;

        private static RationBll _Instance = null;
    }
}
