using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// One project rule of GcSettings.Rules: the kind it applies to and the rule chosen for it.
    /// Stored by GcSettings as "Kind,Rule;".
    /// </summary>
    [Serializable]
    public class GcRuleItem : GcRule
    {
        public GcRuleItem()
            : base()
        {
        }

        public GcRuleItem(object owner)
            : base(owner)
        {
        }

        public string Kind { get; set; }
        public string Rule { get; set; }
    }
}
