/*
 * Holds an IRationWork data access reference for RationWorkBll, plus a private static self slot
 * that starts null.
 */
using RaldaZa.QD2013.Data.Core.Standard.Model;

namespace RaldaZa.QD2013.Data.Core.Standard
{
    /// <summary>
    /// RationWork
    /// </summary>
    public class RationWorkBll
    {
        private readonly RaldaZa.QD2013.Data.Core.Standard.Interface.IRationWork dal;

        private static RationWorkBll _Instance = null;
    }
}
