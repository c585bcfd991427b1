/*
 * Carries a price multiplier for one consumption line, keyed by project, work-item and line ids.
 */
namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 换算材料价的倍数：所在工程（Gclid）、分部分项（Fbfxid）与消耗量（Bqmxid）的键，及倍数（Cxxs）
    /// </summary>
    public class ClSjbj
    {
        public string Gclid { get; set; }
        public string Fbfxid { get; set; }
        public int Bqmxid { get; set; }
        public decimal Cxxs { get; set; }
    }
}
