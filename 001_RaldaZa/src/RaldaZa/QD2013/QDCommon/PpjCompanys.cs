namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 一家的品牌报价：品牌（厂家）及其材料价格
    /// </summary>
    public class PpjCompanys
    {
        public string Company { get; set; }

        public MaterialData Material { get; set; }
    }

    /// <summary>
    /// 品牌报价的排列：LowRank 价低的在前，HighRank 价高的在前
    /// </summary>
    public enum InfoUiRankLib
    {
        LowRank,
        HighRank
    }
}
