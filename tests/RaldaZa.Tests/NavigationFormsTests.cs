using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTab;
using RaldaZa.QD2013;
using RaldaZa.QD2013.CalculateDetail;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.清单定额导航;
using RaldaZa.QD2013.清单定额导航.换算信息;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The listing and ration navigation panes the bill page shows among its item pages (QD2013/清单定额导航).
    /// </summary>
    public class NavigationFormsTests
    {
        private static string[] Logs(GclHsInfoNavigationForm pane)
        {
            return pane.grdLogs.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => (string)r.Cells[0].Value).ToArray();
        }

        /// <summary>
        /// The user shows 分部分项 on a project, brings the 换算信息 item page to the front and focuses items in the bill page:
        /// the page lists the conversions made on the focused ration.
        /// </summary>
        [Fact]
        public void ConversionInfoPage_OfTheBillPage_ListsTheConversionsOfTheFocusedItem()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            XmItem wall;
            DocumentWorkspace workspace = ProjectPagesTests.ShownProjectWithWall(app, "单位1", out wall);
            try
            {
                GcCatalog unit = CatalogCommandsTests.Find(workspace, "单位1");
                var ration = new XmItem { BH = "A4-1", MC = "混水砖墙", SL = 12 };
                ration.DeHs.DePubHsLogs = new ElementList<DePubHsLog>();
                ration.DeHs.NewHsLog(HsType.JbHs, "砂浆换M7.5");
                ration.DeHs.NewHsLog(HsType.JbHs, "人工乘1.1");
                unit.XmItems.Add(ration);

                var catalogs = workspace.Controls.OfType<GcCatalogView>().Single().tlCatalogs;
                catalogs.FocusedNode = catalogs.FindNodeByTag(unit);
                workspace.ShowArea("分部分项");
                var bill = Assert.IsType<CalculateDetailView>(workspace.ActiveExpansionView);
                var itemPages = (XtraTabControl)bill.Controls.Find("tcItemViews", true).Single();
                XtraTabPage page = itemPages.TabPages.Cast<XtraTabPage>().Single(p => p.Controls.OfType<NavigationBar>().Any(b => b.Text == "换算信息"));
                itemPages.SelectedTabPage = page;
                var pane = (GclHsInfoNavigationForm)page.Controls.OfType<NavigationBar>().Single().Views.Single();

                bill.tlItems.FocusedNode = bill.tlItems.FindNodeByTag(ration);
                Assert.Equal(new[] { "砂浆换M7.5", "人工乘1.1" }, Logs(pane));

                // An item without conversions shows none.
                bill.tlItems.FocusedNode = bill.tlItems.FindNodeByTag(wall);
                Assert.Empty(Logs(pane));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }
    }
}
