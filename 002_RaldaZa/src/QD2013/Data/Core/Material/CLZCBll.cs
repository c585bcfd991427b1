/*
 * Holds an ICLZC data access reference for CLZCBll, plus an internal static CLZCBll slot that
 * starts null.
 */
using RaldaZa.QD2013.Data.Core.Material.Model;

namespace RaldaZa.QD2013.Data.Core.Material
{
    /// <summary>
    /// CLZC
    /// </summary>
    public class CLZCBll
    {
        private readonly RaldaZa.QD2013.Data.Core.Material.Interface.ICLZC dal;
        internal static CLZCBll _Instance = null;

    }
}
