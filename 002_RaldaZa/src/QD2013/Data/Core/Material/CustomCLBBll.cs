/*
 * Works through the same ICLB interface as CLBBll, and keeps a private static CustomCLBBll slot
 * that starts null.
 */
using RaldaZa.QD2013.Data.Core.Material.Model;
using RaldaZa.QD2013.Data.Core.Material.Interface;

namespace RaldaZa.QD2013.Data.Core.Material
{
    /// <summary>
    ///自定义类
    /// </summary>
    public class CustomCLBBll
    {
        private readonly ICLB dal;

        private static CustomCLBBll _Instance = null;

    }
}
