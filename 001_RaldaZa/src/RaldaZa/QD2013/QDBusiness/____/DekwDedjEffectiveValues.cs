namespace RaldaZa.QD2013.QDBusiness.定额勘误
{
    /// <summary>
    /// 一条定额经过各勘误文件的定额调价（dedj）修改后生效的值：名称、L1、默认值、默认数值文本、查找子串。
    /// 由 DekwDedjOverrideHelper.BuildEffectiveValues 得出；未设置的项为 null。
    /// </summary>
    public class DekwDedjEffectiveValues
    {
        public string Mc { get; set; }

        public double? L1 { get; set; }

        public double? DefVal { get; set; }

        public string DefNumVal { get; set; }

        public string FindSubStr { get; set; }
    }
}
