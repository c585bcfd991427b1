using System.Collections.Generic;

namespace RaldaZa.QD2013.Consumption.Forms
{
    /// <summary>
    /// Ordering rule used to sort material entries.
    /// </summary>
    public partial class ComparisonClItem : Comparer<IMaterialData>
    {
    }
}
