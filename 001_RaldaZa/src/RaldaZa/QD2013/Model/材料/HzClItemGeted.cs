namespace RaldaZa.QD2013.Model.材料
{
    /// <summary>
    /// 取得的汇总材料行在 XML 中的属性名
    /// </summary>
    public static class HzClItemGeted
    {
        /// <summary>清单序号</summary>
        public const string QDXH = nameof(QDXH);
        /// <summary>加工材料行的类别</summary>
        public const string lb = nameof(lb);
        /// <summary>单位工程主要材料设备行的类别</summary>
        public const string LB = nameof(LB);
    }

    /// <summary>
    /// 材料汇总 XML 的元素名和属性名
    /// </summary>
    public static class XTag
    {
        /// <summary>汇总材料明细行</summary>
        public const string ListGcMxItem = nameof(ListGcMxItem);
        /// <summary>控制价数量</summary>
        public const string kzjsl = nameof(kzjsl);
        /// <summary>控制价审核合计</summary>
        public const string kzjshhj = nameof(kzjshhj);
    }
}
