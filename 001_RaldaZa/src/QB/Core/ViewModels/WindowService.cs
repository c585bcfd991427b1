namespace QB.Core.ViewModels
{
    using System.ComponentModel.Composition;
    using System.Runtime.InteropServices;

    /// <summary>
    /// 窗口服务: shows a view model's window as a dialog over the view model's owner.
    /// </summary>
    [Export]
    [ComVisible(false)]
    public class WindowService
    {
        /// <summary>
        /// The view model's view must offer ShowDialog(owner); a view model without a view shows
        /// nothing.
        /// </summary>
        public void ShowDialog(object viewModel)
        {
            dynamic model = viewModel;
            dynamic view = model.View;
            if (view != null)
            {
                view.ShowDialog(model.Owner);
            }
        }
    }
}
