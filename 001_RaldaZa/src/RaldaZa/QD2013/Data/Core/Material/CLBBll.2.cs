/*
 * Business-logic class that works through an ICLB data-access object held in _dal.
 */
using RaldaZa.QD2013.Data.Core.Material.Interface;
using RaldaZa.QD2013.Data.Core.Material.Model;

namespace RaldaZa.QD2013.Data.Core.Material
{
    /// <summary>
    /// 人材机表
    /// </summary>
    public class CLBBll
    {
        private readonly ICLB _dal;
    }
}
