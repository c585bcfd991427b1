using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.材料汇总;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// Numbers in the built jobs (session 10, h2): rounding, parsing, units and formats.
    /// </summary>
    public class S10_NumbersTests
    {
        [Fact]
        public void LineInAUnitWithAFullWidthQuantityPrefix_IsSummedInTheRowsUnit()
        {
            DocumentWorkspace workspace;
            // The summing keys １０t (full-width digits) as t, so 0.1 of it is 1 t: 0.31 + 0.5 + 1 t.
            MaterialSummaryForm view = S6_MaterialSummaryTests.SummaryOfWallAndFloor(out workspace,
                new HLItem { BH = "0401031", MC = "水泥", GG = "P.O42.5", DW = "１０t", DJ = 4500, SL = 0.1 });
            try
            {
                Assert.Contains(new[] { "0401031", "水泥", "P.O42.5", "t", "1.81", "450" }, S6_MaterialSummaryTests.Rows(view));
            }
            finally
            {
                CommandsTests_h1.CloseView(Global.AppWorkspace, workspace);
            }
        }
    }
}
