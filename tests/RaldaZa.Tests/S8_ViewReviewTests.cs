using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013;
using RaldaZa.QD2013.CalculateDetail;
using RaldaZa.QD2013.Consumption.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// Jobs that run from the views and workspace code written in earlier sessions, followed through the
    /// first commit's commands that reach them.
    /// </summary>
    public class S8_ViewReviewTests
    {
        private static string FocusedMaterial(cxTreeList tree)
        {
            return tree.FocusedNode == null ? null : ((HLItem)tree.FocusedNode.Tag).MC;
        }

        [Fact]
        public void ConsumptionPage_ShownAgainByACommand_KeepsALineFocused_SoTheNextCommandWorksOnIt()
        {
            DocumentWorkspace workspace;
            XmItem wall;
            ConsumeCompositionsFrm consumption = S6_LineAndSummaryJobsTests.ConsumptionOfWall(out workspace, out wall);
            cxTreeList tree = consumption.gridViewEngineeringConsumption;
            try
            {
                // The page shown for the wall has its first line focused (and so selected), as the commands expect.
                Assert.Equal("水泥", FocusedMaterial(tree));
                tree.FocusedNode = tree.Nodes[1];

                // 更新商砼价格 shows the item's lines again (刷新工料机界面树): the focused line stays focused.
                Assert.True(consumption.InvokeAction("消耗量.更新商砼价格"));
                Assert.Equal("中砂", FocusedMaterial(tree));
                Assert.Equal(new[] { "水泥", "中砂" }, tree.Nodes.Cast<TreeListNode>().Select(node => node.GetValue("MC")));
                // 批量删除 takes the line out and shows the lines again: the line left is focused.
                Assert.True(consumption.InvokeAction("消耗量.批量删除"));
                Assert.Equal("水泥", FocusedMaterial(tree));
                Assert.True(consumption.InvokeAction("消耗量.清空主材单价"));

                HLItem cement = Assert.Single(wall.HLItems.Cast<HLItem>());
                Assert.Equal(0, cement.DJ);
                Assert.Equal(0.31, cement.SL);
            }
            finally
            {
                CommandsTests_h1.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void ConsumptionPage_KeepsTheFocusedLineWhenAnUndoShowsTheBillItemsAgain()
        {
            AppWorkspace app = CommandsTests_h1.ShownApp();
            XmItem wall;
            DocumentWorkspace workspace = S7_WrittenCodeJobsTests.ShownProjectWithWall(app, "单位2", out wall);
            try
            {
                GcCatalog unit = CommandsTests_h2.Find(workspace, "单位2");
                wall.HLItems.Add(new HLItem { BH = "0403001", MC = "中砂", SL = 1.2, DJ = 80 });
                unit.XmItems.Insert(0, new XmItem { BH = "010101001001", MC = "平整场地", SL = 100 });
                workspace.ActiveCatalog = unit;
                workspace.ShowArea("分部分项");
                var bill = (CalculateDetailView)workspace.ActiveExpansionView;
                bill.tlItems.FocusedNode = bill.tlItems.FindNodeByTag(wall);
                var lines = (cxTreeList)bill.Controls.Find("gridViewEngineeringConsumption", true).Single();
                var consumption = (ConsumeCompositionsFrm)lines.Parent;
                lines.FocusedNode = lines.Nodes[1];
                Assert.True(consumption.InvokeAction("消耗量.清空主材单价"));

                Assert.True(S6_WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.Equal("中砂", FocusedMaterial(lines));
                Assert.True(consumption.InvokeAction("消耗量.清空主材单价"));

                Assert.Equal(new[] { 450.0, 0 }, wall.HLItems.Cast<HLItem>().Select(line => line.DJ));
            }
            finally
            {
                CommandsTests_h1.CloseView(app, workspace);
            }
        }

        /// <summary>
        /// Lets the program's message loop run for a moment (a hidden modal form closed by a timer), so that the window
        /// goes idle as it does between two clicks.
        /// </summary>
        private static void RunMessageLoopAWhile()
        {
            using (var timer = new Timer { Interval = 50 })
            using (var loop = new Form { ShowInTaskbar = false, Opacity = 0 })
            {
                timer.Tick += (sender, e) => loop.Close();
                loop.Shown += (sender, e) => timer.Start();
                loop.ShowDialog();
            }
        }

        [Fact]
        public void UndoButton_FollowsTheStepsACommandAndItsUndoLeave()
        {
            AppWorkspace app = CommandsTests_h1.ShownApp();
            var workspace = (DocumentWorkspace)app.NewDocumentView(S6_WorkspaceRunnerTests.NewWorkspace().Document);
            ToolStripItemCollection buttons = app.tsrMain.Items;
            try
            {
                workspace.ActiveCatalog = CommandsTests_h2.Find(workspace, "单位2");
                Assert.True(S6_WorkspaceRunnerTests.Run("目录.删除", workspace));
                RunMessageLoopAWhile();
                Assert.True(buttons["btnUndo"].Enabled);
                Assert.False(buttons["btnRedo"].Enabled);

                Assert.True(S6_WorkspaceRunnerTests.Run("工程.撤销", workspace));
                RunMessageLoopAWhile();
                Assert.False(buttons["btnUndo"].Enabled);
                Assert.True(buttons["btnRedo"].Enabled);
            }
            finally
            {
                CommandsTests_h1.CloseView(app, workspace);
            }
        }
    }
}
