/*
 * One rate item chosen in the rate dialog. Its ToString, the name followed by the rate, is the
 * text the list shows.
 */
namespace RaldaZa.QD2013.DataContrast
{
    /// <summary>
    /// 一项费率：表码、名称、所引用的项与费率值
    /// </summary>
    public class HlItem
    {
        public string TableCode { get; set; }

        public string Name { get; set; }

        public string ReferId { get; set; }

        /// <summary>
        /// 所选费率的 ID（未另设时为 ReferId）
        /// </summary>
        public string RelId
        {
            // Falls back to ReferId while no ID is set; setting null brings the fallback back.
            get { return _relId ?? ReferId; }
            set { _relId = value; }
        }

        private string _relId;

        public decimal RateValue { get; set; }

        public override string ToString()
        {
            return string.Format("{0} {1}", Name, RateValue);
        }
    }
}
