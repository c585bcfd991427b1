namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 材料类别（ClItem.Lb2 的取值，和按类别筛选材料时的筛选值）
    /// </summary>
    public static class ClType
    {
        /// <summary> 人工 </summary>
        public const string rg = ClUtils.RgClLb;
        /// <summary> 辅材 </summary>
        public const string 辅材 = ClUtils.FcClLb;
        /// <summary> 基材 </summary>
        public const string 基材 = "基材";
        /// <summary> 统供材料 </summary>
        public const string 统供 = "统供";
        /// <summary> 桩工类 </summary>
        public const string 桩工类 = "桩工类";
        /// <summary> 台班 </summary>
        public const string tb = "台班";
        /// <summary> 筛选值：全部（基材、辅材、统供除外） </summary>
        public const string all = "全部";
        /// <summary> 筛选值：统供以外的全部 </summary>
        public const string nogc = "不含统供";
    }

    /// <summary>
    /// 按换算类别匹配材料的筛选条件（ClItem.IsMatch）
    /// </summary>
    public class HlHsLbFilter
    {
        /// <summary>
        /// 由材料类别建立：筛选类型与换算类别都取该类别
        /// </summary>
        public HlHsLbFilter(string lb)
        {
            this.HashType = ClHashType.HsLb;
            this.ClType = lb;
            this.HhLb = lb;
        }

        /// <summary> 缓存方式，按类别匹配时为 ClHashType.HsLb </summary>
        public ClHashType HashType { get; set; }
        /// <summary> 筛选类型（ClType 的取值） </summary>
        public string ClType { get; set; }
        /// <summary> 换算类别：要匹配的材料类别 </summary>
        public string HhLb { get; set; }
    }

    /// <summary>
    /// 材料的信息分类（ClItem.ClInfo，按材料信息编码对应）
    /// </summary>
    public class ClInfoType
    {
        /// <summary> 清单类型分类 </summary>
        public ClType2 ClType2 { get; set; }
        /// <summary> 细分类型分类 </summary>
        public ClType3 ClType3 { get; set; }
    }
}
