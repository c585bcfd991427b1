using RaldaZa.QD2013.BaseNavigation;

namespace RaldaZa.QD2013.清单定额导航.Base
{
    /// <summary>
    /// The navigation view of the panes whose items are entered by hand (相同清单组价应用, 新清单指引):
    /// a navigation form without a library of its own, told apart by the key of the pane that
    /// makes it (its Name).
    /// </summary>
    public class NavigationRationManualControl : BaseNavigationViewFrom
    {
        public NavigationRationManualControl(string key)
        {
            this.Key = key;
            this.Name = key;
        }

        /// <summary>
        /// The key of the pane that made this view ("QdZjFrom", "NewQdzyForm").
        /// </summary>
        public string Key { get; private set; }
    }
}
