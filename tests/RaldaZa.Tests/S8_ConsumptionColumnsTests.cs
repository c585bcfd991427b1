using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTab;
using RaldaZa.QD2013;
using RaldaZa.QD2013.CalculateDetail;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.材料汇总;
using RaldaZa.UIControl;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The consumption page's columns that the first commit's band helper (XhlBandHelper) takes an edit of.
    /// </summary>
    public class S8_ConsumptionColumnsTests
    {
        [Fact]
        public void CategoryTypedIntoALine_IsTheLinesCategory_OnThePageTheSummaryAndInTheFile_AndMarksTheProjectUnsaved()
        {
            AppWorkspace app = CommandsTests_h1.ShownApp();
            string path = Path.Combine(Path.GetTempPath(), "raldaza-h37-" + Guid.NewGuid().ToString("N") + FileExtension.Document_Ex);
            XmItem wall;
            DocumentWorkspace workspace = S7_WrittenCodeJobsTests.ShownProjectWithWall(app, "单位2", out wall);
            XmItem floor = new XmItem { BH = "011101001001", MC = "水泥砂浆楼地面", SL = 20 };
            floor.HLItems.Add(new HLItem { BH = "0401031", YBH = "0401031", MC = "水泥", DW = "t", LB = "材", SL = 0.5, DJ = 450 });
            ((HLItem)wall.HLItems[0]).LB = "材";
            GcCatalog unit = CommandsTests_h2.Find(workspace, "单位2");
            unit.XmItems.Add(floor);
            workspace.ActiveCatalog = unit;
            workspace.Document.FileName = path;
            try
            {
                CommandsTests_h1.AppCommand("工程.保存").PerformAction(app);
                workspace.ShowArea("材料汇总");
                Assert.Single(S6_MaterialSummaryTests.Rows((MaterialSummaryForm)workspace.ActiveExpansionView));
                workspace.ShowArea("分部分项");
                var bill = (CalculateDetailView)workspace.ActiveExpansionView;
                bill.tlItems.FocusedNode = bill.tlItems.FindNodeByTag(wall);
                var lines = (cxTreeList)bill.Controls.Find("gridViewEngineeringConsumption", true).Single();
                var page = (XtraTabPage)lines.Parent.Parent;
                ((XtraTabControl)page.Parent).SelectedTabPage = page;
                Application.DoEvents();
                Assert.False(workspace.IsModified);

                lines.FocusedNode = lines.Nodes[0];
                lines.FocusedColumn = lines.Columns["LB"];
                lines.ShowEditor();
                lines.ActiveEditor.EditValue = "主";
                lines.CloseEditor();

                Assert.Equal("主", ((HLItem)wall.HLItems[0]).LB);
                Assert.Equal("水泥 主", lines.Nodes[0].GetValue("MC") + " " + lines.Nodes[0].GetDisplayText("LB"));
                Assert.True(workspace.IsModified);
                workspace.ShowArea("材料汇总");
                // The summary sums both lines in one row (code, name and unit), whose category is the first line's.
                var summary = (MaterialSummaryForm)workspace.ActiveExpansionView;
                Assert.Equal(new[] { "0401031", "水泥", "", "t", "0.81", "450" }, S6_MaterialSummaryTests.Rows(summary).Single());
                Assert.Equal("主", summary.OperatingTreeList.Nodes[0].GetValue("LB"));
                CommandsTests_h1.AppCommand("工程.保存").PerformAction(app);
                GcCatalog saved = CommandsTests_h2.Find(new DocumentWorkspace { Document = DocumentUtils.Load(path) }, "单位2");
                Assert.Equal(new[] { "主", "材" }, saved.XmItems.Cast<XmItem>().Select(item => ((HLItem)item.HLItems[0]).LB));
            }
            finally
            {
                CommandsTests_h1.CloseView(app, workspace);
                File.Delete(path);
            }
        }
    }
}
