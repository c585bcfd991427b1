namespace RaldaZa.QD2013.装材汇总
{
    /// <summary>
    /// The pages of the navigation views, by folder.
    /// </summary>
    public class UIViewHtmlPaths
    {
        public 武汉之星Paths 武汉之星 { get; } = new 武汉之星Paths();
    }
}
