/*
 * Plain data holder for the host-project values of one calculation item. Every field is a string
 * except the numeric IDENT.
 */
namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 一个计算项目的宿主工程信息（取自 Element.HostFromArr）
    /// </summary>
    public class RootCxJsInfo
    {
        public long IDENT { get; set; }
        /// <summary>
        /// The text fields are kept exactly as assigned; nothing here parses, validates or fills
        /// them.
        /// </summary>
        public string GCXMNAME { get; set; }
        public string XMNAME { get; set; }
        public string TUZHUANGH { get; set; }
        public string JIAOJIJUN { get; set; }
        public string NDAYEAR { get; set; }
        public string NDAYUE { get; set; }
        public string NDAYI { get; set; }
        public string NWZLX { get; set; }
        public string JINCHENGXZ { get; set; }
        public string CZHUANTAIX { get; set; }
        public string PINDIANSH { get; set; }
        public string PINDIANJH { get; set; }
        public string HTQDRQ { get; set; }
        public string XIANDAIHS { get; set; }
        public string FENBUFXBZ { get; set; }
        public string XMPSJYF { get; set; }
    }
}
