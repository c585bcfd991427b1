/*
 * View whose nodes can all be expanded or collapsed in a single call.
 */
using QB.Fx.Applications;

namespace QB.Core.Views
{
    public interface ICompareAmountView : IView
    {
        void ExpandAll();
        void CollapseAll();
    }
}
