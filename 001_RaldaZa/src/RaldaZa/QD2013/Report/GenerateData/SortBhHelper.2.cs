/*
 * Subclass of SortBHArrayHelper that adds no members here.
 */
namespace RaldaZa.QD2013.Report.GenerateData
{
    public class SortBhHelper : SortBHArrayHelper
    {
    }
}
