/*
 * Keeps the quota library's forced fee table in a static property, and attaches items under a
 * sub-bid item.
 */
namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 定额库：定额中的强制取费表，及把项目挂到小标下
    /// </summary>
    public static class DewebHelper
    {
        /// <summary>
        /// 定额库中的强制取费表；没有时为 null
        /// </summary>
        public static FyTable DeFyTable { get; set; }

        public static FyTable DeFyCache()
        {
            // Returns the same table object as DeFyTable, not a copy.
            return DeFyTable;
        }

        /// <summary>
        /// 把项目加到小标下（小标为 null 时不加）；isFirst 为真时加在最前
        /// </summary>
        public static void BindWeb(XmItem xm, XmItem xiaoBiao, bool isFirst)
        {
            if (xiaoBiao == null)
            {
                return;
            }
            if (isFirst)
            {
                // Inserting at 0 shifts every existing child down one place.
                xiaoBiao.XmItems.Insert(0, xm);
            }
            else
            {
                xiaoBiao.XmItems.Add(xm);
            }
        }
    }
}
