using System.Collections.Generic;

namespace RaldaZa.QD2013.Model.Analyze
{
    /// <summary>
    /// 查询集实现
    /// 要扩展的话，可以建立一个表达式解析器（这里采用的是全文匹配）
    /// 或者增加多个过滤条件（可以参考xslt的实现）
    /// </summary>
    public class MyQuery : IMyQuery
    {
        #region IMyQuery 成员

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="elements"></param>
        /// <param name="filter"></param>
        public MyQuery(IMyEnumerable elements, string filter)
        {
            _elements = elements;
            this._filter = filter;
        }

        /// <summary>
        /// 根据分组继续获得WhereSet
        /// </summary>
        /// <param name="filter">类似xpath的语法，id的等式</param>
        /// <returns></returns>
        public IMyQuery Filter(string filter)
        {
            // Filters chain by wrapping. Elements pass through the innermost filter first, and an
            // element is returned only if it passes every filter in the chain.
            return new MyQuery(this, filter);
        }

        #endregion

        #region IMyEnumerable 成员

        private readonly IMyEnumerable _elements;
        private string _filter;

        private bool isMatched(Element element)
        {
            // The filter is lower-cased only to compare it with the keyword. The default branch
            // uses the filter in its original case as an ordinal substring test on Code, so
            // elements reaching it need a non-null Code.
            switch (_filter.ToLower())
            {
                case AnalzeCLGC.FILTER_TYPE_WITHCODE:
                    {
                        return !string.IsNullOrEmpty(element.Code);
                    }

                default:
                    {
                        return element.Code.Contains(_filter);
                    }
            }
        }

        /// <summary>
        /// 获得指定分组的所有单位工程
        /// </summary>
        /// <param name="group"></param>
        /// <returns></returns>
        public IEnumerable<Element> GetElements(string group)
        {
            foreach (var element in _elements.GetElements(group))
            {
                if (isMatched(element))
                    yield return element;
            }
        }

        /// <summary>
        /// The query's filter is its reason.
        /// </summary>
        public string Reason
        {
            get { return _filter; }
        }

        /// <summary>
        /// The element passes the query's filter (a code holding the filter text; any code with the "with code" filter).
        /// </summary>
        public bool RuleOpen(Element element, QdAnalzeItem item)
        {
            return element != null && isMatched(element);
        }

        #endregion
    }
}
