namespace RaldaZa.QD2013.装材汇总
{
    /// <summary>
    /// The page of each 装材汇总 navigation view (UIViewHtml/武汉之星/装材汇总/装材汇总/NAME.html).
    /// </summary>
    public class 装材汇总Pages
    {
        private const string Folder = "UIViewHtml/武汉之星/装材汇总/装材汇总/";

        public string 装材汇总组件导航 { get; } = Folder + "装材汇总组件导航.html";

        public string 装材汇总装材导航 { get; } = Folder + "装材汇总装材导航.html";

        public string 装材汇总定额导航 { get; } = Folder + "装材汇总定额导航.html";

        public string 装材汇总补充装材导航 { get; } = Folder + "装材汇总补充装材导航.html";
    }
}
