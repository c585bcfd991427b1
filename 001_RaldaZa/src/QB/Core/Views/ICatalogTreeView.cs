using QB.Fx.Applications;

namespace QB.Core.Views
{
    public interface ICatalogTreeView : IView
    {
        /// <summary>
        /// Lets a controller reset scrolling without touching WPF controls.
        /// </summary>
        void ResetScroll();
    }
}
