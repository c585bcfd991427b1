using System.Linq;
using DevExpress.XtraTab;
using RaldaZa.QD2013;
using RaldaZa.QD2013.CalculateDetail;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.WorkFeatures.Forms;
using RaldaZa.UIControl;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The pages the plug-ins make, followed as the program shows them: the main window, a catalog chosen in its tree,
    /// the bill page shown with its item pages (session 8).
    /// </summary>
    public class S8_PluginPagesTests
    {
        internal static void Features(XmItem item, params string[] names)
        {
            item.XmTz = new XmTz { XmTzItems = new GcKeyValueList<XmTzItem>() };
            foreach (string name in names)
                item.XmTz.XmTzItems.Add(new XmTzItem { MC = name, Ms = "甲", GC = new KeyValue { Key = name }, ParentGC = new KeyValue { Key = "Root" } });
        }

        private static string[] Shown(WorkFeaturesFrm view)
        {
            return view.TreeList.AllNodes().Where(node => node.Tag is XmTzItem).Select(node => ((XmTzItem)node.Tag).MC).ToArray();
        }

        /// <summary>
        /// The user chooses the catalog in the window's tree, shows 分部分项 and brings its 工作特征 item page to the front.
        /// </summary>
        internal static WorkFeaturesFrm FeaturePage(DocumentWorkspace workspace, GcCatalog catalog, out CalculateDetailView bill)
        {
            var catalogs = workspace.Controls.OfType<GcCatalogView>().Single().tlCatalogs;
            catalogs.FocusedNode = catalogs.FindNodeByTag(catalog);
            workspace.ShowArea("分部分项");
            bill = Assert.IsType<CalculateDetailView>(workspace.ActiveExpansionView);
            var itemPages = (XtraTabControl)bill.Controls.Find("tcItemViews", true).Single();
            XtraTabPage page = itemPages.TabPages.Cast<XtraTabPage>().Single(p => p.Text == "工作特征");
            itemPages.SelectedTabPage = page;
            return page.Controls.OfType<WorkFeaturesFrm>().Single();
        }

        [Fact]
        public void WorkFeaturePage_IsAnItemPageOfTheBillPage_FollowsTheFocusedItem_AndRunsItsCommands()
        {
            AppWorkspace app = CommandsTests_h1.ShownApp();
            XmItem wall;
            DocumentWorkspace workspace = S7_WrittenCodeJobsTests.ShownProjectWithWall(app, "单位1", out wall);
            try
            {
                GcCatalog unit = CommandsTests_h2.Find(workspace, "单位1");
                Features(wall, "砖品种", "砂浆");
                var floor = new XmItem { BH = "011101001001", MC = "水泥砂浆楼地面", SL = 80 };
                Features(floor, "厚度");
                unit.XmItems.Add(floor);
                CalculateDetailView bill;
                WorkFeaturesFrm features = FeaturePage(workspace, unit, out bill);

                // The page shows the features of the focused item and follows another item focused in the bill page.
                Assert.Equal(new[] { "砖品种", "砂浆" }, Shown(features));
                bill.tlItems.FocusedNode = bill.tlItems.FindNodeByTag(floor);
                Assert.Equal(new[] { "厚度" }, Shown(features));

                // A command of the page acts on the item it shows.
                bill.tlItems.FocusedNode = bill.tlItems.FindNodeByTag(wall);
                features.TreeList.FocusedNode = features.TreeList.AllNodes().Where(node => node.Tag is XmTzItem).ElementAt(1);
                features.TreeList.SetSelectNodes(true);
                Assert.True(features.InvokeAction("工作特征.上移"));
                Assert.Equal(new[] { "砂浆", "砖品种" }, wall.XmTz.XmTzItems.Select(f => f.MC));
                Assert.Equal(new[] { "砂浆", "砖品种" }, Shown(features));
            }
            finally
            {
                CommandsTests_h1.CloseView(app, workspace);
            }
        }
    }
}
