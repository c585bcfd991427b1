/*
 * A singleton that finds the current project on each read by following the workspace's active
 * document window.
 */
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDBusiness
{
    /// <summary>
    /// 当前工程：程序中活动工程窗口的工程
    /// </summary>
    public class ProjectService
    {
        private static readonly ProjectService _instance = new ProjectService();

        public static ProjectService GetInstance()
        {
            return _instance;
        }

        /// <summary>
        /// 活动工程窗口的工程；没有打开的工程时为 null
        /// </summary>
        public Document CurrentProject
        {
            get
            {
                // Nothing is cached, so every read reflects whichever window is active at that
                // moment; a null workspace or window at any step gives null.
                var app = Global.AppWorkspace;
                var workspace = app == null ? null : app.GetActiveDocumentWorkspace();
                return workspace == null ? null : workspace.Document;
            }
        }
    }
}
