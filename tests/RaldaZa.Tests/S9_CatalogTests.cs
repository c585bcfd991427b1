using System.Linq;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The catalog commands (目录.*) and the catalog tree of a project in the main window (session 9).
    /// </summary>
    public class S9_CatalogTests
    {
        /// <summary>
        /// The runner tests' project shown in the main window, with its catalog view.
        /// </summary>
        private static IDocumentWorkspace Shown(AppWorkspace app, out GcCatalogView view)
        {
            IDocumentWorkspace dw = app.NewDocumentView(CommandsTests_h2.NewWorkspace().Document);
            view = ((DocumentWorkspace)dw).Controls.OfType<GcCatalogView>().Single();
            return dw;
        }

        [Fact]
        public void ShrinkMainProject_WithASubItemWorkActive_FoldsTheTree_AndTheMainProjectBecomesActive()
        {
            AppWorkspace app = CommandsTests_h1.ShownApp();
            GcCatalogView view;
            IDocumentWorkspace dw = Shown(app, out view);
            try
            {
                dw.ActiveCatalog = CommandsTests_h2.Find(dw, "分项1");
                S6_WorkspaceRunnerTests.Run("目录.收缩总工程", dw);

                Assert.False(view.tlCatalogs.Nodes[0].Expanded);
                Assert.Same(dw.Document, dw.ActiveCatalog);
                Assert.Same(dw.Document, view.FocusedCatalog);
            }
            finally
            {
                CommandsTests_h1.CloseView(app, dw);
            }
        }

        [Fact]
        public void UnitOpenedToShowTheSubItemWorkAddedInIt_StaysOpenWhenTheNextCommandRefillsTheTree()
        {
            AppWorkspace app = CommandsTests_h1.ShownApp();
            GcCatalogView view;
            IDocumentWorkspace dw = Shown(app, out view);
            try
            {
                GcCatalog unit = CommandsTests_h2.Find(dw, "单位2");
                dw.ActiveCatalog = unit;
                S6_WorkspaceRunnerTests.Run("目录.增加子目录", dw);
                view.tlCatalogs.FocusedNode = view.tlCatalogs.FindNodeByTag(dw.Document);
                S6_WorkspaceRunnerTests.Run("目录.增加单项工程", dw);

                Assert.True(view.tlCatalogs.FindNodeByTag(unit).Expanded);
                Assert.True(unit.Expanded);
            }
            finally
            {
                CommandsTests_h1.CloseView(app, dw);
            }
        }
    }
}
