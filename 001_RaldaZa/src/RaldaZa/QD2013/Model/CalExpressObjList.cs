/*
 * Holds named variables and expressions in one list. An expression is evaluated by pasting the
 * variable values into its text and handing that text to SortComPrint.CalcExpression. Each result
 * is kept on its item until Init is asked to clear it, and GetStrByKvId reads either the stored
 * text or that kept result.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 一组变量与计算式：Add 记下变量（键为变量名，如 XB）或计算式（键为 "XZD,SSD"），Init 以变量值代入算出各计算式，
    /// GetStrByKvId 按名称取值：名称为某项之名时为其文字，为“某计算式之名+值”时为其算出的值
    /// </summary>
    public class CalExpressObjList
    {
        /// <summary>
        /// 计算式项的键
        /// </summary>
        public const string ExpressionKey = "XZD,SSD";

        private readonly List<CalExpressObj> _items = new List<CalExpressObj>();

        /// <summary>
        /// 所算的估算汇总费用项
        /// </summary>
        public DalrenorGsFyItem DyGsFyItem { get; set; }

        public void Add(string key, string value, string name)
        {
            // A null value is stored as empty, so Init and GetStrByKvId never see null text.
            _items.Add(new CalExpressObj { Key = key, Value = value ?? "", Name = name });
        }

        /// <summary>
        /// 算出每个计算式；算不出的值为 "0"。clearOld 为 true 时先清掉上次的结果
        /// </summary>
        public void Init(bool clearOld)
        {
            // Longest keys are substituted first, so that with keys XB1 and XB the XB inside XB1
            // is not replaced first.
            var variables = _items.Where(p => p.Key != ExpressionKey)
                                  .OrderByDescending(p => p.Key.Length)
                                  .ToList();
            foreach (var item in _items.Where(p => p.Key == ExpressionKey))
            {
                // Without clearOld, an expression that was already evaluated keeps its earlier
                // result even if variables changed since.
                if (!clearOld && item.Result != null)
                    continue;
                string text = item.Value;
                foreach (var variable in variables)
                    text = text.Replace(variable.Key, "(" + (string.IsNullOrWhiteSpace(variable.Value) ? "0" : variable.Value) + ")");
                double value;
                item.Result = string.IsNullOrWhiteSpace(text) || !SortComPrint.CalcExpression(text, out value)
                    ? "0"
                    : value.ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// 名为 id 的项的文字；id 为“计算式之名+值”时为该计算式算出的值；都没有时为 ""
        /// </summary>
        public string GetStrByKvId(string id)
        {
            // A match on Name wins first, so an expression's own name returns its formula text
            // rather than its result.
            var item = _items.FirstOrDefault(p => p.Name == id);
            if (item != null)
                return item.Value;
            // Only the last character is stripped: id "A值" looks up the expression named "A". A
            // null Result, meaning Init has not run yet, yields an empty string.
            if (id.EndsWith("值"))
            {
                var name = id.Substring(0, id.Length - 1);
                var expression = _items.FirstOrDefault(p => p.Key == ExpressionKey && p.Name == name);
                if (expression != null)
                    return expression.Result ?? "";
            }
            return "";
        }

        private class CalExpressObj
        {
            public string Key;
            public string Value;
            public string Name;
            public string Result;
        }
    }

    /// <summary>
    /// 估算汇总费用项（DyGsFyItem）的计算式组
    /// </summary>
    public class DalrenorJszhCalExpressObjList : CalExpressObjList
    {
    }
}
