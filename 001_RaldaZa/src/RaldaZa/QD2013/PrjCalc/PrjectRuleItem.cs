using System;

namespace RaldaZa.QD2013.PrjCalc
{
    /// <summary>
    /// One calculation rule of a project: its id (e.g. RULE_Sqbl, RULE_RoundCousomFys), its value
    /// text, whether it is in force and its place in the order; ProjectCalctor keeps the enabled
    /// rules of a document, ordered by RuleOrder, in PrjectRule.Rule.
    /// </summary>
    [Serializable]
    public class PrjectRuleItem
    {
        public string RuleID { get; set; }

        public string Rule { get; set; }

        public bool IsEnable { get; set; }

        public int RuleOrder { get; set; }
    }
}
