using System.Collections.Generic;

namespace RaldaZa.QD2013.PrjCalc
{
    /// <summary>
    /// The line rules a line meets (ProjectCalctor.IsMeetCalcRules): the values they add to are gathered for the line.
    /// </summary>
    public class HlCalcRuleGroup
    {
        private readonly List<HlCalcRuleItem> _ruleItems = new List<HlCalcRuleItem>();

        public List<HlCalcRuleItem> RuleItems
        {
            get { return _ruleItems; }
        }
    }
}
