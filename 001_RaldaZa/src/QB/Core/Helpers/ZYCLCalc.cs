using System.Collections.Generic;
using System.Linq;
using QB.Model;

namespace QB.Core.Helpers
{
    /// <summary>
    /// The totals of the main-material list's rows, worked out from the rows each matches
    /// (MatchZyItems), and copies of the list.
    /// </summary>
    public static class ZYCLCalc
    {
        /// <summary>
        /// Each row with matches gets the sums of its matches' costs, and as subtotal (XiaoJi) the
        /// matches' costs times their quantities, as ZYCLItemListViewModel.SetClItems works them out.
        /// </summary>
        public static void CalcZYResult(List<IClItem> items)
        {
            foreach (IClItem item in items)
            {
                if (item.MatchZyItems == null || item.MatchZyItems.Count == 0)
                    continue;
                item.XiaoJi = item.MatchZyItems.Sum(p => p.Qty * p.RGJE + p.Qty * p.CLJE + p.Qty * p.JXJE + p.Qty * p.ZJGCJE + p.Qty * p.GLJE);
                item.RGJE = item.MatchZyItems.Sum(p => p.RGJE);
                item.CLJE = item.MatchZyItems.Sum(p => p.CLJE);
                item.JXJE = item.MatchZyItems.Sum(p => p.JXJE);
                item.ZJGCJE = item.MatchZyItems.Sum(p => p.ZJGCJE);
                item.GLJE = item.MatchZyItems.Sum(p => p.GLJE);
            }
        }

        /// <summary>
        /// A copy of each row (its values mapped onto a new ClItem), with the same match list.
        /// </summary>
        public static List<IClItem> CopyClItem(List<IClItem> items)
        {
            return items.Select(item =>
            {
                ClItem copy = new ClItem();
                QB.Core.Common.Helper.EntityMapping(item, copy);
                return (IClItem)copy;
            }).ToList();
        }
    }

    /// <summary>
    /// A message box with a caption.
    /// </summary>
    public static class Message
    {
        public static void Show(string text, string caption)
        {
            System.Windows.MessageBox.Show(text, caption);
        }
    }
}
