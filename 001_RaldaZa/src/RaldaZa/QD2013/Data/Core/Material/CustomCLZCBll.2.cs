/*
 * Business-logic class that uses the same ICLZC data-access interface as CLZCBll.
 */
using RaldaZa.QD2013.Data.Core.Material.Interface;
using RaldaZa.QD2013.Data.Core.Material.Model;

namespace RaldaZa.QD2013.Data.Core.Material
{
    /// <summary>
    /// 用户人材机选做
    /// </summary>
    public class CustomCLZCBll
    {
        private readonly ICLZC _dal;
    }
}
