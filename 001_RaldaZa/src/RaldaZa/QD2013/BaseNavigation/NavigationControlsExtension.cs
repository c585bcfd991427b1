using System.Windows.Forms;

namespace RaldaZa.QD2013.BaseNavigation
{
    /// <summary>
    /// Puts a navigation view, which is a control, into a container.
    /// </summary>
    public static class NavigationControlsExtension
    {
        public static void Add(this Control.ControlCollection controls, IBaseDataNavigation navigation)
        {
            controls.Add((Control)navigation);
        }
    }
}
