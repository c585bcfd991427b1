namespace RaldaZa.QD2013.Model.控制价
{
    /// <summary>
    /// 控制价设置: the control prices of the sub-item works and of the measures, how the unit
    /// prices are worked out, and the colour the control-price reports mark them with.
    /// </summary>
    public class Kzjsz
    {
        public string Fbfxkzj { get; set; }
        public string Cskzj { get; set; }
        public string Fljsdj { get; set; }
        public string ReportColor { get; set; }
    }

    /// <summary>
    /// Values of the control-price settings.
    /// </summary>
    public static class CxConst
    {
        /// <summary>
        /// 计算单价取最大值: the unit prices are taken at their largest.
        /// </summary>
        public const string JsdjZdz = "最大值";
    }
}
