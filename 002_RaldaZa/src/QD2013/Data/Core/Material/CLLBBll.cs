/*
 * Holds an ICLLB data access reference for CLLBBll, plus an internal static CLLBBll slot that
 * starts null.
 */
using RaldaZa.QD2013.Data.Core.Material.Model;

namespace RaldaZa.QD2013.Data.Core.Material
{
    /// <summary>
    /// CLLB
    /// </summary>
    public class CLLBBll
    {
        private readonly RaldaZa.QD2013.Data.Core.Material.Interface.ICLLB dal;
        internal static CLLBBll _Instance = null;

    }
}
