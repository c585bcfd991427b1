/*
 * Builds a sort key from per-level numbers, added in order from parent level to child level. Each
 * level becomes eight zero-padded digits, so levels 1 and 12 give 0000000100000012.
 */
using RaldaZa.QD2013.Model;
namespace RaldaZa.QD2013.Report.GenerateData
{
    /// <summary>
    ///     加到SortBHArray的顺序是跟父层级到子层级的顺序加的
    /// </summary>
    public abstract class SortBHArrayHelper
    {
        #region 公共

        protected string SortBH = "";
        protected int[] SortBHArray;

        #endregion
    }

    /// <summary>
    ///     如果要获取SortBH就应该用这个类
    /// </summary>
    public class SortBhHelper : SortBHArrayHelper
    {
        #region 公共方法

        public string GetSortBH()
        {
            SortBH = "";

            for (int i = 0; i < SortBHArray.Length; i++)
            {
                string row = SortBHArray[i].ToString("d8");
                SortBH += row;
            }

            return SortBH;
        }

        public void AddSortBH(SortBHType sortType)
        {
            // The array is sized from the first call's MaxLevel and then reused. Calling GetSortBH
            // before any call throws, and levels never set print as 00000000.
            SortBHArray = SortBHArray ?? new int[sortType.MaxLevel + 1];
            SortBHArray[sortType.Level] = sortType.SortBH;
        }

        #endregion
    }
}
