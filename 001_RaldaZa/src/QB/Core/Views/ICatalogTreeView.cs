using QB.Fx.Applications;

namespace QB.Core.Views
{
    public interface ICatalogTreeView : IView
    {
        /// <summary>
        /// Lets a controller reset scrolling without touching WPF controls.
        /// </summary>
        void ResetScroll();
    
        /// <summary>
        /// 过滤: the predicate the tree shows its catalogs by (null shows all).
        /// </summary>
        System.Predicate<object> Filter { get; set; }
    }
}
