using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013;
using RaldaZa.QD2013.CalculateDetail;
using RaldaZa.QD2013.Model;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The catalog view (工程目录) of the document workspace.
    /// </summary>
    public class S5_CatalogViewTests
    {
        private static DocumentWorkspace WorkspaceOn(Document document)
        {
            AppStart.Init(null);
            DocumentWorkspace workspace = Global.AppWorkspace.AddNewDocumentWorkspace();
            workspace.Document = document;
            return workspace;
        }

        private static Document Project()
        {
            var document = new Document { Name = "教学楼工程" };
            GcCatalog single = document.Add();
            single.Name = "教学楼";
            single.Add().Name = "土建";
            single.Add().Name = "安装";
            return document;
        }

        private static GcCatalogView CatalogView(DocumentWorkspace workspace)
        {
            return workspace.Controls.OfType<GcCatalogView>().Single();
        }

        private static TreeListNode NodeOf(GcCatalogView view, string name)
        {
            return view.tlCatalogs.FindNode(n => view.tlCatalogs.GetTagByNode<GcCatalog>(n).Name == name);
        }

        [Fact]
        public void FocusingAUnitInTheCatalogView_MakesItActiveAndTheBillPageShowsItsItems()
        {
            Document document = Project();
            GcCatalog unit = document.Catalogs[0].Catalogs[0];
            var wall = new XmItem { BH = "010401003001", MC = "实心砖墙" };
            unit.XmItems.Add(wall);
            DocumentWorkspace workspace = WorkspaceOn(document);
            GcCatalogView view = CatalogView(workspace);

            TreeListNode root = view.tlCatalogs.Nodes.Cast<TreeListNode>().Single();
            Assert.Same(document, view.tlCatalogs.GetTagByNode<GcCatalog>(root));
            Assert.Equal("教学楼工程", root.GetValue("Name"));
            Assert.Equal(new[] { "土建", "安装" }, root.Nodes[0].Nodes.Cast<TreeListNode>().Select(n => n.GetValue("Name")));
            view.tlCatalogs.FocusedNode = NodeOf(view, "土建");

            Assert.Same(unit, workspace.ActiveCatalog);
            workspace.ShowArea("分部分项");
            CalculateDetailView bill = Assert.IsType<CalculateDetailView>(workspace.ActiveExpansionView);
            Assert.Same(wall, bill.tlItems.GetTagByNode<XmItem>(bill.tlItems.Nodes[0]));
        }

        [Fact]
        public void ASingleProjectAddedByItsCommand_IsListedAndFocusedAsTheActiveCatalog()
        {
            DocumentWorkspace workspace = WorkspaceOn(Project());
            GcCatalogView view = CatalogView(workspace);

            new WorkspaceActionFactory().NewAction("目录.增加单项工程", 0).PerformAction(workspace);

            Assert.Equal(2, view.tlCatalogs.Nodes[0].Nodes.Count);
            Assert.Same(workspace.ActiveCatalog, view.FocusedCatalog);
            Assert.Same(workspace.Document.Catalogs[1], view.FocusedCatalog);
            Assert.IsType<Dxgc>(workspace.ActiveCatalog);
        }

        [Fact]
        public void ExpandAll_OpensEveryNodeOfTheCatalogView()
        {
            DocumentWorkspace workspace = WorkspaceOn(Project());
            GcCatalogView view = CatalogView(workspace);

            new WorkspaceActionFactory().NewAction("目录.展开全部", 0).PerformAction(workspace);

            Assert.True(view.tlCatalogs.Nodes[0].Expanded);
            Assert.True(NodeOf(view, "教学楼").Expanded);
        }

        [Fact]
        public void ACatalogMadeActiveElsewhere_IsFocusedAndANodeTheUserClosesStaysClosedAfterARefresh()
        {
            Document document = Project();
            document.Expanded = true;
            document.Catalogs[0].Expanded = true;
            DocumentWorkspace workspace = WorkspaceOn(document);
            GcCatalogView view = CatalogView(workspace);

            workspace.ActiveCatalog = document.Catalogs[0].Catalogs[1];
            Assert.Same(NodeOf(view, "安装"), view.tlCatalogs.FocusedNode);
            view.tlCatalogs.FocusedNode = view.tlCatalogs.Nodes[0];
            NodeOf(view, "教学楼").Expanded = false;
            workspace.RefreshCatalog(null);

            Assert.Same(document, workspace.ActiveCatalog);
            Assert.True(view.tlCatalogs.Nodes[0].Expanded);
            Assert.False(NodeOf(view, "教学楼").Expanded);
        }
    }
}
