/*
 * Specializes XmlConfigHelper for its nested ExpItem type and indexes the items by string.
 */
using System.Collections.Generic;
using RaldaZa.Framework.Toosl;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 经济指标分析计算表达式转义辅助类
    /// </summary>
    public class ExpTranfHelper : XmlConfigHelper<ExpTranfHelper.ExpItem>
    {
        /// <summary>
        /// 表达式变量实体类
        /// </summary>
        public class ExpItem
        {
            private string _name;
            private string _expression;
            private string _description;
        }
        /// <summary>
        /// Dictionary keys are unique, so one key holds at most one ExpItem; string keys compare
        /// ordinally and case-sensitively unless a comparer is given.
        /// </summary>
        private Dictionary<string, ExpItem> _items;
    }
}
