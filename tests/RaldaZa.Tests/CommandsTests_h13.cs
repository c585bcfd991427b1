using System.Linq;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.材料汇总;
using Xunit;

namespace RaldaZa.Tests
{
    public class CommandsTests_h13
    {
        [Fact]
        public void FeeSettingViewInTheBuild_LayoutNamesItsPageButItGivesNoControl_SoTheWorkspaceOffersNoSuchPage()
        {
            AppStart.Init(null);
            DocumentWorkspace workspace = Global.AppWorkspace.AddNewDocumentWorkspace();
            var document = new Document { GcInfo = new GcInfo { PrName = "教学楼" } };
            workspace.Document = document;
            workspace.ActiveCatalog = document.Add();

            var pages = workspace.TcExpansions.TabPages.ToList();
            Assert.DoesNotContain(pages, page => page.Text == "取费设置");
            // The views that give a control still have their pages.
            Assert.Contains(pages, page => page.Text == "材料汇总" && page.Controls[0] is MaterialSummaryForm);
        }
    }
}
