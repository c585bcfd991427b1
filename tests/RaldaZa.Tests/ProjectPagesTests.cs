using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013;
using RaldaZa.QD2013.CalculateDetail;
using RaldaZa.QD2013.Consumption.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.工程量.Helps;
using CatalogData = RaldaZa.QD2013.工程量.Helps.CatalogData;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The bill views (分部分项, 技术措施) as the document workspace makes them from their plugins.
    /// </summary>
    public class S5_BillViewsTests
    {
        private static DocumentWorkspace WorkspaceOn(GcCatalog catalog, Document document)
        {
            AppStart.Init(null);
            DocumentWorkspace workspace = Global.AppWorkspace.AddNewDocumentWorkspace();
            workspace.Document = document;
            workspace.ActiveCatalog = catalog;
            return workspace;
        }

        private static CalculateDetailView BillView(DocumentWorkspace workspace, string page)
        {
            workspace.ShowArea(page);
            return Assert.IsType<CalculateDetailView>(workspace.ActiveExpansionView);
        }

        private static IEnumerable<Control> Descendants(Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (Control descendant in Descendants(child))
                    yield return descendant;
            }
        }

        [Fact]
        public void ActiveCatalog_ShowsItsItemsInTheBillViewAndTheFocusedItemsLinesInItsConsumptionView()
        {
            var document = new Document { GcInfo = new GcInfo { PrName = "教学楼" } };
            GcCatalog unit = document.Add();
            var wall = new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 12 };
            wall.HLItems.Add(new HLItem { BH = "0401031", MC = "水泥", DW = "t", SL = 0.31 });
            var floor = new XmItem { BH = "011101001001", MC = "水泥砂浆楼地面", SL = 80 };
            unit.XmItems.Add(wall);
            unit.XmItems.Add(floor);
            DocumentWorkspace workspace = WorkspaceOn(unit, document);

            CalculateDetailView view = BillView(workspace, "分部分项");
            view.tlItems.FocusedNode = view.tlItems.Nodes[0];

            Assert.Same(unit, view.Catalog);
            Assert.Equal(new[] { wall, floor }, view.tlItems.Nodes.Cast<TreeListNode>().Select(n => view.tlItems.GetTagByNode<XmItem>(n)));
            ConsumeCompositionsFrm consumption = Descendants(view).OfType<ConsumeCompositionsFrm>().Single();
            Assert.Same(wall, consumption.XmItem);
            Assert.Equal("水泥", consumption.gridViewEngineeringConsumption.Nodes[0].GetValue("MC"));
            // The line shows in the consumption view's columns.
            var lines = consumption.gridViewEngineeringConsumption;
            var shown = lines.VisibleColumns.Select(column => lines.GetDisplayText(lines.Nodes[0], column)).ToList();
            Assert.Contains("水泥", shown);
            Assert.Contains("0.31", shown);
        }

        [Fact]
        public void ACatalogOfMeasureItems_ShowsThemOnTheTechnicalMeasuresPageOnly()
        {
            var document = new Document();
            GcCatalog unit = document.Add();
            unit.XmItems = new XmList(unit, XmElementType.ConstructXm, XmListType.Cs);
            var measure = new XmItem { BH = "011701001001", MC = "综合脚手架" };
            unit.XmItems.Add(measure);
            DocumentWorkspace workspace = WorkspaceOn(unit, document);

            CalculateDetailView bill = BillView(workspace, "分部分项");
            CalculateDetailView measures = BillView(workspace, "技术措施");

            Assert.Empty(bill.tlItems.Nodes);
            Assert.Same(measure, measures.tlItems.GetTagByNode<XmItem>(measures.tlItems.Nodes.Cast<TreeListNode>().Single()));
        }

        [Fact]
        public void AnotherActiveCatalog_ReplacesTheRowsAndAnEmptyOneLeavesNoActiveItem()
        {
            var document = new Document();
            GcCatalog first = document.Add();
            first.XmItems.Add(new XmItem { BH = "010101001001" });
            DocumentWorkspace workspace = WorkspaceOn(first, document);
            // Shown as the program shows it: the layout keeps the shown page only while it is visible.
            workspace.Show();
            try
            {
                CalculateDetailView view = BillView(workspace, "分部分项");
                XmItem shown = new XmItem();
                workspace.ActiveXmItemChanged += (sender, e) => shown = e.Arg;

                workspace.ActiveCatalog = document.Add();

                Assert.Same(view, workspace.ActiveExpansionView);
                Assert.Empty(view.tlItems.Nodes);
                Assert.Null(shown);
            }
            finally
            {
                workspace.Hide();
            }
        }

        [Fact]
        public void ImportCatalogTree_OfADocument_HoldsItsCatalogsUnderTheRootByName()
        {
            var document = new Document();
            GcCatalog single = document.Add();
            single.Name = "教学楼";
            GcCatalog unit = single.Add();
            unit.Name = "土建";
            var root = new CatalogData { CatalogList = new List<CatalogData> { new CatalogData("旧", new Dwgc()) } };

            ImportCatalogHelper.LoadDoc(root, document);

            CatalogData singleNode = Assert.Single(root.CatalogList);
            Assert.Equal("教学楼", singleNode.Caption);
            Assert.Same(unit, Assert.Single(singleNode.CatalogList).Data);
        }
    }
}
