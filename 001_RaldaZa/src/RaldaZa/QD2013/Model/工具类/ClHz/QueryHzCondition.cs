/*
 * Holds a named query condition for the materials summary and tests consumption entries against
 * it. The constructors copy from a row condition or another query. AddActualString builds the
 * filter by joining parts with " && ", and CalcCondition splits it back on "&&" and compares each
 * name=value pair with the entry's property text.
 */
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model.工具类.ClHz
{
    /// <summary>
    /// 材料汇总的查询条件：Condition 为条件名，ActualString 为实际的过滤表达式，AddActualString 以 " && " 接上另一段
    /// </summary>
    public class QueryHzCondition
    {
        public QueryHzCondition()
        {
        }

        public QueryHzCondition(RowCondition condition)
        {
            if (condition == null)
                return;
            this.Condition = condition.Condition;
            // The filter text starts out as the row condition's own text.
            this.ActualString = condition.Condition;
        }

        public QueryHzCondition(QueryHzCondition condition)
        {
            if (condition == null)
                return;
            this.Condition = condition.Condition;
            this.ActualString = condition.ActualString;
        }

        public string Condition { get; set; }

        public string ActualString { get; set; }

        public void AddActualString(string actualString)
        {
            if (string.IsNullOrEmpty(actualString))
                return;
            // For example, "A=1" followed by "B=2" gives "A=1 && B=2"; an empty part is ignored.
            this.ActualString = string.IsNullOrEmpty(this.ActualString) ? actualString : this.ActualString + " && " + actualString;
        }

        /// <summary>
        /// 消耗量是否满足条件：条件为空时都满足，否则每一段 "名称=值" 都要与消耗量的同名属性相等
        /// </summary>
        public bool CalcCondition(HLItem hlItem)
        {
            if (string.IsNullOrEmpty(this.ActualString))
                return true;
            foreach (var part in this.ActualString.Split(new[] { "&&" }, System.StringSplitOptions.RemoveEmptyEntries))
            {
                var pair = part.Split('=');
                // Parts without exactly one '=' are skipped, so they neither pass nor fail the
                // entry.
                if (pair.Length != 2)
                    continue;
                var value = hlItem.GetPropertyValueAsString(pair[0].Trim());
                // A missing property reads as empty text, so "X=" matches an entry whose X is null
                // or empty. Only the condition's name and value are trimmed, and the comparison is
                // case-sensitive.
                if ((value ?? string.Empty) != pair[1].Trim())
                    return false;
            }
            return true;
        }
    }

    /// <summary>
    /// 材料价格汇总一行时的计算参数
    /// </summary>
    public class ClCalcParam
    {
        /// <summary>
        /// Defaults to 1 when not set.
        /// </summary>
        public double Sl { get; set; } = 1.0;
    }
}
