using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.QDBusiness
{
    /// <summary>How the bills are viewed while an exchange file is exported.</summary>
    public enum BetViewMode
    {
        清单,
        定额,
    }

    /// <summary>Whether the exported file may be edited.</summary>
    public enum ExportControlMode
    {
        只读,
        可编辑,
    }

    /// <summary>What is done with items that take no part in the export.</summary>
    public enum NoneActionMode
    {
        不操作,
        删除,
    }

    /// <summary>The explanation an export writes with the rations.</summary>
    public enum FjdzExplainDef
    {
        定额说明UnitIncludedLabourAssemblySet,
        无,
    }

    /// <summary>
    /// The witnessed cost data (见证造价数据) of a bid record: one entry a fee item (schedule, item
    /// code, province).
    /// </summary>
    public class JgtzData
    {
        public class Entry
        {
            public string Schedule { get; set; }
            public string Xmbh { get; set; }
            public string Province { get; set; }
        }

        private readonly List<Entry> entries = new List<Entry>();

        public List<Entry> Entries
        {
            get { return entries; }
        }

        public Entry FindByXmbhAndProvince(string schedule, string xmbh, string province)
        {
            return entries.FirstOrDefault(e => e.Schedule == schedule && e.Xmbh == xmbh && e.Province == province);
        }
    }

    public static class FjDzTypeExtensions
    {
        /// <summary>
        /// The toolbar button's name of an export kind: the kind's own name.
        /// </summary>
        public static string GetDzBtn(this FjDzType type)
        {
            return type.ToString();
        }
    }
}
