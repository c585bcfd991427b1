/*
 * Business-logic class that works through an ICLZC data-access object held in _dal.
 */
using RaldaZa.QD2013.Data.Core.Material.Interface;
using RaldaZa.QD2013.Data.Core.Material.Model;

namespace RaldaZa.QD2013.Data.Core.Material
{
    /// <summary>
    /// CLZC
    /// </summary>
    public class CLZCBll
    {
        private readonly ICLZC _dal;
    }
}
