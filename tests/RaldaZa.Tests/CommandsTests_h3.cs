using RaldaZa.QD2013;
using RaldaZa.QD2013.HistoryMementos;
using RaldaZa.QD2013.HsUI.Actions;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审;
using RaldaZa.QD2013.WorkSpace;
using Xunit;

namespace RaldaZa.Tests
{
    public class CommandsTests_h3
    {
        private static DocumentWorkspace NewWorkspace()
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
            DocumentWorkspace workspace = NewWorkspace();
            IWorkspaceAction action = new WorkspaceActionFactory().NewAction(command, 0);

            Assert.IsAssignableFrom<HsBaseAction>(action);
            Assert.Equal(command, action.CmdName);
            Assert.Null(((DocumentWorkspaceAction)action).PerformAction(workspace));
        }

        [Fact]
        public void FeeAdjustmentFocus_LocatesAComparisonResultInItsTargetUnitProject()
        {
            DocumentWorkspace workspace = NewWorkspace();
            var action = (DocumentWorkspaceAction)new WorkspaceActionFactory().NewAction("费用项调整.定位", 0);
            var target = new Dwgc();

            Assert.IsType<NullHistoryMemento>(action.PerformAction(workspace));
            action.GetType().GetMethod("FocusBySelectNode").Invoke(action, new object[] { new FyItemCompareResult { TargetGc = target } });

            Assert.Same(target, workspace.ActiveCatalog);

            // A result without a target keeps the active catalog.
            action.GetType().GetMethod("FocusBySelectNode").Invoke(action, new object[] { new FyItemCompareResult() });
            Assert.Same(target, workspace.ActiveCatalog);
        }

        [Fact]
        public void CatalogSetProperties_IsACatalogViewActionThatLeavesNoUndoEntry()
        {
            DocumentWorkspace workspace = NewWorkspace();
            IWorkspaceAction action = new WorkspaceActionFactory().NewAction("目录.设置属性", 0);

            Assert.IsAssignableFrom<GcCatalogViewAction>(action);
            Assert.Null(((DocumentWorkspaceAction)action).PerformAction(workspace));
        }
    }
}
