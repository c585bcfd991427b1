using RaldaZa.QD2013;
using RaldaZa.QD2013.材料汇总;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// How the classes sessions wrote fail, as the first commit's callers read it.
    /// </summary>
    public class S10_FailureContractTests
    {
        [Fact]
        public void UpdateTaxInclusivePrice_OnASummaryWithoutLines_StopsWithoutAnUndoStepOrAChangedProject()
        {
            using (DocumentWorkspace workspace = S6_WorkspaceRunnerTests.NewWorkspace())
            using (var view = new MaterialSummaryForm())
            {
                view.Init(workspace);
                // The command stops with its IniMemento ("没有汇总工程量.操作停止."), run as the view's menu runs it.
                Assert.True(view.InvokeAction((object)"材料汇总.更新含税价"));
                Assert.Empty(workspace.History.UndoStack);
                Assert.False(workspace.Document.DirtyFlags.Dirty);
            }
        }
    }
}
