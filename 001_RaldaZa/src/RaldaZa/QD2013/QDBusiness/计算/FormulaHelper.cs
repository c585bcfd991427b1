using System;
using System.Collections.Generic;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.PrjCalc;

namespace RaldaZa.QD2013.QDBusiness.计算
{
    /// <summary>
    /// Reads a project's calculation rules (its Settings.Rules: Key = the rule's id, Value = its text) for the calculator.
    /// </summary>
    public class FormulaHelper : IDisposable
    {
        /// <summary>
        /// The expression calculator the rules are worked out with.
        /// </summary>
        public ICalctor 方法解析器 { get; set; }

        /// <summary>
        /// Every rule of the document, in force, in the order they are kept.
        /// </summary>
        public IEnumerable<PrjectRuleItem> GetDocumentAllRules(Document document)
        {
            List<PrjectRuleItem> list = new List<PrjectRuleItem>();
            if (document == null || document.Settings == null || document.Settings.Rules == null)
            {
                return list;
            }
            int order = 0;
            foreach (GcRule rule in document.Settings.Rules)
            {
                list.Add(new PrjectRuleItem
                {
                    RuleID = rule.Key,
                    Rule = rule.Value,
                    IsEnable = true,
                    RuleOrder = order++
                });
            }
            return list;
        }

        public void Dispose()
        {
            this.方法解析器 = null;
        }
    }
}
