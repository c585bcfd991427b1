using System.Linq;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// 工程.撤销/重做 after a catalog command, on a project in the main window.
    /// </summary>
    public class S7_CatalogUndoTests
    {
        [Fact]
        public void DeletedCatalog_IsBackAtItsPlaceAfterUndo_GoneAgainOnRedo_AndBackOnASecondUndo_InTheTreeToo()
        {
            AppWorkspace app = CommandsTests_h1.ShownApp();
            IDocumentWorkspace dw = null;
            try
            {
                dw = app.NewDocumentView(CommandsTests_h2.NewWorkspace().Document);
                GcCatalogView view = ((DocumentWorkspace)dw).Controls.OfType<GcCatalogView>().Single();
                GcCatalog unit = CommandsTests_h2.Find(dw, "单位1"), first = CommandsTests_h2.Find(dw, "分项1");
                dw.ActiveCatalog = first;
                S6_WorkspaceRunnerTests.Run("目录.删除", dw);

                S6_WorkspaceRunnerTests.Run("工程.撤销", dw);
                Assert.Equal(new[] { first, CommandsTests_h2.Find(dw, "分项2") }, unit.Catalogs);
                Assert.Same(first, dw.ActiveCatalog);
                TreeListNode unitNode = view.tlCatalogs.FindNode(n => view.tlCatalogs.GetTagByNode<GcCatalog>(n) == unit);
                Assert.Equal(new object[] { "分项1", "分项2" }, unitNode.Nodes.Cast<TreeListNode>().Select(n => n.GetValue("Name")));

                S6_WorkspaceRunnerTests.Run("工程.重做", dw);
                Assert.Equal(new[] { "分项2" }, unit.Catalogs.Select(c => c.Name));
                Assert.Same(unit, dw.ActiveCatalog);

                // The redone step is the one the next undo takes back.
                S6_WorkspaceRunnerTests.Run("工程.撤销", dw);
                Assert.Equal(new[] { "分项1", "分项2" }, unit.Catalogs.Select(c => c.Name));
            }
            finally
            {
                CommandsTests_h1.CloseView(app, dw);
            }
        }

        [Fact]
        public void AddedSingleProject_IsTakenOutByUndo_AndPutBackByRedo()
        {
            AppWorkspace app = CommandsTests_h1.ShownApp();
            IDocumentWorkspace dw = null;
            try
            {
                dw = app.NewDocumentView(CommandsTests_h2.NewWorkspace().Document);
                S6_WorkspaceRunnerTests.Run("目录.增加单项工程", dw);
                GcCatalog added = dw.ActiveCatalog;

                S6_WorkspaceRunnerTests.Run("工程.撤销", dw);
                Assert.Equal(new[] { "单项" }, dw.Document.Catalogs.Select(c => c.Name));
                Assert.Same(dw.Document, dw.ActiveCatalog);
                S6_WorkspaceRunnerTests.Run("工程.重做", dw);
                Assert.Same(added, dw.Document.Catalogs[1]);
                Assert.Same(added, dw.ActiveCatalog);
            }
            finally
            {
                CommandsTests_h1.CloseView(app, dw);
            }
        }
    }
}
