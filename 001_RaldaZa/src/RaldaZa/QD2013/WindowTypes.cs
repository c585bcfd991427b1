namespace RaldaZa.QD2013
{
    /// <summary>
    /// The names of the pages (window types) of a project's window that the close check asks for.
    /// </summary>
    public static class WindowTypes
    {
        /// <summary>
        /// 清单计价表: the bill page.
        /// </summary>
        public const string ListView = "分部分项";

        /// <summary>
        /// The page of the whole project's settings, shown instead of closing the default document.
        /// </summary>
        public const string ProjectScopeView = "计价依据";
    }

    /// <summary>
    /// One window (page) of the main window, by its page name.
    /// </summary>
    public class AppWindow
    {
        public AppWindow(string viewName)
        {
            ViewName = viewName;
        }

        public string ViewName { get; private set; }
    }

    public static class AppWindowExtensions
    {
        /// <summary>
        /// The window of the given type (a page name of WindowTypes).
        /// </summary>
        public static AppWindow GetAppWindow(this IAppWorkspace appWorkspace, string windowType)
        {
            return new AppWindow(windowType);
        }
    }
}
