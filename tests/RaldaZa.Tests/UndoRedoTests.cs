using System.Linq;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.材料汇总;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// 工程.撤销/重做 of the built commands that return a record, run from their view through the workspace's runner.
    /// </summary>
    public class S6_UndoRedoCommandsTests
    {
        [Fact]
        public void SummaryCommandsRecord_IsRedoneOnTheWorkspaceItRanOn()
        {
            DocumentWorkspace workspace;
            MaterialSummaryForm view = S6_MaterialSummaryTests.SummaryOfWallAndFloor(out workspace);
            try
            {
                Assert.True(view.InvokeAction((object)"材料汇总.清空品牌名称"));
                Assert.True(S6_WorkspaceRunnerTests.Run("工程.撤销", workspace));
                var rows = view.ClHzList;
                rows.ForEach(item => item.PPJ = "海螺");

                // The redo runs the command again, on the workspace's summary.
                Assert.True(S6_WorkspaceRunnerTests.Run("工程.重做", workspace));
                Assert.All(rows, item => Assert.Equal("", item.PPJ));
                Assert.Single(workspace.History.UndoStack);
            }
            finally
            {
                CommandsTests_h1.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void CatalogPutBackByAnUndoneDelete_KeepsItsPlace_WhenANewStepDropsTheRedo()
        {
            using (DocumentWorkspace workspace = S6_WorkspaceRunnerTests.NewWorkspace())
            {
                GcCatalog catalog = CommandsTests_h2.Find(workspace, "分项2");
                Element parent = catalog.Parent;
                Assert.True(workspace.Runer.PerformElementDelete((Element)catalog));
                Assert.True(S6_WorkspaceRunnerTests.Run("工程.撤销", workspace));

                Assert.True(workspace.Runer.PerformElementDelete((Element)CommandsTests_h2.Find(workspace, "分项1")));
                Assert.Empty(workspace.History.RedoStack);
                Assert.Same(parent, catalog.Parent);
                Assert.Same(workspace.Document, catalog.Document);
            }
        }
    }
}
