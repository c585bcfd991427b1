/*
 * Describes a named group of adjustment rules: its type, group key, hint text, rule list, whether
 * it is selected and which kind of element it adjusts. Setting the type also fills in the hint.
 */
using System.Collections.Generic;
using RaldaZa.QD2013.Model;
using RaldaZa.Framework.Extension;

namespace RaldaZa.QD2013.QDBusiness.自动调价
{
    public class AdjustRuleGroup
    {
        private string _name;

        private AdjustRuleGroupType _type;

        private string _group;

        private string _hint;

        /// <summary>
        /// Starts null and nothing here creates it, so readers of Rules must allow for null until a
        /// list is assigned.
        /// </summary>
        private List<AdjustRule> _rules;

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                if (_name != value)
                {
                    _name = value;
                }
            }
        }

        public AdjustRuleGroupType Type
        {
            get
            {
                return _type;
            }
            set
            {
                if (_type != value)
                {
                    _type = value;
                    // Hint follows Type only when the type changes: it becomes the text
                    // GetDescription gives for the new type and replaces any hint set by hand.
                    // Assigning the same type again keeps a custom hint, so set Hint after Type to
                    // keep custom text.
                    _hint = value.GetDescription();
                }
            }
        }

        public string Group
        {
            get
            {
                return _group;
            }
            set
            {
                _group = value;
            }
        }

        public string Hint
        {
            get
            {
                return _hint;
            }
            set
            {
                _hint = value;
            }
        }

        public List<AdjustRule> Rules
        {
            get
            {
                return _rules;
            }
            set
            {
                _rules = value;
            }
        }

        /// <summary>
        /// Whether the group's rules are applied.
        /// </summary>
        public bool IsSelected { get; set; }

        /// <summary>
        /// The kind of item the group adjusts.
        /// </summary>
        public ElementMatchType AdjustItem { get; set; }
    }
}
