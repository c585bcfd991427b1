using System.Linq;
using RaldaZa.QD2013.Model;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The fee area followed again (session 9): the fee tables, the fee commands and the formula
    /// evaluator CalcEngine as its callers use it.
    /// </summary>
    public class S9_FeeTests
    {
        [Fact]
        public void FeeTable_DoCalcEx_WorksTheRowsOutInRowOrder_WhenRowsWithoutACodeStandBetweenCodedOnes()
        {
            var table = new FyTable();
            table.FyItems = new FyList(table);
            // a row a fee command added (no code) between coded rows, and another one after them
            foreach (var row in new[] { new[] { "1", "1", "100" }, new[] { "", "2", "$1" }, new[] { "3", "3", "$2*2" }, new[] { "", "4", "$3" } })
            {
                FyItem item = table.FyItems.Insert();
                item.BH = row[0];
                item.Xh = row[1];
                item.Jsjg = row[2];
            }

            table.DoCalcEx();

            Assert.Equal(new double[] { 100, 100, 200, 200 }, table.FyItems.Select(f => f.HJ));
        }

        [Fact]
        public void FeeTable_DoCalcEx_TakesARowWhoseFormulaDividesByZeroAsNotWorkedOut_AndGoesOn()
        {
            var table = new FyTable();
            table.FyItems = new FyList(table);
            foreach (var formula in new[] { "100", "$1%$9", "$1" })
            {
                table.FyItems.Insert().Jsjg = formula;
                table.FyItems.Last().Xh = table.FyItems.Count.ToString();
            }

            table.DoCalcEx();

            Assert.Equal(new double[] { 100, 0, 100 }, table.FyItems.Select(f => f.HJ));
        }

        [Fact]
        public void CalcEngine_RoundUpAndDown_TakeTheValueAsWritten()
        {
            var ce = new CalcEngine.CalcEngine();
            Assert.Equal(4.35, ce.Evaluate("ROUNDDOWN(4.35, 2)"));
            Assert.Equal(2.2, ce.Evaluate("ROUNDUP(2.2, 2)"));
        }
    }
}
