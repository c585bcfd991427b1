using System;
using System.IO;
using RaldaZa.QD2013;
using RaldaZa.QD2013.CalculateDetail;
using RaldaZa.QD2013.Model;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The session-written views (the bill page and its item pages, the material summary, the document window) set
    /// against the first-commit code and files that read what they show (session 9).
    /// </summary>
    public class S9_SessionViewsReviewTests
    {
        [Fact]
        public void BillPage_ItemRowOpenedByTheUser_StaysOpenAfterASave_AndTheFileKeepsIt()
        {
            AppWorkspace app = CommandsTests_h1.ShownApp();
            XmItem wall;
            DocumentWorkspace workspace = S7_WrittenCodeJobsTests.ShownProjectWithWall(app, "单位2", out wall);
            string path = S6_CatalogFeeTests.NewPath("h19");
            workspace.Document.FileName = path;
            try
            {
                wall.XmItems.Add(new XmItem { BH = "A3-1", MC = "砖砌体", SL = 12 });
                workspace.ActiveCatalog = CommandsTests_h2.Find(workspace, "单位2");
                workspace.ShowArea("分部分项");
                var bill = (CalculateDetailView)workspace.ActiveExpansionView;
                bill.tlItems.FindNodeByTag(wall).Expanded = true;

                // 工程.保存 shows the page's items again: the row the user opened stays open, and the file keeps it open.
                CommandsTests_h1.AppCommand("工程.保存").PerformAction(app);
                Assert.True(bill.tlItems.FindNodeByTag(wall).Expanded);
                Assert.True(CommandsTests_h2.Find(new DocumentWorkspace { Document = DocumentUtils.Load(path) }, "单位2").XmItems[0].Expanded);
            }
            finally
            {
                CommandsTests_h1.CloseView(app, workspace);
                File.Delete(path);
            }
        }
    }
}
