using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013;
using RaldaZa.QD2013.CalculateDetail;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.材料汇总;
using RaldaZa.UIControl;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// What the user types into a cell of the consumption page goes to the first commit's band helper
    /// (XhlBandHelper.SetNodeValueExtand), which puts it into the line.
    /// </summary>
    public class S8_CellEditTests
    {
        /// <summary>
        /// The user types the text into the cell of the node and column (the tree's editor, as a click and the keys open it).
        /// </summary>
        private static void Type(cxTreeList tree, TreeListNode node, string field, string text)
        {
            tree.FocusedNode = node;
            tree.FocusedColumn = tree.Columns[field];
            tree.ShowEditor();
            tree.ActiveEditor.EditValue = text;
            tree.CloseEditor();
        }

        [Fact]
        public void PriceTypedIntoAMachineLine_IsTheLinesTypedPrice_OnThePageTheSummaryAndInTheFile()
        {
            AppWorkspace app = CommandsTests_h1.ShownApp();
            string path = Path.Combine(Path.GetTempPath(), "raldaza-h28-" + Guid.NewGuid().ToString("N") + FileExtension.Document_Ex);
            XmItem wall;
            DocumentWorkspace workspace = S7_WrittenCodeJobsTests.ShownProjectWithWall(app, "单位2", out wall);
            wall.HLItems.Add(new HLItem { BH = "990610010", YBH = "990610010", MC = "灰浆搅拌机", DW = "台班", LB = "机", SL = 0.05, DJ = 800 });
            workspace.ActiveCatalog = CommandsTests_h2.Find(workspace, "单位2");
            workspace.Document.FileName = path;
            try
            {
                workspace.ShowArea("分部分项");
                var bill = (CalculateDetailView)workspace.ActiveExpansionView;
                bill.tlItems.FocusedNode = bill.tlItems.FindNodeByTag(wall);
                var lines = (cxTreeList)bill.Controls.Find("gridViewEngineeringConsumption", true).Single();
                var page = (XtraTabPage)lines.Parent.Parent;
                ((XtraTabControl)page.Parent).SelectedTabPage = page;
                Application.DoEvents();

                Type(lines, lines.Nodes[1], "DJ", "650");

                HLItem[] wallLines = wall.HLItems.Cast<HLItem>().ToArray();
                Assert.Equal(new[] { 450.0, 650.0 }, wallLines.Select(line => line.DJ));
                Assert.Equal(new[] { null, "sdj" }, wallLines.Select(line => line.DjType));
                Assert.Equal(new[] { "水泥 450", "灰浆搅拌机 650" }, lines.Nodes.Cast<TreeListNode>().Select(node => node.GetValue("MC") + " " + node.GetDisplayText("DJ")));
                workspace.ShowArea("材料汇总");
                Assert.Contains(new[] { "990610010", "灰浆搅拌机", "", "台班", "0.05", "650" }, S6_MaterialSummaryTests.Rows((MaterialSummaryForm)workspace.ActiveExpansionView));
                CommandsTests_h1.AppCommand("工程.保存").PerformAction(app);
                HLItem saved = CommandsTests_h2.Find(new DocumentWorkspace { Document = DocumentUtils.Load(path) }, "单位2").XmItems[0].HLItems.Cast<HLItem>().Last();
                Assert.Equal("灰浆搅拌机 650 sdj", saved.MC + " " + saved.DJ + " " + saved.DjType);
            }
            finally
            {
                CommandsTests_h1.CloseView(app, workspace);
                File.Delete(path);
            }
        }
    }
}
