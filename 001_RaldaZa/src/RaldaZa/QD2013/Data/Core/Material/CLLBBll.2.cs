/*
 * Business-logic class that works through an ICLLB data-access object held in _dal.
 */
using RaldaZa.QD2013.Data.Core.Material.Interface;
using RaldaZa.QD2013.Data.Core.Material.Model;

namespace RaldaZa.QD2013.Data.Core.Material
{
    /// <summary>
    /// CLLB
    /// </summary>
    public class CLLBBll
    {
        private readonly ICLLB _dal;
    }
}
