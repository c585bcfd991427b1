using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// How an Expression compares a property with its value.
    /// </summary>
    public enum MatchType
    {
        Equal,
        NotEqual,
        /// <summary> SQL-like: % stands for any text </summary>
        Like
    }

    /// <summary>
    /// How an ExpressionGroup joins its expressions.
    /// </summary>
    public enum GroupOperatorEx
    {
        And,
        Or
    }

    /// <summary>
    /// A condition on the items of a data search.
    /// </summary>
    public abstract class ExpressionBase
    {
        /// <summary> Whether the item meets the condition. </summary>
        public abstract bool Match(object item);
    }

    /// <summary>
    /// One property of an item compared with a value: "IndentifyCode like %12%".
    /// </summary>
    public class Expression : ExpressionBase
    {
        public string Property { get; set; }

        public Type PropertyType { get; set; }

        public MatchType MatchType { get; set; }

        public object Value { get; set; }

        public override bool Match(object item)
        {
            var property = item == null ? null : item.GetType().GetProperty(this.Property ?? "");
            string actual = property == null ? null : Convert.ToString(property.GetValue(item, null));
            string expected = Convert.ToString(this.Value);
            switch (this.MatchType)
            {
                case MatchType.NotEqual:
                    return !string.Equals(actual ?? "", expected ?? "", StringComparison.OrdinalIgnoreCase);
                case MatchType.Like:
                    return Like(actual ?? "", expected ?? "");
                default:
                    return string.Equals(actual ?? "", expected ?? "", StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// The pattern's parts between % signs stand in the text in their order; without a leading
        /// (trailing) % the text starts (ends) with the first (last) part.
        /// </summary>
        private static bool Like(string text, string pattern)
        {
            string[] parts = pattern.Split('%');
            int at = 0;
            for (int i = 0; i < parts.Length; i++)
            {
                if (parts[i].Length == 0)
                    continue;
                int found = text.IndexOf(parts[i], at, StringComparison.OrdinalIgnoreCase);
                if (found < 0 || (i == 0 && found != 0))
                    return false;
                at = found + parts[i].Length;
            }
            return parts.Length == 1 ? text.Length == pattern.Length : parts[parts.Length - 1].Length == 0 || text.EndsWith(parts[parts.Length - 1], StringComparison.OrdinalIgnoreCase);
        }
    }

    /// <summary>
    /// Expressions joined by And or Or.
    /// </summary>
    public class ExpressionGroup : ExpressionBase
    {
        public List<ExpressionBase> Expressions { get; set; }

        public GroupOperatorEx GroupOperatorEx { get; set; }

        public override bool Match(object item)
        {
            var expressions = this.Expressions ?? new List<ExpressionBase>();
            return this.GroupOperatorEx == GroupOperatorEx.And ? expressions.All(e => e.Match(item)) : expressions.Any(e => e.Match(item));
        }
    }

    public static class TranslateHelper
    {
        /// <summary>
        /// The expressions as alternatives: an item meeting any of them is found.
        /// </summary>
        public static ExpressionGroup CreateExpCombination(List<Expression> expressions)
        {
            return new ExpressionGroup { Expressions = expressions.Cast<ExpressionBase>().ToList(), GroupOperatorEx = GroupOperatorEx.Or };
        }
    }
}
