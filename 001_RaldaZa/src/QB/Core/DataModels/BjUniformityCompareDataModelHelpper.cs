/*
 * Builds one uniformity row per bidder from bill-item comparison results. CreateColumn turns each
 * result into a deviation column, and AddColumn collects the columns. Complete then appends the
 * coefficient row and sets the totals. Complete must run once, after the last AddColumn, because
 * the row it adds would otherwise enter the deviation sum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QB.Core.Controllers;
using QB.Model;

namespace QB.Core.DataModels
{
    /// <summary>
    /// Makes a 不均匀系数 row: per listed bill item its deviation |合价 − 工程量×单价| (CellLoc the
    /// item's code), then the 不均匀系数 row, the deviations' sum over the items' totals (4 places).
    /// </summary>
    public class BjUniformityCompareDataModelHelpper : ICompareDataModelHelper<BjUniformity, ValueColumnDataModel>
    {
        public BjUniformity CreateResult(List<BidderResult> results)
        {
            // The bidder fields come from the first result; an empty list leaves them null.
            BidderResult first = results.FirstOrDefault();
            return new BjUniformity
            {
                BidderResult = first,
                MC = first == null || first.Bidder == null ? null : first.Bidder.Name,
                ZBDocument = first == null || first.Bidder == null ? null : first.Bidder.Document,
                Results = results,
            };
        }

        public ValueColumnDataModel CreateColumn(BidderResult bidderResult, CompareResult result)
        {
            ValueColumnDataModel column = new ValueColumnDataModel(result);
            XmItem item = result.Value2 as XmItem;
            if (item != null)
            {
                column.CellLoc = item.BH;
                // The product is rounded to cents before comparing: SL 3 and DJ 12.345 give
                // 37.035, rounded to 37.04, so with HJ 37.00 the Value is 0.04.
                column.Value = Math.Abs(item.HJ - Math.Round(item.SL * item.DJ, 2, MidpointRounding.AwayFromZero));
            }
            return column;
        }

        public void AddColumn(BjUniformity row, ValueColumnDataModel column)
        {
            row.Items.Add(column);
        }

        public void Complete(BjUniformity row)
        {
            decimal total = row.Items.Select(c => c.Result == null ? null : c.Result.Value2 as XmItem).Where(i => i != null).Sum(i => Math.Abs(i.HJ));
            decimal deviation = row.Items.Sum(c => c.Value);
            // A zero total gives 0 rather than dividing by zero. Example: deviations 0.04 and 1.00
            // over totals 37 and 100 give 1.04 / 137 = 0.00759…, rounded to 0.0076.
            decimal coefficient = total == 0 ? 0 : Math.Round(deviation / total, 4, MidpointRounding.AwayFromZero);
            row.Items.Add(new ValueColumnDataModel { CellLoc = "不均匀系数", Value = coefficient });
            row.CorrectJE = deviation;
            row.Result = coefficient.ToString("0.####");
        }

        public void AddError(BjUniformity row, string message)
        {
            row.ErrorMessage.Add(message);
        }
    }
}
