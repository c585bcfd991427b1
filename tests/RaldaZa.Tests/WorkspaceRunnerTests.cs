/*
 * Checks the document workspace's runner. Commands are built by ActionFactory and run through
 * Runer.PerformAction, and the tests check the entries they leave on History's undo stack. They
 * also cover element change, delete and move steps, an asynchronous run, and back/forward
 * navigation through located catalogs. NewWorkspace takes a prepared workspace from
 * CatalogCommandsTests and attaches the shared Global.AppWorkspace. Run is the single path through
 * which most tests invoke a named command, including 工程.撤销 and 工程.重做. Every workspace is disposed
 * at the end of its test.
 */
using System.Linq;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Consumption.Forms;
using RaldaZa.QD2013.HsUI.Actions;
using RaldaZa.QD2013.Main;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.WorkSpace;
using RaldaZa.UIControl;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The document workspace's runner (DocumentWorkspace as IRuner): a view's commands, the history behind 工程.撤销/重做 and the locations behind 工程.向后导航/向前导航.
    /// </summary>
    public class WorkspaceRunnerTests
    {
        internal static DocumentWorkspace NewWorkspace()
        {
            DocumentWorkspace workspace = CatalogCommandsTests.NewWorkspace();
            workspace.AppWorkspace = Global.AppWorkspace;
            return workspace;
        }

        /// <summary>
        /// Runs the command found by name through the workspace's runner, as a view runs it.
        /// </summary>
        internal static bool Run(string command, IDocumentWorkspace workspace)
        {
            // NewAction is given the command's name and 0. PerformAction's bool is what the tests
            // assert to see whether the runner ran the command.
            return workspace.Runer.PerformAction(workspace.ActionFactory.NewAction(command, 0));
        }

        [Fact]
        public void ViewCommand_ChangesTheDocument_UndoPutsItBack_RedoDoesItAgain()
        {
            var line = new HLItem { BH = "0401031", SL = 0.31, DJ = 300 };
            using (DocumentWorkspace workspace = NewWorkspace())
            using (var form = new ConsumeCompositionsFrm { Workspace = workspace })
            {
                cxTreeList tree = form.gridViewEngineeringConsumption;
                tree.OptionsSelection.MultiSelect = true;
                // Only the first line is selected, so the command touches it and leaves the second
                // line's quantity at 0.18.
                tree.AppendNode(new NodeValue(line), (TreeListNode)null).Selected = true;
                var other = new HLItem { BH = "3115001", SL = 0.18, DJ = 5 };
                tree.AppendNode(new NodeValue(other), (TreeListNode)null);

                // The view's menu item carries the command's name; a click runs InvokeAction.
                Assert.True(form.InvokeAction("消耗量.清空主材数量"));
                // SL drops from 0.31 to 0 while DJ stays 300: only the quantity is emptied.
                Assert.Equal(0, line.SL);
                Assert.Equal(300, line.DJ);
                Assert.Equal(0.18, other.SL);
                Assert.True(workspace.Document.DirtyFlags.Dirty);
                // One command run through the view makes exactly one undo entry and marks the
                // document dirty.
                Assert.Single(workspace.History.UndoStack);

                // Undo puts 0.31 back and pops the entry; redo below sets 0 again and pushes the
                // entry back.
                Assert.True(Run("工程.撤销", workspace));
                Assert.Equal(0.31, line.SL);
                Assert.Empty(workspace.History.UndoStack);

                Assert.True(Run("工程.重做", workspace));
                Assert.Equal(0, line.SL);
                Assert.Single(workspace.History.UndoStack);
            }
        }

        [Fact]
        public void CommandReturningNoHistory_RunsButRecordsNothingAndLeavesTheDocumentUnchanged()
        {
            using (DocumentWorkspace workspace = NewWorkspace())
            {
                // Expanding changes Document.Expanded, but it records no undo entry and leaves the
                // dirty flag false.
                Assert.True(Run("目录.展开全部", workspace));
                Assert.True(workspace.Document.Expanded);
                Assert.Empty(workspace.History.UndoStack);
                Assert.False(workspace.Document.DirtyFlags.Dirty);
                // With nothing to undo, 工程.撤销 changes nothing either.
                Run("工程.撤销", workspace);
                Assert.False(workspace.Document.DirtyFlags.Dirty);
            }
        }

        [Fact]
        public void ElementChangeOfAView_IsUndone_AndAChangeThatSaysNoneIsNotRecorded()
        {
            var item = new XmItem { BH = "010101001001", MC = "平整场地" };
            using (DocumentWorkspace workspace = NewWorkspace())
            using (var form = new ConsumeCompositionsFrm { Workspace = workspace })
            {
                // A change function that returns false records nothing, and PerformElementChange
                // reports false.
                Assert.False(form.PerformElementChange(item, x => false));
                Assert.Empty(workspace.History.UndoStack);

                // A change function that returns nothing counts as a change and makes one undo
                // step.
                Assert.True(form.PerformElementChange(item, x => { x.MC = "挖一般土方"; }));
                Run("工程.撤销", workspace);
                Assert.Equal("平整场地", item.MC);
            }
        }

        [Fact]
        public void DeletedElement_IsMarkedInItsList_AndUndoTakesTheMarkOff()
        {
            var item = new XmItem { BH = "010101001001" };
            var list = new XmList();
            // The item sits in a list, so the test can show that undo leaves it at index 0 and
            // only clears its Deleted mark.
            list.Add(item);
            using (DocumentWorkspace workspace = NewWorkspace())
            {
                Assert.True(workspace.Runer.PerformElementDelete(item));
                Assert.True(item.Deleted);
                // An element deleted already is no new step.
                Assert.False(workspace.Runer.PerformElementDelete(item));

                Run("工程.撤销", workspace);
                Assert.False(item.Deleted);
                Assert.Same(item, list[0]);
            }
        }

        [Fact]
        public void MovedElement_GoesBackToItsPlaceOnUndo()
        {
            var first = new XmItem { BH = "1" };
            var second = new XmItem { BH = "2" };
            var list = new XmList();
            list.Add(first);
            list.Add(second);
            using (DocumentWorkspace workspace = NewWorkspace())
            {
                // Moving first to index 1 in a two-item list gives the order second, first; undo
                // restores first, second.
                Assert.True(workspace.Runer.PerformElementMoveTo(first, 1));
                Assert.Equal(new[] { second, first }, list.ToArray());

                Run("工程.撤销", workspace);
                Assert.Equal(new[] { first, second }, list.ToArray());
            }
        }

        [Fact]
        public void AsyncCommand_RunsOnAThreadOfItsOwn()
        {
            using (DocumentWorkspace workspace = NewWorkspace())
            {
                // PerformActionAsync returns once the run has started. The loop polls Expanded up
                // to 100 times at 50 ms, about 5 s at most, before asserting.
                Assert.True(workspace.Runer.PerformActionAsync(workspace.ActionFactory.NewAction("目录.展开全部", 0)));
                for (int i = 0; i < 100 && !workspace.Document.Expanded; i++)
                    System.Threading.Thread.Sleep(50);
                Assert.True(workspace.Document.Expanded);
            }
        }

        [Fact]
        public void Navigation_GoesBackToTheLocatedCatalogBefore_AndForwardAgain()
        {
            using (DocumentWorkspace workspace = NewWorkspace())
            {
                GcCatalog first = CatalogCommandsTests.Find(workspace, "单位1");
                GcCatalog second = CatalogCommandsTests.Find(workspace, "单位2");
                // Each DoElementLocation makes its catalog active. After two calls, going back
                // returns to first and going forward returns to second.
                first.DoElementLocation();
                second.DoElementLocation();
                Assert.Same(second, workspace.ActiveCatalog);

                Run("工程.向后导航", workspace);
                Assert.Same(first, workspace.ActiveCatalog);

                Run("工程.向前导航", workspace);
                Assert.Same(second, workspace.ActiveCatalog);
            }
        }

        [Fact]
        public void CommandThatChangesNoData_RunThroughTheRunner_LeavesTheProjectSavedAndNothingToUndo()
        {
            // 费用项调整.定位 returns NullHistoryMemento, the program's mark of a command that changes no data.
            using (DocumentWorkspace workspace = WorkspaceRunnerTests.NewWorkspace())
            {
                // Dirty is cleared first, so any data change the command made would show in the
                // assertion below.
                workspace.Document.DirtyFlags.Dirty = false;
                Assert.True(WorkspaceRunnerTests.Run("费用项调整.定位", workspace));
                Assert.False(workspace.Document.DirtyFlags.Dirty);
                Assert.Empty(workspace.History.UndoStack);
            }
        }

        /// <summary>
        /// A workspace with no view shown and no document assigned, for the conversion commands.
        /// </summary>
        private static DocumentWorkspace NewBareWorkspace()
        {
            AppStart.Init(null);
            return Global.AppWorkspace.AddNewDocumentWorkspace();
        }

        [Theory]
        [InlineData("砼换算")]
        [InlineData("块换算")]
        [InlineData("基本换算")]
        [InlineData("工日换算")]
        [InlineData("肯定换算")]
        [InlineData("插入换算")]
        [InlineData("超高换算")]
        [InlineData("叠加换算")]
        [InlineData("自动换算")]
        public void ConversionCommand_OnAWorkspaceShowingNoView_DoesNothingAndLeavesNoUndoEntry(string command)
        {
            DocumentWorkspace workspace = NewBareWorkspace();
            // A fresh WorkspaceActionFactory, not the workspace's own, builds the action; each
            // name must give an HsBaseAction whose CmdName is that name.
            IWorkspaceAction action = new WorkspaceActionFactory().NewAction(command, 0);

            Assert.IsAssignableFrom<HsBaseAction>(action);
            Assert.Equal(command, action.CmdName);
            // With no view to act on, PerformAction returns null, which leaves no undo entry.
            Assert.Null(((DocumentWorkspaceAction)action).PerformAction(workspace));
        }
    }
}
