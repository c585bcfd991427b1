/*
 * View that builds its columns from the given bidders.
 */
using System.Collections.Generic;
using QB.Fx.Applications;
using QB.Model;

namespace QB.Core.Views
{
    public interface ICompareMItems : IView
    {
        void CreateColumns(IEnumerable<Bidder> bidders);
    }
}
