/*
 * Holds the static state of HlSameDjUnit, a map from string keys to double values shared by all
 * callers.
 */
using System.Collections.Generic;
using RaldaZa.QD2013.Model.CheckElements;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDBusiness.CheckElementBusiness
{
    /// <summary>
    /// 合理化工程量内单价相同校验类
    /// </summary>
    public static partial class HlSameDjUnit
    {
        /// <summary>
        /// readonly fixes the dictionary instance, which only a static initializer or static
        /// constructor may assign; its entries can still change.
        /// </summary>
        private static readonly Dictionary<string, double> _djValues;
    }
}
