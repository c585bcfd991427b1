using System;
using System.IO;
using System.Linq;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013;
using RaldaZa.QD2013.CalculateDetail;
using RaldaZa.QD2013.Consumption.Forms;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.材料汇总;
using RaldaZa.UIControl;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The quantity, consumption and material jobs followed end to end: run from their views through the workspace's
    /// runner on a project, then what the pages show, the file and undo/redo.
    /// </summary>
    public class S8_LineJobsTests
    {
        /// <summary>
        /// Saves the project made in the main window to path by 工程.保存, closes its window and opens the file again.
        /// </summary>
        internal static DocumentWorkspace SavedAndOpened(AppWorkspace app, DocumentWorkspace made, string path)
        {
            made.Document.FileName = path;
            CommandsTests_h1.AppCommand("工程.保存").PerformAction(app);
            CommandsTests_h1.CloseView(app, made);
            return (DocumentWorkspace)app.NewDocumentView(DocumentUtils.Load(path));
        }

        /// <summary>
        /// The runner tests' project in a document window of the main window, its unit 单位1 holding a wall (cement 0.31 t,
        /// sand 1.2 m3) and a floor (cement 0.5 t), the unit chosen.
        /// </summary>
        private static DocumentWorkspace ShownWallAndFloor(AppWorkspace app)
        {
            DocumentWorkspace workspace = S7_ProjectPagesTests.RunnersProjectInTheMainWindow(app);
            GcCatalog unit = CommandsTests_h2.Find(workspace, "单位1");
            var wall = new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 12 };
            wall.HLItems.Add(new HLItem { BH = "0401031", MC = "水泥", GG = "P.O42.5", DW = "t", DJ = 450, SL = 0.31 });
            wall.HLItems.Add(new HLItem { BH = "0403001", MC = "中砂", DW = "m3", DJ = 80, SL = 1.2 });
            var floor = new XmItem { BH = "011101001001", MC = "水泥砂浆楼地面", SL = 80 };
            floor.HLItems.Add(new HLItem { BH = "0401031", MC = "水泥", GG = "P.O42.5", DW = "t", DJ = 450, SL = 0.5 });
            unit.XmItems.Add(wall);
            unit.XmItems.Add(floor);
            workspace.ActiveCatalog = unit;
            return workspace;
        }

        /// <summary>
        /// The consumption page of the bill page's first item, the bill page shown.
        /// </summary>
        private static cxTreeList LinesOfFirstItem(DocumentWorkspace workspace)
        {
            workspace.ShowArea("分部分项");
            var bill = (CalculateDetailView)workspace.ActiveExpansionView;
            bill.tlItems.FocusedNode = bill.tlItems.Nodes[0];
            return (cxTreeList)bill.Controls.Find("gridViewEngineeringConsumption", true).Single();
        }

        [Fact]
        public void MarketPriceEqualsControlPrice_AfterALineIsDeletedOnTheConsumptionPage_ReadsTheLinesSummedNow()
        {
            AppWorkspace app = CommandsTests_h1.ShownApp();
            DocumentWorkspace workspace = ShownWallAndFloor(app);
            try
            {
                workspace.ShowArea("材料汇总");
                var view = (MaterialSummaryForm)workspace.ActiveExpansionView;
                Assert.Empty(S7_CalculationsTests.RunAnswered("材料汇总.更新含税价", view, workspace));
                // The wall's sand is deleted on the bill page's consumption page, then the summary page is chosen again.
                cxTreeList lines = LinesOfFirstItem(workspace);
                lines.Selection.Set(lines.Nodes[1]);
                Assert.True(((BaseDocumentExpansionView)lines.Parent).InvokeAction((object)"消耗量.批量删除"));
                workspace.ShowArea("材料汇总");
                Assert.Equal(new[] { "水泥" }, view.ClHzList.Select(item => item.MC));
                view.ClHzList.ForEach(item => item.KzJg = 460);

                Assert.Empty(S7_CalculationsTests.RunAnswered("材料汇总.市场价等于控制价", view, workspace));

                Assert.Equal(new[] { 460.0, 460.0 }, ParamsTls.Get<ClHzItems>(workspace).GetHlItems().Select(rec => rec.Sj_Hsj));
            }
            finally
            {
                CommandsTests_h1.CloseView(app, workspace);
            }
        }
        [Fact]
        public void LineCommands_OnAProjectFromTheTemplateOpenedFromItsFile_ReachTheSummaryUndoAndTheFile()
        {
            AppWorkspace app = CommandsTests_h1.ShownApp();
            string path = Path.Combine(Path.GetTempPath(), "raldaza-h8-" + Guid.NewGuid().ToString("N") + FileExtension.Document_Ex);
            string template = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SystemData", "DataCommon", "默认模式" + FileExtension.Document_Ex);
            var made = (DocumentWorkspace)app.NewDocumentView(new creator_ZybgGcmb(template).Do());
            CommandsTests_h2.Run("目录.增加单项工程", made);
            GcCatalog unit = made.ActiveCatalog.Add();
            unit.Name = "土建";
            var wall = new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 12 };
            wall.HLItems.Add(new HLItem { BH = "0401031", MC = "水泥", GG = "P.O42.5", DW = "t", DJ = 450, SL = 0.31 });
            var ration = new XmItem { BH = "A3-1", MC = "砖墙", SL = 12 };
            ration.HLItems.Add(new HLItem { BH = "0403001", MC = "中砂", DW = "m3", DJ = 80, SL = 1.2 });
            ration.HLItems.Add(new HLItem { BH = "0401031", MC = "水泥", GG = "P.O42.5", DW = "t", DJ = 450, SL = 0.5 });
            wall.XmItems.Add(ration);
            unit.XmItems.Add(wall);
            var workspace = S8_LineJobsTests.SavedAndOpened(app, made, path);
            try
            {
                var catalogs = workspace.Controls.OfType<GcCatalogView>().Single().tlCatalogs;
                catalogs.FocusedNode = catalogs.FindNodeByTag(CommandsTests_h2.Find(workspace, "土建"));
                workspace.ShowArea("分部分项");
                var bill = (CalculateDetailView)workspace.ActiveExpansionView;
                bill.tlItems.FocusedNode = bill.tlItems.Nodes[0].Nodes[0];
                var lines = (cxTreeList)bill.Controls.Find("gridViewEngineeringConsumption", true).Single();
                Assert.Equal(new object[] { "中砂", "水泥" }, lines.Nodes.Cast<TreeListNode>().Select(node => node.GetValue("MC")));
                lines.Selection.Set(lines.Nodes[1]);
                Assert.True(((BaseDocumentExpansionView)lines.Parent).InvokeAction((object)"消耗量.批量删除"));

                workspace.ShowArea("材料汇总");
                Assert.Equal(new[] { new[] { "0401031", "水泥", "P.O42.5", "t", "0.31", "450" }, new[] { "0403001", "中砂", "", "m3", "1.2", "80" } },
                    S6_MaterialSummaryTests.Rows((MaterialSummaryForm)workspace.ActiveExpansionView));
                Assert.True(S6_WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.Contains(new[] { "0401031", "水泥", "P.O42.5", "t", "0.81", "450" }, S6_MaterialSummaryTests.Rows((MaterialSummaryForm)workspace.ActiveExpansionView));
                Assert.True(S6_WorkspaceRunnerTests.Run("工程.重做", workspace));
                CommandsTests_h1.AppCommand("工程.保存").PerformAction(app);

                XmItem opened = CommandsTests_h2.Find(new DocumentWorkspace { Document = DocumentUtils.Load(path) }, "土建").XmItems[0].XmItems[0];
                Assert.Equal("中砂", Assert.Single(opened.HLItems.Cast<HLItem>()).MC);
            }
            finally
            {
                CommandsTests_h1.CloseView(app, workspace);
                File.Delete(path);
            }
        }
        [Fact]
        public void LineReplacedOnAnOpenedProject_IsSummedAsItsNewMaterial()
        {
            AppWorkspace app = CommandsTests_h1.ShownApp();
            string path = Path.Combine(Path.GetTempPath(), "raldaza-h8-" + Guid.NewGuid().ToString("N") + FileExtension.Document_Ex);
            DocumentWorkspace built = ShownWallAndFloor(app);
            built.Document.FileName = path;
            CommandsTests_h1.AppCommand("工程.保存").PerformAction(app);
            CommandsTests_h1.CloseView(app, built);
            var workspace = (DocumentWorkspace)app.NewDocumentView(DocumentUtils.Load(path));
            try
            {
                workspace.ActiveCatalog = CommandsTests_h2.Find(workspace, "单位1");
                cxTreeList lines = LinesOfFirstItem(workspace);
                var whiteCement = new XXJMaterial { BH = "0401032", MC = "白水泥", GG = "P.W32.5", DW = "t", LB = "材", DJ = 620 };
                S7_ConsumptionJobsTests.RunAnswered("消耗量.替换项目工料机", (ConsumeCompositionsFrm)lines.Parent, whiteCement);

                workspace.ShowArea("材料汇总");

                string[][] rows = S6_MaterialSummaryTests.Rows((MaterialSummaryForm)workspace.ActiveExpansionView);
                Assert.Contains(new[] { "0401032", "白水泥", "P.W32.5", "t", "0.31", "620" }, rows);
                Assert.Contains(new[] { "0401031", "水泥", "P.O42.5", "t", "0.5", "450" }, rows);
            }
            finally
            {
                CommandsTests_h1.CloseView(app, workspace);
                File.Delete(path);
            }
        }
    }
}
