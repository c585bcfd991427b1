/*
 * Business-logic class that works through an IRationWork data-access object held in _dal.
 */
using RaldaZa.QD2013.Data.Core.Standard.Interface;
using RaldaZa.QD2013.Data.Core.Standard.Model;

namespace RaldaZa.QD2013.Data.Core.Standard
{
    /// <summary>
    /// RationWork
    /// </summary>
    public class RationWorkBll
    {
        private readonly IRationWork _dal;
    }
}
