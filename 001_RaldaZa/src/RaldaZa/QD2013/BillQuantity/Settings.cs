namespace RaldaZa.QD2013.BillQuantity
{
    /// <summary>
    /// The bill view's display settings (预览内容设置), kept while the program runs.
    /// </summary>
    public class Settings
    {
        public static Settings Default { get; } = new Settings();

        /// <summary> 预览内容 </summary>
        public string gcl_link_quota { get; set; } = "清单+定额";

        /// <summary> 字号 (text) </summary>
        public string font_size { get; set; } = "9";

        /// <summary> 文本颜色 (RGB without alpha) </summary>
        public int row_color { get; set; }
    }
}
