/*
 * Holds an ICLB data access reference for CLBBll, plus a private static CLBBll slot that starts
 * null.
 */
using RaldaZa.QD2013.Data.Core.Material.Model;

namespace RaldaZa.QD2013.Data.Core.Material
{
    /// <summary>
    /// CLB
    /// </summary>
    public class CLBBll
    {
        private readonly RaldaZa.QD2013.Data.Core.Material.Interface.ICLB dal;

        private static CLBBll _Instance = null;
    }
}
