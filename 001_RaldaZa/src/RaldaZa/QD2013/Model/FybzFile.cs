/*
 * Holds one fee standard: its name, a match expression, and its standard items and display items
 * as settable lists. IsMatch substitutes project key-value pairs into the expression and falls
 * back to the given default when no expression is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 费用标准
    /// </summary>
    public class FybzFile
    {
        /// <summary>
        /// 标准内容 比如企业管理费等
        /// </summary>
        private List<BzItem> _BzItemList;
        /// <summary>
        /// 显示标准内容 比如企业管理费等
        /// </summary>
        private List<XsItem> _XsItemList;
        /// <summary>
        /// 名称
        /// </summary>
        private string _Mc;

        /// <summary>
        /// 表达式
        /// </summary>
        private string _Expression;

        /// <summary>
        /// 初始化费用标准
        /// </summary>
        public FybzFile(string aMc,XElement element)
        {


        }

        /// <summary>
        /// 标准内容 比如企业管理费等
        /// </summary>
        public List<BzItem> BzItemList
        {
            get { return _BzItemList; }
            set { _BzItemList = value; }
        }
        /// <summary>
        /// 显示标准内容 比如企业管理费等
        /// </summary>
        public List<XsItem> XsItemList
        {
            get { return _XsItemList; }
            set { _XsItemList = value; }
        }

        public string Mc
        {
            get { return _Mc; }
            set { _Mc = value; }
        }

        public string Expression
        {
            get { return _Expression; }
            set { _Expression = value; }
        }
        /// <summary>
        /// 匹配规则
        /// </summary>
        public bool IsMatch(IEnumerable<GcKeyValue> gcKeyValues, bool defalut = true)
        {
            // With defalut false a blank expression gives false, and with defalut true the next
            // check returns true, so a blank expression always yields defalut.
            if (!defalut && string.IsNullOrWhiteSpace(Expression))
                return false;

            if (string.IsNullOrWhiteSpace(Expression))
                return defalut;

            // Each replacement is written back to the Expression property, so the substituted text
            // stays on the object and a later call starts from it instead of the original
            // expression.
            foreach (var kv in gcKeyValues)
            {
                if (Expression.Contains(kv.Key))
                    Expression = Expression.Replace(kv.Key, kv.Value);
            }

            return false;

        }

    }
}
