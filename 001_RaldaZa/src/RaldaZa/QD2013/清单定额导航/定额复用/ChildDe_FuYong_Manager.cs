using System;
using RaldaZa.QD2013.BaseNavigation;

namespace RaldaZa.QD2013.清单定额导航.定额复用
{
    /// <summary>
    /// Builds the 定额复用 view (RationFuYongForm) for the pane that shows it.
    /// </summary>
    public class ChildDe_FuYong_Manager
    {
        private static readonly ChildDe_FuYong_Manager _instance = new ChildDe_FuYong_Manager();

        public static ChildDe_FuYong_Manager Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// A new reuse view; documentChanged (may be null) hears when the view has read a document again.
        /// </summary>
        public IBaseDataNavigation GenerateView(EventHandler<ViewNotifyState> documentChanged)
        {
            RationFuYongForm view = new RationFuYongForm();
            if (documentChanged != null)
                view.DocumentChanged += documentChanged;
            return view;
        }
    }
}
