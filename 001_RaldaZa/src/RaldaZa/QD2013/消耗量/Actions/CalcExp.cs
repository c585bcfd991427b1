/*
 * Evaluates a consumption expression. JgExpHelper turns null text into an empty string, and
 * CalcExp evaluates the trimmed text with DataTable.Compute. Render stores the result in Value and
 * also in innerExps under "计算基数". Text that is empty or cannot be evaluated gives 0. SysExpList
 * only holds the last code and name given to it.
 */
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.消耗量.Actions
{
    /// <summary>
    /// 消耗量的表达式文字（如"计算基数"）
    /// </summary>
    public class JgExpHelper
    {
        public JgExpHelper(string text)
        {
            Text = text ?? "";
        }

        public string Text { get; private set; }

        /// <summary>
        /// Allows a cast such as (JgExpHelper)"2*3". A null string becomes empty text.
        /// </summary>
        public static explicit operator JgExpHelper(string text)
        {
            return new JgExpHelper(text);
        }
    }

    /// <summary>
    /// 表达式中可用的系统值：清单的编码与项目名称
    /// </summary>
    public class SysExpList
    {
        public string Bm { get; private set; }
        public string Xm { get; private set; }

        /// <summary>
        /// Each call replaces the earlier value, so only the last code is kept. AddXm works the
        /// same way.
        /// </summary>
        public void AddBm(string bm)
        {
            Bm = bm;
        }

        public void AddXm(string xm)
        {
            Xm = xm;
        }
    }

    /// <summary>
    /// 算一个消耗量表达式：Render 之后 Value 是其值（四则运算；算不出时为 0）
    /// </summary>
    public class CalcExp
    {
        private readonly JgExpHelper _exp;

        public CalcExp(JgExpHelper exp)
        {
            _exp = exp ?? new JgExpHelper("");
        }

        public SysExpList SysExpList { get; } = new SysExpList();

        public double Value { get; private set; }

        /// <summary>
        /// 算出表达式的值，值记进 innerExps 的"计算基数"
        /// </summary>
        public void Render(Dictionary<string, object> innerExps, XmItem itemParent)
        {
            double value = 0;
            string text = _exp.Text.Trim();
            // Empty or all-space text skips Compute and leaves the value at 0.
            if (text.Length > 0)
            {
                try
                {
                    // Compute uses DataColumn expression syntax, so "2*(3+4)" gives 14. The result
                    // is converted with the invariant culture. Text it cannot parse throws, and
                    // the catch turns that into 0.
                    value = System.Convert.ToDouble(new DataTable().Compute(text, ""), CultureInfo.InvariantCulture);
                }
                catch (System.Exception)
                {
                    value = 0;
                }
            }
            Value = value;
            // Writes the value even when it is 0, and overwrites any earlier "计算基数" entry.
            if (innerExps != null)
                innerExps["计算基数"] = value;
        }
    }
}
