/*
 * View that rebinds itself to a supplied set of catalog comparison result column models.
 */
using System.Collections.Generic;
using QB.Core.DataModels;
using QB.Fx.Applications;

namespace QB.Core.Views
{
    public interface ICompareCatalogView : IView
    {
        void ChangeBinding(IEnumerable<CatalogCompareResultColumnDataModel> columns);
    }
}
