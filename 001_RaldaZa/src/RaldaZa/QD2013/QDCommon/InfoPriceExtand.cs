/*
 * Extension methods that narrow and order InfoPrice sequences. Filter picks one entry by county,
 * and OrderByDefault sorts by certificate number when any entry has one.
 */
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.QDCommon
{
    public static class InfoPriceExtand
    {
        /// <summary>
        /// 过滤信息价
        /// </summary>
        /// <param name="prices">原始信息价</param>
        /// <param name="filter">要过滤的信息价</param>
        /// <param name="without">过滤区字符</param>
        /// <returns>返回符合过滤条件的信息价</returns>
        public static IEnumerable<InfoPrice> Filter(this IEnumerable<InfoPrice> prices, string filter, string without = null)
        {
            if (!string.IsNullOrEmpty(without))
            {
                // Keeps only entries whose Name does not contain the without text.
                prices = prices.Where(p => !p.Name.Contains(without));
            }

            if (string.IsNullOrEmpty(filter))
            {
                return prices;
            }

            // A trailing 市 or 县 is dropped so the match is on the place stem. For example, "XX市"
            // becomes "XX", which also matches a County of "XX县".
            string countyWithoutEndChar = filter.EndsWith("市") || filter.EndsWith("县")
                ? filter.Substring(0, filter.Length - 1)
                : filter;
            // The first entry whose County contains the stem is returned alone. With no match, the
            // whole sequence (already name-filtered) is returned rather than an empty one.
            foreach (InfoPrice price in prices)
            {
                if (price.County.Contains(countyWithoutEndChar))
                {
                    return new List<InfoPrice> { price };
                }
            }
            return prices;
        }

        /// <summary>
        /// 排序信息价(如果证书号存在的话,则由大到小进行排序)
        /// </summary>
        /// <param name="prices">信息价列表</param>
        /// <returns>返回排序好的信息价</returns>
        public static IEnumerable<InfoPrice> OrderByDefault(this IEnumerable<InfoPrice> prices)
        {
            // Materialised once so that the count check, the Any test and the sort do not
            // enumerate the source repeatedly.
            List<InfoPrice> priceList = prices as List<InfoPrice> ?? prices.ToList();
            if (priceList.Count == 0 || priceList.Count == 1)
            {
                return priceList;
            }

            bool certNumberNotExit = (from d in priceList
                                      where !string.IsNullOrEmpty(d.CertificateNumber)
                                      select d).Any();
            // True when at least one entry has a certificate number. Descending string order then
            // puts entries with null or empty numbers last.
            if (certNumberNotExit)
            {
                return from p in priceList
                       orderby p.CertificateNumber descending
                       select p;
            }

            return priceList;
        }
    }
}
