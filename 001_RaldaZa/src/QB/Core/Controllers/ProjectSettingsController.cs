namespace QB.Core.Controllers
{
    using System.ComponentModel.Composition;
    using System.Runtime.InteropServices;

    /// <summary>
    /// 项目设置控制器: the project-settings part the calculation, report and project controllers are
    /// composed with. They call none of its members yet.
    /// </summary>
    [Export]
    [ComVisible(false)]
    public class ProjectSettingsController
    {
    }
}
