/*
 * Describes an analysis rule as plain settable values, with an optional list of child rules in
 * Rules so that rules can form a tree. EleRule extends it with a mark, an element type, a filter
 * expression and an owning item code, and it exposes a Filter built from the rule itself. The
 * properties hold no logic beyond storing what callers set.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model.Analyze
{
    public class GsRule
    {
        /// <summary>
        /// Public field with no initializer, so it is null until a caller assigns a list; code that
        /// walks child rules has to allow for that.
        /// </summary>
        public List<GsRule> Rules;

        public string Group { get; set; }

        public string Name { get; set; }

        public string Var { get; set; }

        public string Dw { get; set; }

        public string Match { get; set; }

        public string Ljsd { get; set; }

        public bool IsQdDeMatch { get; set; }

        public string Where { get; set; }

        public bool IsSum { get; set; }

        public bool Editable { get; set; }

        public bool Hidden { get; set; }

        public string CustomColor { get; set; }

        public string OriginalColor { get; set; }

        public string Feature { get; set; }

        public string Output { get; set; }

        public string XmListType { get; set; }

        public string Condition { get; set; }

        /// <summary>
        /// A plain cast: it returns null for a null argument and throws InvalidCastException for
        /// any object that is not a GsRule or a subclass of it.
        /// </summary>
        public GsRule GetGsRule(object obj)
        {
            return (GsRule)obj;
        }

        // Plain values the callers read and write; each keeps the value last set.
        public string Caption { get; set; }
        public string Code { get; set; }
        public string CodeExpression { get; set; }
        public string Expression { get; set; }
        public string Formula { get; set; }
        public string ID { get; set; }
        public bool IsCfgFunction { get; set; }
        public bool OtherThen { get; set; }
        public bool ReadOnly { get; set; }
        public string SetGroup { get; set; }
        public bool Visible { get; set; }
        public string ZYLB { get; set; }
    }

    /// <summary>
    /// 针对一类图元的分析规则：标记、图元类型、属性表达式和所属清单项目
    /// </summary>
    public class EleRule : GsRule
    {
        /// <summary>分析项的标记</summary>
        public string Mark { get; set; }

        /// <summary>规则针对的图元类型</summary>
        public AnalzeElementType Type { get; set; }

        /// <summary>按属性筛选图元的表达式</summary>
        public string Exp { get; set; }

        /// <summary>规则所属清单项目（目录）的编码</summary>
        public string XmGuid { get; set; }

        /// <summary>
        /// The filter of the elements the rule takes: of its type, with its expression (Exp) in their code or name.
        /// </summary>
        public EleRuleFilter Filter
        {
            // Every read constructs a new EleRuleFilter over this rule, so two reads never return
            // the same instance.
            get { return new EleRuleFilter(this); }
        }
    }
}
