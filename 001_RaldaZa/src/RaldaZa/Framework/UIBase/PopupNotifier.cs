using System.ComponentModel;

namespace RaldaZa.Framework.UIBase
{
    /// <summary>
    /// The component that shows a <see cref="PopupNotifierForm"/> near the taskbar.
    /// </summary>
    public class PopupNotifier : Component
    {
    }
}
