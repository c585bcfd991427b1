/*
 * Holds a static UnitItem list and double rates keyed by string, with a loaded flag and a private
 * instance.
 */
using RaldaZa.GDUtils;
using System.Collections.Generic;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 选择该对象时，给出单位转化
    /// </summary>
    public abstract class UnitConversionConfig
    {
        private static List<UnitItem> units;
        private static Dictionary<string, double> rates;
        private static bool loaded;
        private static UnitConversionConfig instance;
    }
}
