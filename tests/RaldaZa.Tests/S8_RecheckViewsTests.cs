using System.Linq;
using RaldaZa.QD2013;
using RaldaZa.QD2013.CalculateDetail;
using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// Statements of "Module views and their commands" re-checked (session 8, h22): jobs whose left reason was wrong.
    /// </summary>
    public class S8_RecheckViewsTests
    {
        [Fact]
        public void LinesDeletedInOneUnit_UndoneWhileAnotherUnitIsShown_GoesBackToTheItemOfTheLines()
        {
            AppWorkspace app = CommandsTests_h1.ShownApp();
            XmItem wall;
            DocumentWorkspace workspace = S7_WrittenCodeJobsTests.ShownProjectWithWall(app, "单位2", out wall);
            GcCatalog unit = CommandsTests_h2.Find(workspace, "单位2");
            wall.HLItems.Add(new HLItem { BH = "0403001", MC = "中砂", DW = "m3", SL = 1.2, DJ = 80 });
            try
            {
                workspace.ActiveCatalog = unit;
                cxTreeList lines = S8_MixedUndoTests.LinesOf(workspace, wall);
                lines.Selection.Add(lines.Nodes[1]);
                Assert.True(((BaseDocumentExpansionView)lines.Parent).InvokeAction((object)"消耗量.批量删除"));

                // Another unit is chosen; 工程.撤销 puts the line back and shows it: its unit, its item, its lines.
                workspace.ActiveCatalog = CommandsTests_h2.Find(workspace, "单位1");
                Assert.True(S6_WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.Same(unit, workspace.ActiveCatalog);
                var bill = (CalculateDetailView)workspace.ActiveExpansionView;
                Assert.Same(wall, bill.tlItems.FocusedNode.Tag);
                lines = (cxTreeList)bill.Controls.Find("gridViewEngineeringConsumption", true).Single();
                Assert.Equal(new object[] { "水泥", "中砂" }, S8_MixedUndoTests.Shown(lines));
            }
            finally
            {
                CommandsTests_h1.CloseView(app, workspace);
            }
        }
    }
}
