namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 装材表头: what a 装材汇总 row's material is counted as (the 批量修改 window's filter reads it).
    /// </summary>
    public class ZpsClHead
    {
        /// <summary>
        /// The transport type under which the 批量修改 window applies a factor to all rows and lets the
        /// 调整后单价 (TLDJ) be changed.
        /// </summary>
        public const string YgldkssType = "运距损耗";

        /// <summary>
        /// 三材类别 (3: the row is not offered for batch changes)
        /// </summary>
        public int Stlb { get; set; }

        /// <summary>
        /// 甲供主材 (1: the row is not offered for batch changes)
        /// </summary>
        public int JYZC { get; set; }
    }
}
