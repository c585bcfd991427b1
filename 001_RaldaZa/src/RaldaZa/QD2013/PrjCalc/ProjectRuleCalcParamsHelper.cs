using System;
using System.Reflection;

namespace RaldaZa.QD2013.PrjCalc
{
    /// <summary>
    /// Writes the project's calculation rules into the options of a calculation run (ProjectCalcHelper).
    /// </summary>
    public static class ProjectRuleCalcParamsHelper
    {
        /// <summary>
        /// Each enabled rule whose RuleID is the name of a yes/no option of calcParams sets that option: "1", "是" or
        /// "true" on, any other text off. Options no rule names keep their value.
        /// </summary>
        public static void FillCalcParams(PrjectRule prjectRule, CalcParams calcParams)
        {
            if (prjectRule == null || prjectRule.Rule == null || calcParams == null)
                return;
            foreach (PrjectRuleItem item in prjectRule.Rule)
            {
                if (item == null || !item.IsEnable || string.IsNullOrEmpty(item.RuleID))
                    continue;
                PropertyInfo option = typeof(CalcParams).GetProperty(item.RuleID, BindingFlags.Public | BindingFlags.Instance);
                if (option == null || option.PropertyType != typeof(bool) || !option.CanWrite)
                    continue;
                string rule = (item.Rule ?? "").Trim();
                option.SetValue(calcParams, rule == "1" || rule == "是" || string.Equals(rule, "true", StringComparison.OrdinalIgnoreCase), null);
            }
        }
    }
}
