using System.Collections.Generic;

namespace RaldaZa.QD2013.Model.Analyze
{
    /// <summary>
    /// The items a prepared value (PrepareCalcedItem) waits on: QdAnalzeHelper.Prepare goes round again while any
    /// prepared value still has some.
    /// </summary>
    public class PrepareCalcedItems
    {
        public List<QdAnalzeItem> CalcedItems { get; } = new List<QdAnalzeItem>();

        public void Clear()
        {
            CalcedItems.Clear();
        }
    }
}
