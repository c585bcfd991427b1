using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.WorkSpace.WorkSpaceAction;
using QdInfo = RaldaZa.QD2013.QDBusiness.工程历史数据查询.QdInfo;

namespace RaldaZa.QD2013.QDBusiness.Utils
{
    /// <summary>
    /// An option a window's button stands for (Key names the option, Value is its value).
    /// </summary>
    public class OptionalParam
    {
        public string Key { get; set; }

        public object Value { get; set; }
    }

    /// <summary>
    /// What a 智能组价 query asks: the match strictness and how many answers one bill item takes.
    /// </summary>
    public class GroupPara
    {
        public bool ExactMatch { get; set; }

        public int NumberOfOneQd { get; set; }
    }

    /// <summary>
    /// The answers of a 智能组价 query: the history item found for each bill item.
    /// </summary>
    public class QueryResult
    {
        public Dictionary<XmItem, QdInfo> Matches { get; } = new Dictionary<XmItem, QdInfo>();
    }

    /// <summary>
    /// Queries the pricing data for bill items; it hands on to the local history search
    /// (the projects of the local history folder).
    /// </summary>
    public class GroupHelper
    {
        private readonly IDocumentWorkspace _workspace;

        public GroupHelper(IDocumentWorkspace workspace)
        {
            _workspace = workspace;
        }

        public QueryResult DoQuery(GroupPara groupPara, List<XmItem> xmItems)
        {
            var result = new QueryResult();
            foreach (var qd in xmItems.Where(x => x != null).Distinct())
            {
                var info = new XmSearchInfo(qd).DoGc_LocalMarch(qd.NodeIideology);
                if (info != null)
                    result.Matches[qd] = info;
            }
            return result;
        }
    }

    /// <summary>
    /// The bill items a rework of the project (打乱) works on.
    /// </summary>
    public static class DisruptionGcHelper
    {
        /// <summary>The bill items the options name (the options name none: none).</summary>
        public static List<XmItem> GetDuplicatedXmList(DisruptionGcPara para)
        {
            return para.XmItems ?? new List<XmItem>();
        }
    }
}
