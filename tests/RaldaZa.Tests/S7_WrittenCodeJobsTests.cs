using RaldaZa.QD2013;
using RaldaZa.QD2013.CalculateDetail;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.材料汇总;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// Jobs that run through the workspace, view and command code written in earlier sessions, on a project
    /// shown in the main window.
    /// </summary>
    public class S7_WrittenCodeJobsTests
    {
        /// <summary>
        /// The runner tests' project (单项, 单位1 with 分项1 and 分项2, 单位2) with a wall (cement 0.31 t) in the catalog
        /// named, in a document window of the main window.
        /// </summary>
        internal static DocumentWorkspace ShownProjectWithWall(AppWorkspace app, string catalog, out XmItem wall)
        {
            Document document = S6_WorkspaceRunnerTests.NewWorkspace().Document;
            document.GcInfo = new GcInfo { PrName = "教学楼" };
            wall = new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 12 };
            wall.HLItems.Add(new HLItem { BH = "0401031", MC = "水泥", DW = "t", SL = 0.31, DJ = 450 });
            CommandsTests_h2.Find(new DocumentWorkspace { Document = document }, catalog).XmItems.Add(wall);
            return (DocumentWorkspace)app.NewDocumentView(document);
        }

        [Fact]
        public void MaterialSummaryPageChosenAfterAPaste_SumsTheLinesOfThePastedSubItemWork()
        {
            AppWorkspace app = CommandsTests_h1.ShownApp();
            XmItem wall;
            DocumentWorkspace workspace = ShownProjectWithWall(app, "分项1", out wall);
            try
            {
                workspace.ShowArea("分部分项");
                workspace.ActiveCatalog = CommandsTests_h2.Find(workspace, "分项1");
                S6_WorkspaceRunnerTests.Run("目录.复制", workspace);
                S6_WorkspaceRunnerTests.Run("目录.粘贴", workspace);

                workspace.ShowArea("材料汇总");

                Assert.Contains(new[] { "0401031", "水泥", "", "t", "0.62", "450" },
                    S6_MaterialSummaryTests.Rows((MaterialSummaryForm)workspace.ActiveExpansionView));
            }
            finally
            {
                CommandsTests_h1.CloseView(app, workspace);
            }
        }

        [Fact]
        public void BackwardNavigation_GoesBackToTheBillItemLocatedBefore()
        {
            AppWorkspace app = CommandsTests_h1.ShownApp();
            XmItem wall;
            DocumentWorkspace workspace = ShownProjectWithWall(app, "单位2", out wall);
            GcCatalog unit = CommandsTests_h2.Find(workspace, "单位2");
            unit.XmItems.Insert(0, new XmItem { BH = "010101001001", MC = "平整场地", SL = 100 });
            try
            {
                workspace.ShowArea("分部分项");
                workspace.LocateAction(wall);
                workspace.LocateAction(CommandsTests_h2.Find(workspace, "分项1"));

                S6_WorkspaceRunnerTests.Run("工程.向后导航", workspace);

                Assert.Same(unit, workspace.ActiveCatalog);
                Assert.Same(wall, ((CalculateDetailView)workspace.ActiveExpansionView).ActiveXmItem);
            }
            finally
            {
                CommandsTests_h1.CloseView(app, workspace);
            }
        }

        [Fact]
        public void CatalogDeletedWhileTheMaterialSummaryIsShown_LeavesItsMaterialsOut()
        {
            AppWorkspace app = CommandsTests_h1.ShownApp();
            XmItem wall;
            DocumentWorkspace workspace = ShownProjectWithWall(app, "单位2", out wall);
            try
            {
                workspace.ActiveCatalog = CommandsTests_h2.Find(workspace, "单位2");
                workspace.ShowArea("材料汇总");
                var view = (MaterialSummaryForm)workspace.ActiveExpansionView;
                Assert.Single(S6_MaterialSummaryTests.Rows(view));

                S6_WorkspaceRunnerTests.Run("目录.删除", workspace);

                Assert.Empty(S6_MaterialSummaryTests.Rows(view));
            }
            finally
            {
                CommandsTests_h1.CloseView(app, workspace);
            }
        }
    }
}
