/*
 * Holds an ICLZC data access reference for CustomCLZCBll, plus an internal static self slot that
 * starts null.
 */
using RaldaZa.QD2013.Data.Core.Material.Model;

namespace RaldaZa.QD2013.Data.Core.Material
{
    public class CustomCLZCBll
    {
        private readonly RaldaZa.QD2013.Data.Core.Material.Interface.ICLZC dal;

        internal static CustomCLZCBll _Instance = null;
    }
}
