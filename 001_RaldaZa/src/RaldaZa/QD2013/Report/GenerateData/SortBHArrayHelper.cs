/*
 * Abstract base that gives subclasses a SortBH string and an int array.
 */
namespace RaldaZa.QD2013.Report.GenerateData
{
    public abstract class SortBHArrayHelper
    {
        protected string SortBH;
        protected int[] SortBHArray;
    }
}
