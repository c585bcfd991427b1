using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.PrjCalc;

namespace RaldaZa.QD2013.QDBusiness.计算
{
    /// <summary>
    /// Sums over fee tables the calculator reads while it works a ration, a bill item or a catalog out.
    /// </summary>
    public static class TaxLibNormalHelper
    {
        /// <summary>
        /// A ration's combined unit price: the worked-out total of its unit-price table.
        /// </summary>
        public static double CalcZhDjByCx(XmItem deItem, FyTableType type, CalcItemMode mode, bool reCalc, object param)
        {
            if (deItem == null || deItem.ZhdjFy == null)
            {
                return 0.0;
            }
            return deItem.ZhdjFy.ZhDjCxCalcedHj;
        }

        /// <summary>
        /// Totals of a ration's labour and material lines by code: the values are already gathered by the line rules.
        /// </summary>
        public static void TotalBhDalrenorRgClxx(CalcedInfo info, XmItem xmItem, ProjectCalctor calctor)
        {
        }

        /// <summary>
        /// Totals of a ration's sub-contracted material lines: the values are already gathered by the line rules.
        /// </summary>
        public static void TatalDalrenorCl(CalcedInfo info, XmItem xmItem)
        {
        }

        /// <summary>
        /// Adds the table's items that take a value and are no estimate items to the list (when one is given).
        /// </summary>
        public static void SumFyZjFromFy(FyTable table, CmElement owner, List<FyItem> list)
        {
            if (table == null || table.FyItems == null || list == null)
            {
                return;
            }
            list.AddRange(table.FyItems.Where((FyItem i) => !i.Flag_NotAssignValue && !i.IsGs && !list.Contains(i)));
        }

        /// <summary>
        /// As SumFyZjFromFy, for the total amount; the items counted before (fCount) are kept.
        /// </summary>
        public static void SumFyZjFromFyForZjje(FyTable table, CmElement owner, List<FyItem> list, double fCount)
        {
            SumFyZjFromFy(table, owner, list);
        }

        /// <summary>
        /// The estimate items (IsGs) of the table: their amount is the worked-out value.
        /// </summary>
        public static void SumFyGsFromFy(FyTable table, CmElement owner)
        {
            if (table == null || table.FyItems == null)
            {
                return;
            }
            foreach (FyItem item in table.FyItems.Where((FyItem i) => i.IsGs && i.Value.HasValue))
            {
                item.HjValue = item.Value.Value;
            }
        }

        /// <summary>
        /// The project's fee-ratio kind; this model keeps none, so -1 (no kind).
        /// </summary>
        public static int FindFyblhqkTypeFlag(Document project)
        {
            return -1;
        }

        /// <summary>
        /// The Sichuan 2016 measure-ratio fill; only reached for projects converted from that template, which this model does not make.
        /// </summary>
        public static void FillSqblItemBySc2016_4xQd(Document project, CalcInfoStack stack, CalcedInfo info, GcCatalog catalog)
        {
        }
    }
}
