/*
 * Holds the settings for one composition query: the list of CompositionQueryModelBase request
 * items, plus options for matching, sorting, date range, rate and limits. Every member is an
 * auto-property with no checks, so each value passes through exactly as it was set.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model.组价
{
    public class CompositionQueryModel
    {
        public string ProjectName { get; set; }
        public int NumberOfOneQd { get; set; }
        public int NumberLimit { get; set; }
        public bool BanStageTwo { get; set; }
        public int InvalidPercent { get; set; }
        /// <summary>
        /// Both rate bounds, like the dates below, are kept as text, and nothing here parses them
        /// or checks their range.
        /// </summary>
        public string DJMaxRate { get; set; }
        public string DJMinRate { get; set; }
        public List<CompositionQueryModelBase> CompositionQueryModelBases { get; set; }
        public bool IsGetOne { get; set; }
        public float Rate { get; set; }
        public string Tag { get; set; }
        public string UserId { get; set; }
        public ZjApplyRange ApplyRange { get; set; }
        public CompositionDataSource CompositionDataSource { get; set; }
        public bool MatchBH { get; set; }
        public bool MatchMC { get; set; }
        public bool MatchTZ { get; set; }
        public bool SortByTime { get; set; }
        public bool SortByHot { get; set; }
        public string BeginDate { get; set; }
        public string EndDate { get; set; }
    }
}
