using RaldaZa.QD2013;
using RaldaZa.QD2013.HsUI.Actions;
using RaldaZa.QD2013.Model;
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
        public void CatalogSetProperties_IsACatalogViewActionThatLeavesNoUndoEntry()
        {
            DocumentWorkspace workspace = NewWorkspace();
            IWorkspaceAction action = new WorkspaceActionFactory().NewAction("目录.设置属性", 0);

            Assert.IsAssignableFrom<GcCatalogViewAction>(action);
            Assert.Null(((DocumentWorkspaceAction)action).PerformAction(workspace));
        }
    }
}
