using RaldaZa.QD2013;
using RaldaZa.QD2013.Consumption.Forms;
using RaldaZa.QD2013.Model;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// 工程.撤销/重做 of an element a view added, and where the workspace
    /// stands after the undo.
    /// </summary>
    public class S6_UndoAddDeleteFocusTests
    {
        [Fact]
        public void AddedItem_IsTakenOutByUndo_AndPutBackByRedo()
        {
            var added = new XmItem { BH = "2" };
            var list = new XmList();
            list.Add(new XmItem { BH = "1" });
            using (DocumentWorkspace workspace = S6_WorkspaceRunnerTests.NewWorkspace())
            using (var form = new ConsumeCompositionsFrm { Workspace = workspace })
            {
                list.Add(added);
                Assert.True(form.PerformElementAdd(added));

                Assert.True(S6_WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.True(added.Deleted);
                Assert.True(S6_WorkspaceRunnerTests.Run("工程.重做", workspace));
                Assert.False(added.Deleted);
            }
        }

        [Fact]
        public void CatalogAddedInTheSession_IsBackAfterItsDeleteIsUndone_AndGoneAgainOnRedo()
        {
            using (DocumentWorkspace workspace = S6_WorkspaceRunnerTests.NewWorkspace())
            using (var form = new ConsumeCompositionsFrm { Workspace = workspace })
            {
                GcCatalog catalog = CommandsTests_h2.Find(workspace, "分项2");
                Assert.True(form.PerformElementDelete((Element)catalog));

                Assert.True(S6_WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.False(catalog.Deleted);
                // The redo is an add record's undo: the catalog's list is its owner (IElementOwner).
                Assert.True(S6_WorkspaceRunnerTests.Run("工程.重做", workspace));
                Assert.True(catalog.Deleted);
            }
        }

        [Fact]
        public void UndoneStep_TakesTheWorkspaceToItsElementsCatalog()
        {
            using (DocumentWorkspace workspace = S6_WorkspaceRunnerTests.NewWorkspace())
            using (var form = new ConsumeCompositionsFrm { Workspace = workspace })
            {
                var bill = new XmItem { BH = "010101001001" };
                var ration = new XmItem { BH = "1-1", Parent = bill };
                CommandsTests_h2.Find(workspace, "分项2").XmItems.Add(bill);
                bill.XmItems.Add(ration);
                Assert.True(form.PerformElementAdd(ration));
                workspace.ActiveCatalog = CommandsTests_h2.Find(workspace, "分项1");

                Assert.True(S6_WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.Equal("分项2", workspace.ActiveCatalog.Name);
            }
        }
    }
}
