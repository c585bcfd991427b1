using System;
using System.IO;

namespace RaldaZa.QD2013.PrjCalc
{
    /// <summary>
    /// Where the program keeps the calculation's rule file (HlTotalRuleTable.LoadFromFile).
    /// </summary>
    public static class CxWebMisc
    {
        /// <summary>
        /// SystemData/CalcRule/HlTotalRule.xml beside the program.
        /// </summary>
        public static string GetCalcRuleFilePath()
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SystemData", "CalcRule", "HlTotalRule.xml");
        }
    }
}
