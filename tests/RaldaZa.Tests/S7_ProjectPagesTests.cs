using System.Linq;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013;
using RaldaZa.QD2013.CalculateDetail;
using RaldaZa.QD2013.Consumption.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.材料汇总;
using RaldaZa.QD2013.消耗量.Actions;
using RaldaZa.UIControl;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The pages of a project shown in the program's window (the bill views, the material summary), each
    /// switched to as the program switches and showing the project's data.
    /// </summary>
    public class S7_ProjectPagesTests
    {
        /// <summary>
        /// The runner tests' project (单项, 单位1 with 分项1 and 分项2, 单位2) in a document window of the main window.
        /// </summary>
        internal static DocumentWorkspace RunnersProjectInTheMainWindow(AppWorkspace app)
        {
            Document document = S6_WorkspaceRunnerTests.NewWorkspace().Document;
            document.GcInfo = new GcInfo { PrName = "教学楼" };
            return (DocumentWorkspace)app.NewDocumentView(document);
        }
        [Fact]
        public void MaterialSummaryPage_CountsTheLinesOfAChildItemOnce()
        {
            DocumentWorkspace workspace;
            MaterialSummaryForm view = S6_MaterialSummaryTests.SummaryOfWallAndFloor(out workspace);
            try
            {
                XmItem floor = workspace.Document.GetXmItems(false, true).Single(item => item.MC == "水泥砂浆楼地面");
                var ration = new XmItem { BH = "A9-1", MC = "水泥砂浆找平层", SL = 80 };
                ration.HLItems.Add(new HLItem { BH = "0403001", MC = "中砂", DW = "m3", DJ = 80, SL = 2.3 });
                floor.XmItems.Add(ration);

                workspace.ShowArea("材料汇总");

                Assert.Contains(new[] { "0403001", "中砂", "", "m3", "3.5", "80" }, S6_MaterialSummaryTests.Rows(view));
            }
            finally
            {
                CommandsTests_h1.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void AnotherCatalogChosenInTheCatalogTree_KeepsThePageShown()
        {
            AppWorkspace app = CommandsTests_h1.ShownApp();
            DocumentWorkspace workspace = RunnersProjectInTheMainWindow(app);
            try
            {
                var catalogs = workspace.Controls.OfType<GcCatalogView>().Single().tlCatalogs;
                catalogs.FocusedNode = catalogs.FindNodeByTag(CommandsTests_h2.Find(workspace, "单位1"));
                workspace.ShowArea("材料汇总");
                IBaseExpansionView summary = workspace.ActiveExpansionView;

                catalogs.FocusedNode = catalogs.FindNodeByTag(CommandsTests_h2.Find(workspace, "单位2"));

                Assert.Equal("单位2", workspace.ActiveCatalog.Name);
                Assert.Same(summary, workspace.ActiveExpansionView);
            }
            finally
            {
                CommandsTests_h1.CloseView(app, workspace);
            }
        }
    

        [Fact]
        public void ConsumptionPageOfTheFocusedItem_ShowsALineAgainWhenItsDeleteIsUndone()
        {
            AppWorkspace app = CommandsTests_h1.ShownApp();
            DocumentWorkspace workspace = RunnersProjectInTheMainWindow(app);
            try
            {
                GcCatalog unit = CommandsTests_h2.Find(workspace, "单位2");
                var wall = new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 12 };
                wall.HLItems.Add(new HLItem { BH = "0401031", MC = "水泥", SL = 0.31, DJ = 450 });
                wall.HLItems.Add(new HLItem { BH = "0403001", MC = "中砂", SL = 1.2, DJ = 80 });
                unit.XmItems.Add(new XmItem { BH = "010101001001", MC = "平整场地", SL = 100 });
                unit.XmItems.Add(wall);
                workspace.ActiveCatalog = unit;
                workspace.ShowArea("分部分项");
                var bill = (CalculateDetailView)workspace.ActiveExpansionView;
                bill.tlItems.FocusedNode = bill.tlItems.FindNodeByTag(wall);
                var lines = (cxTreeList)bill.Controls.Find("gridViewEngineeringConsumption", true).Single();
                lines.Selection.Add(lines.Nodes[0]);
                var delete = (XhlViewAction)workspace.ActionFactory.NewAction("消耗量.批量删除", 0);
                delete.View = (ConsumeCompositionsFrm)lines.Parent;
                Assert.True(workspace.Runer.PerformAction(delete));

                Assert.True(S6_WorkspaceRunnerTests.Run("工程.撤销", workspace));

                Assert.Equal(new[] { "水泥", "中砂" }, lines.Nodes.Cast<TreeListNode>().Select(node => node.GetValue("MC")));
            }
            finally
            {
                CommandsTests_h1.CloseView(app, workspace);
            }
        }
    }
}
