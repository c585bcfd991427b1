using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.材料汇总;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The consumption page's and the material summary's jobs, session 9.
    /// </summary>
    public class S9_ConsumptionMaterialTests
    {
        [Theory]
        [InlineData("10t")]
        [InlineData("１０t")] // full-width digits: the summing keys it as t too
        public void LineInAUnitWithAQuantityPrefix_IsSummedInTheRowsUnit(string unit)
        {
            DocumentWorkspace workspace;
            // 0.1 of 10t is 1 t: with the wall's 0.31 t and the floor's 0.5 t the cement row holds 1.81 t.
            MaterialSummaryForm view = S6_MaterialSummaryTests.SummaryOfWallAndFloor(out workspace,
                new HLItem { BH = "0401031", MC = "水泥", GG = "P.O42.5", DW = unit, DJ = 4500, SL = 0.1 });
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
