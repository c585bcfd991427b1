/*
 * Exposes the selected SbHzItem and the whole selection as a sequence.
 */
using System.Collections.Generic;
using RaldaZa.QD2013.Model.工具类.SbHz;

namespace RaldaZa.QD2013
{
    public interface ISbhzSelectionFilter
    {
        SbHzItem SelectItem { get; }

        IEnumerable<SbHzItem> SelectItems { get; }
    }
}
