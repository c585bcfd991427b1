/*
 * Implements ITargetValue for a GcCatalog in a Document, with a fixed target and a changeable
 * current value.
 */
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDBusiness.自动调价
{
    /// <summary>
    /// 目录合计金额目标值
    /// </summary>
    public class CatalogJeTargetValue : ITargetValue
    {
        private readonly GcCatalog _catalog;
        /// <summary>
        /// The only non-readonly field, so it alone can change after construction.
        /// </summary>
        private double _currentValue;
        private readonly double _targetValue;
        private readonly Document _document;
    }
}
