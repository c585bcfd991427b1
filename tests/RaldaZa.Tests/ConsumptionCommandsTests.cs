using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Consumption.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The consumption page's commands run from the page of a project's bill item (the wall's lines, the first
    /// focused), found by name and run through the workspace's runner, the material dialog answered with a picked
    /// material (ConsumptionJobsTests.RunAnswered).
    /// </summary>
    public class ConsumptionCommandsTests
    {
        private static string[] Names(XmItem item)
        {
            return item.HLItems.Cast<HLItem>().Select(line => line.BH + "/" + line.MC + "/" + line.DJ).ToArray();
        }

        [Theory]
        [InlineData("消耗量.增加", "增加 XHL", 0)]
        [InlineData("消耗量.插入", "插入 XHL", 1)]
        [InlineData("消耗量.添加项目工料机", "添加 XHL", 0)]
        public void AddAndInsert_PutThePickedMaterialBeforeOrAfterTheFocusedLine_UndoTakesItOut(string command, string dialog, int at)
        {
            DocumentWorkspace workspace;
            XmItem wall;
            ConsumeCompositionsFrm consumption = MaterialSummaryJobsTests.ConsumptionOfWall(out workspace, out wall);
            try
            {
                string[] before = Names(wall);
                var whiteCement = new XXJMaterial { BH = "0401032", MC = "白水泥", GG = "P.W32.5", DW = "t", LB = "材", DJ = 620 };

                Assert.Equal(new[] { dialog }, ConsumptionJobsTests.RunAnswered(command, consumption, whiteCement));

                var expected = before.ToList();
                expected.Insert(at, "0401032/白水泥/620");
                Assert.Equal(expected, Names(wall));
                Assert.Equal("白水泥", consumption.gridViewEngineeringConsumption.Nodes[at].GetValue("MC"));
                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.Equal(before, Names(wall));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        private static readonly XXJMaterial WhiteCement = new XXJMaterial { BH = "0401032", MC = "白水泥", GG = "P.W32.5", DW = "t", LB = "材", DJ = 620 };

        [Fact]
        public void Replace_PutsThePickedMaterialInPlaceOfTheFocusedLine_UndoPutsItBack()
        {
            DocumentWorkspace workspace;
            XmItem wall;
            ConsumeCompositionsFrm consumption = MaterialSummaryJobsTests.ConsumptionOfWall(out workspace, out wall);
            try
            {
                string[] before = Names(wall);

                Assert.Equal(new[] { "替换 XHL" }, ConsumptionJobsTests.RunAnswered("消耗量.替换", consumption, WhiteCement));

                Assert.Equal(new[] { "0401032/白水泥/620", before[1] }, Names(wall));
                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.Equal(before, Names(wall));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void CallLibrary_AppendsThePickedMaterial_ButNotASecondLineOfTheSameCode()
        {
            DocumentWorkspace workspace;
            XmItem wall;
            ConsumeCompositionsFrm consumption = MaterialSummaryJobsTests.ConsumptionOfWall(out workspace, out wall);
            try
            {
                string[] before = Names(wall);

                Assert.Equal(new[] { "调用 XHL" }, ConsumptionJobsTests.RunAnswered("消耗量.调用补充库", consumption, WhiteCement));
                Assert.Equal(before.Concat(new[] { "0401032/白水泥/620" }), Names(wall));

                ConsumptionJobsTests.RunAnswered("消耗量.调用补充库", consumption, WhiteCement);
                Assert.Equal(before.Concat(new[] { "0401032/白水泥/620" }), Names(wall));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void BrandPrice_GivesTheFocusedLinesBrandToTheMainMaterialLines()
        {
            DocumentWorkspace workspace;
            XmItem wall;
            ConsumeCompositionsFrm consumption = MaterialSummaryJobsTests.ConsumptionOfWall(out workspace, out wall);
            try
            {
                var lines = wall.HLItems.Cast<HLItem>().ToList();
                lines[0].PPJ = "海螺";
                lines[1].LB = "主";
                wall.HLItems.Add(new HLItem { BH = "0405001", MC = "碎石", LB = "材", SL = 0.8, DJ = 60 });
                consumption.RefreshData();

                Assert.Empty(ConsumptionJobsTests.RunAnswered("消耗量.品牌价", consumption, null));

                Assert.Equal(new[] { "海螺", "海螺", null }, wall.HLItems.Cast<HLItem>().Select(line => line.PPJ));
                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.Null(lines[1].PPJ);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void Paste_TakesTheClipboardsSpreadsheetRowsAsLinesBeforeTheFocusedOne()
        {
            DocumentWorkspace workspace;
            XmItem wall;
            ConsumeCompositionsFrm consumption = MaterialSummaryJobsTests.ConsumptionOfWall(out workspace, out wall);
            try
            {
                string[] before = Names(wall);
                Clipboard.SetText("0401032\t白水泥\tP.W32.5\tt\t材\t620\t0.3\r\n\t\r\n0405001\t碎石");

                Assert.Empty(ConsumptionJobsTests.RunAnswered("消耗量.粘贴", consumption, null));

                Assert.Equal(new[] { "0401032/白水泥/620", "0405001/碎石/0" }.Concat(before), Names(wall));
                Assert.Equal(0.3, ((HLItem)wall.HLItems[0]).SL);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void ControlPriceBackCalculation_SetsTheFocusedLinesQuantitySoTheLinesMeetTheControlPrice()
        {
            DocumentWorkspace workspace;
            XmItem wall;
            ConsumeCompositionsFrm consumption = MaterialSummaryJobsTests.ConsumptionOfWall(out workspace, out wall);
            try
            {
                // Without a control price it says so (a message) and changes nothing.
                Assert.Equal(new[] { "message" }, ConsumptionJobsTests.RunAnswered("消耗量.清单控制价反算数量", consumption, null));
                Assert.Equal(0.31, ((HLItem)wall.HLItems[0]).SL);

                // 0.31 x 450 + 1.2 x 80 = 235.5; the control price 250 needs 14.5 / 450 more cement.
                wall.KZJ = new XmValueStoreInfo(wall) { DJ = 250 };
                Assert.Equal(new[] { "message" }, ConsumptionJobsTests.RunAnswered("消耗量.清单控制价反算数量", consumption, null));

                Assert.Equal(0.3422, ((HLItem)wall.HLItems[0]).SL);
                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.Equal(0.31, ((HLItem)wall.HLItems[0]).SL);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void CopyThenPaste_PutsACopyOfTheFocusedLineBeforeIt()
        {
            DocumentWorkspace workspace;
            XmItem wall;
            ConsumeCompositionsFrm consumption = MaterialSummaryJobsTests.ConsumptionOfWall(out workspace, out wall);
            try
            {
                string[] before = Names(wall);

                Assert.Empty(ConsumptionJobsTests.RunAnswered("消耗量.复制", consumption, null));
                Assert.Equal(before, Names(wall));
                Assert.Empty(ConsumptionJobsTests.RunAnswered("消耗量.粘贴", consumption, null));

                Assert.Equal(new[] { before[0] }.Concat(before), Names(wall));
                Assert.NotSame(wall.HLItems[0], wall.HLItems[1]);
                Assert.Equal(0.31, ((HLItem)wall.HLItems[0]).SL);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void BatchReplace_GivesThePickedMaterialToEveryLineOfTheFocusedLinesCode_UndoPutsThemBack()
        {
            DocumentWorkspace workspace;
            XmItem wall;
            ConsumeCompositionsFrm consumption = MaterialSummaryJobsTests.ConsumptionOfWall(out workspace, out wall);
            try
            {
                wall.HLItems.Add(new HLItem { BH = "0401031", MC = "水泥", SL = 0.05, DJ = 450 });
                consumption.RefreshData();
                string[] before = Names(wall);

                Assert.Equal(new[] { "批量替换 XHL" }, ConsumptionJobsTests.RunAnswered("消耗量.批量替换", consumption, WhiteCement));

                Assert.Equal(new[] { "0401032/白水泥/620", before[1], "0401032/白水泥/620" }, Names(wall));
                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.Equal(before, Names(wall));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void FindMaterial_FocusesTheLineOfThePickedCode()
        {
            DocumentWorkspace workspace;
            XmItem wall;
            ConsumeCompositionsFrm consumption = MaterialSummaryJobsTests.ConsumptionOfWall(out workspace, out wall);
            try
            {
                ConsumptionJobsTests.RunAnswered("消耗量.查找材料", consumption, new XXJMaterial { BH = "0403001", MC = "中砂" });

                Assert.Same(wall.HLItems[1], consumption.gridViewEngineeringConsumption.GetFocusedRow());
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }
    }
}
