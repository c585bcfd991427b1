namespace RaldaZa.QD2013.Model.组价
{
    /// <summary>
    /// 标准组价的请求模型
    /// </summary>
    public class CompositionQueryModelBase
    {
        public string FullBH { get; set; }
        public string BH { get; set; }
        public string MC { get; set; }
        public string DW { get; set; }
        public string Tz { get; set; }
        public string DJ { get; set; }

        // Plain values the callers read and write; each keeps the value last set.
        public string TaoMdIdx { get; set; }

        /// <summary>The id of the bill item asked for.</summary>
        public string Id { get; set; }
    }

    /// <summary>
    /// Years are held as strings, so range checks between FromYear and EndYear are left to whoever
    /// reads them.
    /// </summary>
    public class BhAndYearModel
    {
        public string Bh { get; set; }
        public string Year { get; set; }
        public string FromYear { get; set; }
        public string EndYear { get; set; }
        public string Condition { get; set; }
    }
}
