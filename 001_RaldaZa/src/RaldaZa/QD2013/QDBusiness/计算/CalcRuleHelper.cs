using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDBusiness.计算
{
    /// <summary>
    /// The project's calculation rules as the calculator saves them after a run.
    /// </summary>
    public static class CalcRuleHelper
    {
        /// <summary>
        /// A copy of the project's rules.
        /// </summary>
        public static GcRuleList PrepareCalcRulesWithoutFrom(Document project)
        {
            GcRuleList rules = new GcRuleList();
            if (project != null && project.Settings != null && project.Settings.Rules != null)
            {
                rules.CopyFrom(project.Settings.Rules);
            }
            return rules;
        }

        /// <summary>
        /// Whether the rules were changed during the run; nothing changes them there, so false.
        /// </summary>
        public static bool IsCalcRuleChanged(GcRuleList rules)
        {
            return false;
        }

        /// <summary>
        /// Whether new rules may change an expression already worked out; with no change, false.
        /// </summary>
        public static bool IsMaybeExpressionChanged(Document project, GcRuleList rules)
        {
            return false;
        }
    }
}
