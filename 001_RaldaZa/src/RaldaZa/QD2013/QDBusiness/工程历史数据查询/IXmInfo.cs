using System.Collections.Generic;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDBusiness.工程历史数据查询
{
    public interface IGcDataSearchModelAction
    {
        void Config();
    }

    public interface IQdZjHashSet
    {
        bool TryAdd(XmItem xmItem);
    }

    public interface IXmInfo
    {
        string BH { get; set; }
        string MC { get; set; }
        string DW { get; set; }
        int Idx { get; set; }
        string GetQdDW();
        IEnumerable<RationInfo> GetRations();
        GcRyjInfo GetRyjInfo();
        /// <summary>The id of the record the search found (null: not found by a search).</summary>
        string TstId { get; set; }
        /// <summary>The module the record comes from.</summary>
        string Wind { get; set; }
    }
}
