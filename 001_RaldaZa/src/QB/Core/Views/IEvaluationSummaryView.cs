/*
 * Summary view that rebinds its content to the given array of bidders.
 */
using QB.Fx.Applications;
using QB.Model;

namespace QB.Core.Views
{
    public interface IEvaluationSummaryView : IView
    {
        void ChangeBinding(Bidder[] bidders);
    }
}
