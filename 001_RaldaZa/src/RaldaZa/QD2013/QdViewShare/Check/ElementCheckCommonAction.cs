/*
 * Static helpers that test one element against a configured check item, returning true for a pass.
 * ElementCheckByRegular matches a column value against the item's regular expression.
 * ElementCheckByRelationship evaluates the item's formula with the element's own property values.
 * Both pass when the item has no expression. AnalysisExp splits a leading comparison operator from
 * its operand and maps it to a MatchKind.
 */
using System;
using System.Linq;
using RaldaZa.QD2013.Model.工具类.ClHz;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QdViewShare.Check
{
    /// <summary>
    /// 验证元素的通用操作
    /// </summary>
    public static class ElementCheckCommonAction
    {
        /// <summary>
        /// 根据正则表达式检查
        /// </summary>
        /// <param name="element"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        public static bool ElementCheckByRegular(Element element,ElementCheckItem item)
        {
            //根据正则表达式验证
            if (!string.IsNullOrEmpty(item.RegularExpression))
            {
                // Without a column property the element's Xh is tested; otherwise the value of the
                // named column is tested.
                string reg = item.RegularExpression;
                return Code.Controls.RegularHelper.CheckRegexFromString(
                    item.ElementColProperty == null ? element.Xh : element.GetValue(item.ElementColProperty.ColName),
                    reg);
            }
            return true;
        }

        public static bool ElementCheckByRelationship(Element element, ElementCheckItem item)
        {
            if (!string.IsNullOrEmpty(item.CheckExpress))
            {
                // The names 设备费 and 人材机费 are rewritten to the property names Sbf and Rcjf before
                // the formula is parsed.
                string mExpress = item.CheckExpress.Replace("设备费", "Sbf").Replace("人材机费", "Rcjf");
                var ff = new FormulaCalculate();
                ff.FormulaStr = mExpress;
                // Each variable in the formula is lower-cased and compared, lower-cased, to
                // Element's public property names.
                foreach (string ss in
                    from x in FormulaCalculate.GetReleventVariables(mExpress)
                    select x.ToLower())
                {
                    // A variable with no matching property makes the whole check pass without
                    // evaluating. For example, "Sbf>Foo" passes when Element has no property named
                    // Foo.
                    if (typeof(Element).GetProperties().All(
                        v => v.Name.ToLower() != ss))
                    {
                        return true;
                    }
                    // Convert.ToDecimal turns a null value into 0.
                    decimal? mValue = Convert.ToDecimal(element.GetValue(ss));
                    ff.SetValue(ss, mValue);
                }
                // The result is cast to bool, so the formula must evaluate to a comparison or
                // logical result, or the cast throws.
                return (bool)ff.Execute();
            }
            return true;
        }

        /// <summary>
        /// 匹配类型
        /// </summary>
        internal enum MatchKind
        {
            /// <summary>
            /// 未匹配
            /// </summary>
            None,
            /// <summary>
            /// 相等
            /// </summary>
            Equation,
            /// <summary>
            /// 不相等
            /// </summary>
            UnEquation,
            /// <summary>
            /// 大于
            /// </summary>
            Greater,
            /// <summary>
            /// 小于
            /// </summary>
            Less,
            /// <summary>
            /// 大于等于
            /// </summary>
            GreaterOrEq,
            /// <summary>
            /// 小于等于
            /// </summary>
            LessOrEq
        }

        /// <summary>
        /// Two-character operators are tried before "&gt;" and "&lt;". So "&gt;=5" yields
        /// GreaterOrEq with value "5", not Greater with "=5".
        /// </summary>
        private static void AnalysisExp(string exp, out MatchKind kind, out string value)
        {
            string retvalue = null;
            MatchKind retkind = MatchKind.None;
            string[] exps ={
                "==",
                "!=",
                ">=",
                "<=",
                ">",
                "<"
            };
            // All stops at the first matching prefix because the lambda returns false there. With
            // no match, kind stays None and value stays null.
            exps.All(c =>
                {
                    if (exp.StartsWith(c))
                    {
                        retvalue = exp.Substring(c.Length);
                        switch (c)
                        {
                            case "==":
                                retkind = MatchKind.Equation;
                                break;
                            case "!=":
                                retkind = MatchKind.UnEquation;
                                break;
                            case ">":
                                retkind = MatchKind.Greater;
                                break;
                            case "<":
                                retkind = MatchKind.Less;
                                break;
                            case ">=":
                                retkind = MatchKind.GreaterOrEq;
                                break;
                            case "<=":
                                retkind = MatchKind.LessOrEq;
                                break;
                        }
                        return false;
                    }
                    return true;
                });
            value = retvalue;
            kind = retkind;
        }
    }
}
