using System.IO;
using System.Linq;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013;
using RaldaZa.QD2013.CalculateDetail;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.材料汇总;
using RaldaZa.UIControl;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The pages of a project's window (分部分项, 技术措施, 材料汇总) one by one, on a project made from the shipped
    /// template, saved and opened: a catalog chosen in the catalog tree, the page shown, another catalog chosen and
    /// the catalog commands run beside them.
    /// </summary>
    public class S8_PagesTests
    {
        private static object[][] Rows(cxTreeList tree)
        {
            return tree.Nodes.Cast<TreeListNode>()
                .SelectMany(node => new[] { node }.Concat(node.Nodes.Cast<TreeListNode>()))
                .Select(node => tree.Columns.Cast<DevExpress.XtraTreeList.Columns.TreeListColumn>().Select(column => node.GetValue(column.FieldName)).ToArray())
                .ToArray();
        }

        private static CalculateDetailView Page(DocumentWorkspace workspace, string name)
        {
            workspace.ShowArea(name);
            return Assert.IsType<CalculateDetailView>(workspace.ActiveExpansionView);
        }

        [Fact]
        public void MeasureListOfAnOpenedProject_ShowsOnTheMeasuresPageOnly_AndThePagesFollowTheCatalogsAndTheCatalogCommands()
        {
            AppWorkspace app = CommandsTests_h1.ShownApp();
            string path = S6_CatalogFeeTests.NewPath("h19");
            var made = (DocumentWorkspace)app.NewDocumentView(S6_CatalogFeeTests.NewProject());
            CommandsTests_h2.Run("目录.增加单项工程", made);
            made.ActiveCatalog.Name = "单项";
            CommandsTests_h2.Run("目录.增加单项工程", made);
            made.ActiveCatalog.Name = "单项2";
            made.ActiveCatalog = CommandsTests_h2.Find(made, "单项");
            Assert.True(S6_WorkspaceRunnerTests.Run("目录.增加子目录", made));
            made.ActiveCatalog.Name = "措施";
            // A measure list, as a file holds it (no built job makes one: see the README).
            made.ActiveCatalog.XmItems.XmType = XmElementType.ConstructXm;
            var scaffold = new XmItem { BH = "011701001001", MC = "综合脚手架", DW = "m2", SL = 600, DJ = 25 };
            scaffold.HLItems.Add(new HLItem { BH = "3501011", MC = "脚手架钢管", DW = "kg", DJ = 5, SL = 120 });
            var ration = new XmItem { BH = "A17-1", MC = "钢管脚手架", SL = 600 };
            ration.HLItems.Add(new HLItem { BH = "3501021", MC = "扣件", DW = "个", DJ = 6, SL = 80 });
            scaffold.XmItems.Add(ration);
            made.ActiveCatalog.XmItems.Add(scaffold);
            made.ActiveCatalog = CommandsTests_h2.Find(made, "单项");
            Assert.True(S6_WorkspaceRunnerTests.Run("目录.增加子目录", made));
            made.ActiveCatalog.Name = "土建";
            var wall = new XmItem { BH = "010401003001", MC = "实心砖墙", DW = "m3", SL = 12, DJ = 300 };
            wall.HLItems.Add(new HLItem { BH = "0401031", MC = "水泥", GG = "P.O42.5", DW = "t", DJ = 450, SL = 0.31 });
            made.ActiveCatalog.XmItems.Add(wall);
            var workspace = S8_LineJobsTests.SavedAndOpened(app, made, path);
            try
            {
                var catalogs = workspace.Controls.OfType<GcCatalogView>().Single().tlCatalogs;
                GcCatalog measures = CommandsTests_h2.Find(workspace, "措施");
                catalogs.FocusedNode = catalogs.FindNodeByTag(measures);

                // 技术措施 lists the measure item with its child item, in the bill columns; 分部分项 none of them.
                CalculateDetailView measuresPage = Page(workspace, "技术措施");
                Assert.Equal(new[] { new object[] { "011701001001", "综合脚手架", "m2", 600.0, 25.0, 0.0 }, new object[] { "A17-1", "钢管脚手架", null, 600.0, 0.0, 0.0 } },
                    Rows(measuresPage.tlItems));
                var lines = (cxTreeList)measuresPage.Controls.Find("gridViewEngineeringConsumption", true).Single();
                Assert.Equal(new object[] { "脚手架钢管" }, lines.Nodes.Cast<TreeListNode>().Select(node => node.GetValue("MC")));
                Assert.Empty(Page(workspace, "分部分项").tlItems.Nodes);
                workspace.ShowArea("材料汇总");
                var summary = (MaterialSummaryForm)workspace.ActiveExpansionView;
                Assert.Equal(new[] { "水泥", "脚手架钢管", "扣件" }, summary.ClHzList.Select(item => item.MC));

                // Another catalog: the bill pages show its items.
                catalogs.FocusedNode = catalogs.FindNodeByTag(CommandsTests_h2.Find(workspace, "土建"));
                Assert.Empty(Page(workspace, "技术措施").tlItems.Nodes);
                Assert.Equal("实心砖墙", Page(workspace, "分部分项").tlItems.Nodes.Cast<TreeListNode>().Single().GetValue("MC"));

                // The measure catalog cut and pasted into the other single project, on the summary page, then undone.
                workspace.ShowArea("材料汇总");
                catalogs.FocusedNode = catalogs.FindNodeByTag(measures);
                Assert.True(S6_WorkspaceRunnerTests.Run("目录.剪切", workspace));
                Assert.Equal(new[] { "水泥" }, summary.ClHzList.Select(item => item.MC));
                workspace.ActiveCatalog = CommandsTests_h2.Find(workspace, "单项2");
                Assert.True(S6_WorkspaceRunnerTests.Run("目录.粘贴", workspace));
                Assert.Equal(3, summary.ClHzList.Count);
                Assert.Equal("综合脚手架", Page(workspace, "技术措施").tlItems.Nodes.Cast<TreeListNode>().Single().GetValue("MC"));
                Assert.True(S6_WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.True(S6_WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.Same(measures, workspace.ActiveCatalog);
                Assert.Equal(2, Rows(Page(workspace, "技术措施").tlItems).Length);
                Assert.Empty(Page(workspace, "分部分项").tlItems.Nodes);
            }
            finally
            {
                CommandsTests_h1.CloseView(app, workspace);
                File.Delete(path);
            }
        }
    }
}
