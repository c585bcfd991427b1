namespace QB.Core.Controllers
{
    using System.ComponentModel.Composition;
    using System.Runtime.InteropServices;

    /// <summary>
    /// 投标设置控制器: the bid-settings part the project controller is composed with (beside
    /// ZBSettingsController, the tender's). It calls none of its members yet.
    /// </summary>
    [Export]
    [ComVisible(false)]
    public class TBSettingsController
    {
    }
}
