using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.材料汇总;
using RaldaZa.QD2013.材料汇总.Actions;
using Xunit;

namespace RaldaZa.Tests
{
    public class CommandsTests_h11
    {
        /// <summary>
        /// A document window made as the program makes it, showing a project with a single project in it
        /// as its active catalog.
        /// </summary>
        private static DocumentWorkspace WorkspaceOnACatalog()
        {
            AppStart.Init(null);
            DocumentWorkspace workspace = Global.AppWorkspace.AddNewDocumentWorkspace();
            var document = new Document { GcInfo = new GcInfo { PrName = "教学楼" } };
            GcCatalog single = document.Add();
            workspace.Document = document;
            workspace.ActiveCatalog = single;
            return workspace;
        }

        [Fact]
        public void ActiveCatalog_ShowsThePluginViewsAsPagesAndTheSelectedPagesViewIsTheActiveView()
        {
            DocumentWorkspace workspace = WorkspaceOnACatalog();
            // The layout's first page is the bill view (分部分项); the material summary is its own page.
            workspace.ShowArea("材料汇总");

            var view = Assert.IsType<MaterialSummaryForm>(workspace.ActiveExpansionView);
            Assert.Equal("材料汇总", workspace.ActiveExpansionViewName);
            Assert.Same(view, workspace.TcExpansions.SelectedTabPage.Controls[0]);
            // The view was started on the workspace it is shown in.
            Assert.Same(workspace, view.Workspace);
        }

        [Fact]
        public void ActiveCatalogChangedAgain_KeepsTheShownPageAndItsView()
        {
            DocumentWorkspace workspace = WorkspaceOnACatalog();
            // Shown as the program shows it: the layout keeps only pages that are visible.
            workspace.Show();
            IBaseExpansionView shown = workspace.ActiveExpansionView;

            workspace.ActiveCatalog = workspace.Document.Add();

            try
            {
                Assert.Same(shown, workspace.ActiveExpansionView);
                // 分部分项, 技术措施 and 材料汇总: one page each, not a second set.
                Assert.Equal(3, workspace.TcExpansions.TabPages.Count);
            }
            finally
            {
                workspace.Hide();
            }
        }

        [Fact]
        public void MaterialSummaryCommand_RunsOnTheWorkspacesActiveView()
        {
            DocumentWorkspace workspace = WorkspaceOnACatalog();
            workspace.ShowArea("材料汇总");
            var action = (ClhzViewAction)new WorkspaceActionFactory().NewAction("材料汇总.市场价设置", 0);

            Assert.Null(action.PerformAction(workspace));

            Assert.Same(workspace.ActiveExpansionView, action.View);
        }
    }
}
