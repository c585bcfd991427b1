/*
 * Check rule for XmTzItem elements that records an error when the unit, value or value text
 * contains an odd number of single quotes. Its default fix replaces certain full-width punctuation
 * with ASCII.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;
using System;
using System.Linq;

namespace RaldaZa.QD2013.QdViewShare.Check.Action
{
    /// <summary>
    /// 单位、特征值中出现奇数个单引号则报错
    /// </summary>
    [ElementCheck("奇数单引号")]
    public class 奇数单引号 : ElementCheck
    {
        public override bool Check(Element element, ClHzHelper clHzHelper)
        {
            XmTzItem xmTzItem = element as XmTzItem;
            // Each field is counted on its own: "a'b'c" has two quotes and passes, while "5'" has
            // one and fails. The element must be an XmTzItem with all three strings set.
            var result = xmTzItem.Unit.Count(f => f == '\'') % 2 != 0
                ||xmTzItem.Value.Count(f => f =='\'') %2!=0 
                ||xmTzItem.ValueText.Count(f=>f =='\'') % 2 != 0;
            SetCheckResult(element, result ? CheckResult.Error : CheckResult.Pass);
            return result;
        }

        /// <summary>
        /// 检查单位是否有奇数个单引号
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        private bool IsOddNumberOfSingleQuotes(string input)
        {
            int quoteCount = input.Count(c => c == '\'');
            return quoteCount % 2 == 1;
        }

        public 奇数单引号() : base(true, true, true)
        {

        }
        public override bool DefaultFixProblem(Element element)
        {
            var t = element as XmTzItem;
            t.Unit = 字符替换(t.Unit);
            t.Value = 字符替换(t.Value);
            t.ValueText = 字符替换(t.ValueText);
            // Replaces a field only when the whole field equals one of these characters: "，"
            // becomes ",", but "1，2" is left unchanged.
            string 字符替换(string s)
            {
                if(s=="。")
                {
                    s = ".";
                }
                else if(s == "，")
                {
                    s = ",";
                }
                else if(s == "—" || s == "-——")
                {
                    s = "-";
                }
                else if(s == "（")
                {
                    s = "(";
                }
                else if(s == "）")
                {
                    s = ")";
                }
                return s;
            }
            // Always reports the fix as done.
            return true;
        }
        private bool HasOddNumberOfSingleQuotesInValue(XmTzItem x) { return x.Value.Where(c => c == '\'').Count() % 2 != 0; }
    }
}
