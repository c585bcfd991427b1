/*
 * Business-logic class that works through an IRationCatalog data-access object held in _dal.
 */
using RaldaZa.QD2013.Data.Core.Standard.Interface;
using RaldaZa.QD2013.Data.Core.Standard.Model;

namespace RaldaZa.QD2013.Data.Core.Standard
{
    /// <summary>
    /// 子目表
    /// </summary>
    public class RationCatalogBll
    {
        private readonly IRationCatalog _dal;
    }
}
