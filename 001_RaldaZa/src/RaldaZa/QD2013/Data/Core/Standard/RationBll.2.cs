/*
 * Business-logic class that works through an IRation object held in _dal.
 */
using RaldaZa.QD2013.Data.Core.Standard.Interface;
using RaldaZa.QD2013.Data.Core.Standard.Model;

namespace RaldaZa.QD2013.Data.Core.Standard
{
    /// <summary>
    /// 标准定额
    /// </summary>
    public class RationBll
    {
        private readonly IRation _dal;
    }
}
