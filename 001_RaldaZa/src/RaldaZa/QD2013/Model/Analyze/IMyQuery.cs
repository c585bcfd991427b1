using System.Collections.Generic;

namespace RaldaZa.QD2013.Model.Analyze
{
    public enum ClearAnalzeKind
    {
        None,
        ClearAuto,
        ClearCustom,
        ClearAll,
    }

    public interface IMyEnumerable
    {
        IEnumerable<Element> GetElements(string group);
    }

    public interface IMyQuery : IMyEnumerable
    {
        /// <summary>
        /// Returns IMyQuery, so filters can be chained.
        /// </summary>
        IMyQuery Filter(string filter);

        /// <summary>The reason (查询原因) the query is made for.</summary>
        string Reason { get; }

        /// <summary>Whether the query takes the element for the analysis item.</summary>
        bool RuleOpen(Element element, QdAnalzeItem item);
    }
}
