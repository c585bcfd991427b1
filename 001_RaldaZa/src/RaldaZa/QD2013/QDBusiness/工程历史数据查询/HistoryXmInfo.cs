using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDBusiness.工程历史数据查询
{
    /// <summary>
    /// A bill item of a history project found for a bill item of the open project: its rations (with their
    /// lines) are what the pricing copies.
    /// </summary>
    public class HistoryXmInfo : IXmInfo
    {
        public HistoryXmInfo(XmItem source, string fileName)
        {
            Source = source;
            FileName = fileName;
            BH = source.BH;
            MC = source.MC;
            DW = source.DW;
            DJ = source.DJ;
            HistoryDj = source.DJ;
        }

        /// <summary>The history bill item.</summary>
        public XmItem Source { get; private set; }

        /// <summary>The history project file it is in.</summary>
        public string FileName { get; private set; }

        public string BH { get; set; }
        public string MC { get; set; }
        public string DW { get; set; }
        public int Idx { get; set; }
        public double? DJ { get; set; }

        /// <summary>The unit price in the history project.</summary>
        public double? HistoryDj { get; set; }

        /// <summary>The highest and lowest unit price of the other matches (none: null).</summary>
        public double? MatchHistoryDjUpper { get; set; }
        public double? MatchHistoryDjLower { get; set; }

        public string TstId { get; set; }
        public string Wind { get; set; } = "本地历史数据";

        public string GetQdDW()
        {
            return DW;
        }

        public IEnumerable<RationInfo> GetRations()
        {
            return Source.XmItems.Cast<XmItem>().Select(de => new RationInfo { ID = de.BH, BH = de.BH, MC = de.MC, DW = de.DW, SL = de.SL, DJ = de.DJ, DMQC = de.MC });
        }

        public GcRyjInfo GetRyjInfo()
        {
            return null;
        }
    }
}
