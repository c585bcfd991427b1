namespace RaldaZa.QD2013.装材汇总
{
    /// <summary>
    /// Where the navigation views' pages are (UIViewHtml).
    /// </summary>
    public class IContentManage
    {
        private static readonly IContentManage _instance = new IContentManage();

        public static IContentManage Instance()
        {
            return _instance;
        }

        public UIViewHtmlPaths UIViewHtml { get; } = new UIViewHtmlPaths();
    }
}
