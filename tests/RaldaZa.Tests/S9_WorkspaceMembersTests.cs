using RaldaZa.QD2013;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// Members sessions added to first-commit workspace files (session 9, h17), followed through the jobs that reach them.
    /// </summary>
    public class S9_WorkspaceMembersTests
    {
        [Fact]
        public void CommandThatChangesNoData_RunThroughTheRunner_LeavesTheProjectSavedAndNothingToUndo()
        {
            // 费用项调整.定位 returns the first commit's NullHistoryMemento, its mark of a command that changes no data.
            using (DocumentWorkspace workspace = S6_WorkspaceRunnerTests.NewWorkspace())
            {
                workspace.Document.DirtyFlags.Dirty = false;
                Assert.True(S6_WorkspaceRunnerTests.Run("费用项调整.定位", workspace));
                Assert.False(workspace.Document.DirtyFlags.Dirty);
                Assert.Empty(workspace.History.UndoStack);
            }
        }
    }
}
