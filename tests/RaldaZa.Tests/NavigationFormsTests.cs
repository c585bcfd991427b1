/*
 * Drives the bill page's navigation panes and several standalone navigation windows through their
 * WinForms controls, and checks what they list and what they put into the project. Most facts open
 * a shown app and a project holding one bill (wall) through shared test helpers. They show 分部分项,
 * bring one item page of tcItemViews to the front, focus a bill in tlItems, then read or act on
 * controls found by name. Library-backed facts first build a small SQL database and register it as
 * the ration, supplementary or listing library, before the app and project are opened. User
 * gestures are raised by calling the protected OnDoubleClick, OnMouseClick and OnLeave through
 * reflection, message boxes are answered by a polling timer, and every fact that opens a project
 * closes it in finally.
 */
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTab;
using RaldaZa.QD2013;
using RaldaZa.QD2013.BaseNavigation;
using RaldaZa.QD2013.CalculateDetail;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.清单定额导航;
using RaldaZa.QD2013.清单定额导航.换算信息;
using RaldaZa.QD2013.清单定额导航.定额导航;
using RaldaZa.QD2013.清单定额导航.补充定额;
using RaldaZa.QD2013.清单定额导航.定额复用;
using System;
using System.Reflection;
using DevExpress.XtraTreeList;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The listing and ration navigation panes the bill page shows among its item pages (QD2013/清单定额导航).
    /// </summary>
    public class NavigationFormsTests
    {
        /// <summary>
        /// A fresh (shown, no workspace) tab form given two views: adding the first page selects it, and the page-change handler does not read its unset Tag.
        /// </summary>
        [Fact]
        public void TabPageForm_AddPagesOnAFreshForm_SelectsTheLastTabsView()
        {
            // LastTabIdx 1 names the second page, counting from zero, as the one AddPages is
            // expected to leave selected.
            using (var form = new RaldaZa.QD2013.清单定额导航.Base.TabPageForm { LastTabIdx = 1 })
            {
                // TopLevel false lets a Form be placed inside another control's page; WinForms
                // refuses a top-level form as a child control.
                var first = new BaseGclExpansionView { TopLevel = false };
                var second = new BaseGclExpansionView { TopLevel = false };
                // The form is shown before AddPages, so the selection of the first page and the
                // page-change handling run on a live form.
                form.Show();

                // Adding the first page selects it, but with LastTabIdx 1 the assertion expects
                // the second view to end up active.
                form.AddPages(first, second);

                Assert.Same(second, form.ActiveExpansionView);
            }
        }

        /// <summary>
        /// Reads the 换算信息 pane's log grid as text. The placeholder row the grid keeps for user
        /// entry is skipped, and each remaining row gives its first cell, so an item without
        /// conversions yields an empty array.
        /// </summary>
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
            // Shared helpers open the shown app and a project whose unit 单位1 holds one bill,
            // handed back in wall; most facts below start from the same pair.
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            XmItem wall;
            DocumentWorkspace workspace = ProjectPagesTests.ShownProjectWithWall(app, "单位1", out wall);
            try
            {
                GcCatalog unit = CatalogCommandsTests.Find(workspace, "单位1");
                // The ration is added straight to the unit's items, beside wall, with quantity 12,
                // rather than through the bill page.
                var ration = new XmItem { BH = "A4-1", MC = "混水砖墙", SL = 12 };
                // The ration gets a fresh log list before the two NewHsLog calls, and the
                // assertion expects both entries back in the order they were made.
                ration.DeHs.DePubHsLogs = new ElementList<DePubHsLog>();
                ration.DeHs.NewHsLog(HsType.JbHs, "砂浆换M7.5");
                ration.DeHs.NewHsLog(HsType.JbHs, "人工乘1.1");
                unit.XmItems.Add(ration);

                // The unit is chosen by focusing its node in the catalog view's tree, the path a
                // click takes, instead of setting ActiveCatalog as the later facts do.
                var catalogs = workspace.Controls.OfType<GcCatalogView>().Single().tlCatalogs;
                catalogs.FocusedNode = catalogs.FindNodeByTag(unit);
                // ClickTab shows 分部分项; the active expansion view must then be the bill page, or
                // IsType fails.
                ProjectPagesTests.ClickTab<object>(workspace, "分部分项");
                var bill = Assert.IsType<CalculateDetailView>(workspace.ActiveExpansionView);
                // Find with searchAllChildren true looks through every nested control for
                // tcItemViews, and Single fails if none or more than one carries that name.
                var itemPages = (XtraTabControl)bill.Controls.Find("tcItemViews", true).Single();
                // The 換算信息 page is picked by the text of the NavigationBar it holds, not by the
                // page's own text.
                XtraTabPage page = itemPages.TabPages.Cast<XtraTabPage>().Single(p => p.Controls.OfType<NavigationBar>().Any(b => b.Text == "换算信息"));
                itemPages.SelectedTabPage = page;
                // The pane is the bar's only view; the cast fails if the bar hosts another kind of
                // view.
                var pane = (GclHsInfoNavigationForm)page.Controls.OfType<NavigationBar>().Single().Views.Single();

                // Only the focus in tlItems changes; the pane is never called, so its grid must
                // follow the bill page's focused item by itself.
                bill.tlItems.FocusedNode = bill.tlItems.FindNodeByTag(ration);
                Assert.Equal(new[] { "砂浆换M7.5", "人工乘1.1" }, Logs(pane));

                // An item without conversions shows none.
                bill.tlItems.FocusedNode = bill.tlItems.FindNodeByTag(wall);
                // wall carries no conversion logs, so the same grid must be emptied rather than
                // keep the ration's two rows.
                Assert.Empty(Logs(pane));
            }
            finally
            {
                // Closing in finally means a failed assertion does not leave the project open.
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        /// <summary>
        /// The user shows 分部分项 with a ration library open, brings the 定额导航 item page to the front, picks a class
        /// of the library and double-clicks a ration: the ration goes under the focused bill, and 工程.撤销 takes it out.
        /// </summary>
        [Fact]
        public void RationNavigationPage_OfTheBillPage_AddsTheDoubleClickedRationUnderTheFocusedBill()
        {
            // The ration library is a throwaway database with a two-level catalog (1 砌筑工程 over 2
            // 砖砌体) and two rations. Both are in catalog 2 through RATCATID, so picking 砖砌体 must
            // list exactly two rows.
            string library = RationDataEngineTests.NewDb(
                "create table RationCatalog (ID integer, Idx integer, Name text, ParentID integer)",
                "insert into RationCatalog values (1, 1, '砌筑工程', -1)",
                "insert into RationCatalog values (2, 1, '砖砌体', 1)",
                "create table Ration (" + RationDataEngineTests.RationColumns + ")",
                "insert into Ration (ID, RATCATID, BH, MC, DW, BASEPRICE, RGF) values (10, 2, 'A4-1', '混水砖墙', 'm3', '300', '100')",
                "insert into Ration (ID, RATCATID, BH, MC, DW, BASEPRICE, RGF) values (11, 2, 'A4-2', '多孔砖墙', 'm3', '320', '110')");
            // The library is registered as the ration library with an empty supplementary path;
            // the supplementary facts pass the two the other way round.
            RationDataEngineTests.NewRationNavigation(library, "");
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            XmItem wall;
            DocumentWorkspace workspace = ProjectPagesTests.ShownProjectWithWall(app, "单位1", out wall);
            try
            {
                workspace.ActiveCatalog = CatalogCommandsTests.Find(workspace, "单位1");
                ProjectPagesTests.ClickTab<object>(workspace, "分部分项");
                var bill = Assert.IsType<CalculateDetailView>(workspace.ActiveExpansionView);
                // Focusing wall makes it the bill the double-clicked ration goes under.
                bill.tlItems.FocusedNode = bill.tlItems.FindNodeByTag(wall);
                var itemPages = (XtraTabControl)bill.Controls.Find("tcItemViews", true).Single();
                XtraTabPage page = itemPages.TabPages.Cast<XtraTabPage>().Single(p => p.Text == "定额导航");
                itemPages.SelectedTabPage = page;
                // The 定额导航 page holds a GclRationNavigationForm, which in turn hosts the
                // RationNavigationFrm whose class tree and ration list are used below.
                var navigation = page.Controls.OfType<GclRationNavigationForm>().Single().Controls.OfType<RationNavigationFrm>().Single();

                var classes = (TreeView)navigation.Controls.Find("tvClass", true).Single();
                // The first root of the class tree is the catalog with ParentID -1.
                Assert.Equal("砌筑工程", classes.Nodes[0].Text);
                // Selecting 砖砌体 loads its rations into tlRation; the count of 2 matches the two
                // rows with RATCATID 2.
                classes.SelectedNode = classes.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "砖砌体");
                var rations = (TreeList)navigation.Controls.Find("tlRation", true).Single();
                Assert.Equal(2, rations.Nodes.Count);
                // OnDoubleClick is protected on Control, so reflection fetches it once and reuses
                // it to raise DoubleClick on the list without mouse input.
                MethodInfo doubleClick = typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic);
                // Rows are found through the DeBh field, the list's field for the ration code.
                rations.FocusedNode = rations.FindNodeByFieldValue("DeBh", "A4-2");
                doubleClick.Invoke(rations, new object[] { EventArgs.Empty });

                // Single over wall's non-deleted children requires the double-click to have added
                // exactly one item, with the code, name and unit of library row 11.
                XmItem ration = wall.XmItems.Single(p => !p.Deleted);
                Assert.Equal(new[] { "A4-2", "多孔砖墙", "m3" }, new[] { ration.BH, ration.MC, ration.DW });
                // The page moves the bill page's focus to the added ration, which the next
                // double-click then starts from.
                Assert.Same(ration, bill.ActiveXmItem);

                // With the new ration focused, the next one goes beside it, under the same bill.
                rations.FocusedNode = rations.FindNodeByFieldValue("DeBh", "A4-1");
                doubleClick.Invoke(rations, new object[] { EventArgs.Empty });
                Assert.Equal(new[] { "A4-2", "A4-1" }, wall.XmItems.Where(p => !p.Deleted).Select(p => p.BH).ToArray());

                // Each 工程.撤销 undoes one addition, newest first: the first call takes out A4-1 and
                // the second takes out A4-2, the item held in ration, which then carries the
                // Deleted flag.
                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.True(ration.Deleted);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        /// <summary>
        /// The user shows 分部分项 with a listing library open, brings the 清单导航 item page to the front, picks a class
        /// of the library and double-clicks a bill: the bill goes to the end of the unit, and 工程.撤销 takes it out.
        /// </summary>
        [Fact]
        public void BillNavigationPage_OfTheBillPage_AddsTheDoubleClickedBillToTheActiveCatalog()
        {
            // OpenListingLibrary fills the listing library's tables: catalog 0104 砌筑工程 with child
            // 010401 砖砌体, which holds two listings through CatalogID 2.
            RationDataEngineTests.OpenListingLibrary(
                "insert into Catalog (ID, ParentID, Sort, Code, Name) values (1, -1, 1, '0104', '砌筑工程')",
                "insert into Catalog (ID, ParentID, Sort, Code, Name) values (2, 1, 1, '010401', '砖砌体')",
                "insert into Listing (ID, idx, BH, MC, DW, CatalogID) values (10, 1, '010401001', '砖基础', 'm3', 2)",
                "insert into Listing (ID, idx, BH, MC, DW, CatalogID) values (11, 2, '010401003', '实心砖墙', 'm3', 2)");
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            XmItem wall;
            DocumentWorkspace workspace = ProjectPagesTests.ShownProjectWithWall(app, "单位1", out wall);
            try
            {
                GcCatalog unit = CatalogCommandsTests.Find(workspace, "单位1");
                // Setting ActiveCatalog picks the unit directly. The added bill goes to the unit's
                // end, so Last over non-deleted items finds it.
                workspace.ActiveCatalog = unit;
                ProjectPagesTests.ClickTab<object>(workspace, "分部分项");
                var bill = Assert.IsType<CalculateDetailView>(workspace.ActiveExpansionView);
                var itemPages = (XtraTabControl)bill.Controls.Find("tcItemViews", true).Single();
                // This page is found by a control named BillNavigationFrm anywhere inside it.
                XtraTabPage page = itemPages.TabPages.Cast<XtraTabPage>().Single(p => p.Controls.Find("BillNavigationFrm", true).Any());
                itemPages.SelectedTabPage = page;
                var navigation = (BillNavigationFrm)page.Controls.Find("BillNavigationFrm", true).Single();

                var classes = (TreeView)navigation.Controls.Find("tvClass", true).Single();
                // The catalogs sit one level lower than in the ration library: the tree has a node
                // above 砌筑工程, so the chain is Nodes[0].Nodes[0] and then its children.
                Assert.Equal("砌筑工程", classes.Nodes[0].Nodes[0].Text);
                classes.SelectedNode = classes.Nodes[0].Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "砖砌体");
                var listings = (TreeList)navigation.Controls.Find("tlListing", true).Single();
                Assert.Equal(2, listings.Nodes.Count);
                // Listings are located through the BH field; 010401003 is the second listing,
                // 实心砖墙.
                listings.FocusedNode = listings.FindNodeByFieldValue("BH", "010401003");
                typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(listings, new object[] { EventArgs.Empty });

                XmItem added = unit.XmItems.Last(p => !p.Deleted);
                Assert.Equal(new[] { "010401003", "实心砖墙", "m3" }, new[] { added.BH, added.MC, added.DW });
                Assert.Same(added, bill.ActiveXmItem);

                // One undo takes out the single addition. wall, which was there before, must stay
                // undeleted.
                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.True(added.Deleted);
                Assert.False(wall.Deleted);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        /// <summary>
        /// Typing 0401 into the intelligent popup with QdItem asked for lists only wall, whose
        /// IndentifyCode holds it. The DeItem's code 010401-A3-1 also holds 0401 but must be left
        /// out. A left click on the first entry passes wall's code to SetXmItemBh.
        /// </summary>
        [Fact]
        public void IntelligentDataPopup_ListsTheProjectsBillsWhoseCodeHoldsWhatIsTyped_AndAClickHandsTheBillsCodeOn()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            XmItem wall;
            // The project's bill sits in a catalog named 分项1 here, not 单位1.
            DocumentWorkspace workspace = ProjectPagesTests.ShownProjectWithWall(app, "分项1", out wall);
            // The code is set on wall so that the typed 0401 is found inside it (010401003001).
            wall.IndentifyCode = "010401003001";
            wall.XmItems.Add(new DeItem { BH = "A3-1", MC = "砖砌体", IndentifyCode = "010401-A3-1" });
            try
            {
                string picked = null;
                // SetXmItemBh is the popup's callback for the chosen code; the lambda keeps the
                // code in picked.
                using (var popup = new RaldaZa.QD2013.QdViewShare.基础数据导航.Forms.IntelligentDataNavigationFrm(app.MainForm) { SetXmItemBh = bh => picked = bh })
                {
                    popup.Show();
                    popup.Init("0401", XmElementType.QdItem);
                    var list = (ListBox)popup.Controls["lbItems"];
                    // The list may fill only after Init returns. The loop pumps the message queue
                    // up to 200 times, 10 ms apart (about two seconds), and stops as soon as one
                    // entry appears.
                    for (int i = 0; i < 200 && list.Items.Count == 0; i++)
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(10);
                    }
                    // Items are the XmItem objects themselves, so their IndentifyCode is compared.
                    Assert.Equal(new[] { "010401003001" }, list.Items.Cast<XmItem>().Select(item => item.IndentifyCode));
                    list.SelectedIndex = 0;
                    // OnMouseClick is protected, so reflection raises a left single click at (5,
                    // 5) with the first item selected.
                    typeof(ListBox).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(list, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
                    Assert.Equal("010401003001", picked);
                }
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        /// <summary>
        /// The user shows 分部分项 with a supplementary ration library, brings the 补充定额 item page (正常定额库) to the
        /// front, picks a catalog of the library and double-clicks a ration: the ration goes under the focused bill.
        /// </summary>
        [Fact]
        public void SupplementaryRationPage_OfTheBillPage_AddsTheDoubleClickedRationUnderTheFocusedBill()
        {
            // Two root catalogs (ParentID -1): 1 自编砌筑 with B1-1 and B1-2, and 2 自编土方 with B2-1,
            // linked through RCID.
            string custom = RationDataEngineTests.NewDb(
                "create table CustomRation (ID integer primary key, Idx integer, BH text, MC text, DW text, RGF numeric, CLF numeric, JXF numeric, DJ numeric, ZHJ numeric, PYM text, RCID integer, Workid integer, Descr text, dwxs integer, jbdw text, BZ text, LB text, GZNR text)",
                "create table RationCatalog (ID integer, Idx integer, Name text, ParentID integer)",
                "insert into RationCatalog values (1, 1, '自编砌筑', -1)",
                "insert into RationCatalog values (2, 2, '自编土方', -1)",
                "insert into CustomRation (ID, Idx, BH, MC, DW, DJ, RCID) values (1, 1, 'B1-1', '自编砖墙', 'm3', 280, 1)",
                "insert into CustomRation (ID, Idx, BH, MC, DW, DJ, RCID) values (2, 2, 'B1-2', '自编砌块墙', 'm3', 260, 1)",
                "insert into CustomRation (ID, Idx, BH, MC, DW, DJ, RCID) values (3, 1, 'B2-1', '自编挖土', 'm3', 30, 2)");
            // Registered as the supplementary library, with no ration library path.
            RationDataEngineTests.NewRationNavigation("", custom);
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            XmItem wall;
            DocumentWorkspace workspace = ProjectPagesTests.ShownProjectWithWall(app, "单位1", out wall);
            try
            {
                workspace.ActiveCatalog = CatalogCommandsTests.Find(workspace, "单位1");
                ProjectPagesTests.ClickTab<object>(workspace, "分部分项");
                var bill = Assert.IsType<CalculateDetailView>(workspace.ActiveExpansionView);
                bill.tlItems.FocusedNode = bill.tlItems.FindNodeByTag(wall);
                var itemPages = (XtraTabControl)bill.Controls.Find("tcItemViews", true).Single();
                // The supplementary page is picked by the kind of view its NavigationBar hosts.
                XtraTabPage page = itemPages.TabPages.Cast<XtraTabPage>().Single(p => p.Controls.OfType<NavigationBar>().Any(b => b.Views.OfType<GclCustomRationNavigationForm>().Any()));
                itemPages.SelectedTabPage = page;
                var pane = page.Controls.OfType<NavigationBar>().Single().Views.OfType<GclCustomRationNavigationForm>().Single();
                var navigation = pane.Controls.OfType<NavigationCustomRsSelect>().Single();

                var classes = (TreeView)navigation.Controls.Find("tvClass", true).Single();
                // Both catalogs are roots, so they stand side by side at the top of the tree.
                Assert.Equal(new[] { "自编砌筑", "自编土方" }, classes.Nodes.Cast<TreeNode>().Select(n => n.Text));
                var rations = (TreeList)navigation.Controls.Find("tlRation", true).Single();
                // Before any selection the list shows two rows, the number of catalog 1's rations.
                Assert.Equal(2, rations.Nodes.Count);
                // Selecting the second catalog lists only B2-1, its one ration; column 0 holds the
                // code.
                classes.SelectedNode = classes.Nodes[1];
                Assert.Equal("B2-1", rations.Nodes.Single().GetValue(0));
                // Back on 自编砌筑, which lists B1-1 and B1-2 before the search narrows them.
                classes.SelectedNode = classes.Nodes[0];
                // What is typed in the search box narrows the catalog's rations to those whose code or name holds it.
                var search = (TextBox)navigation.Controls.Find("txtSearch", true).Single();
                // 砌块 appears only in B1-2's name 自编砌块墙, so one row is left.
                search.Text = "砌块";
                // The row is found by its first column value, not by a field name as in the other
                // libraries' lists.
                rations.FocusedNode = rations.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>().Single(n => (string)n.GetValue(0) == "B1-2");
                typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(rations, new object[] { EventArgs.Empty });

                XmItem ration = wall.XmItems.Single(p => !p.Deleted);
                Assert.Equal(new[] { "B1-2", "自编砌块墙", "m3" }, new[] { ration.BH, ration.MC, ration.DW });
                Assert.Same(ration, bill.ActiveXmItem);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        /// <summary>
        /// The user shows 分部分项, brings the 定额复用 item page to the front and focuses a bill: the page lists the
        /// rations under the project's bills of the same code (first nine characters), each with its quantity per unit of
        /// its bill; a double-click puts a whole copy of the ration under the focused bill.
        /// </summary>
        [Fact]
        public void RationReusePage_OfTheBillPage_ListsTheRationsOfBillsOfTheSameCode_AndADoubleClickReusesOne()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            XmItem wall;
            DocumentWorkspace workspace = ProjectPagesTests.ShownProjectWithWall(app, "单位1", out wall);
            try
            {
                GcCatalog unit = CatalogCommandsTests.Find(workspace, "单位1");
                // sameWall's code 010401003002 shares its first nine characters 010401003 with
                // wall's 010401003001, so its ration A4-1 is listed. earth's 010101001001 does not
                // match, so A1-1 stays out.
                var sameWall = new XmItem { BH = "010401003002", MC = "实心砖墙", SL = 10 };
                var reused = new XmItem { BH = "A4-1", MC = "混水砖墙", DW = "m3", SL = 5 };
                // One cement line with quantity 0.31 and price 450 lets the copy be checked for
                // its lines.
                reused.HLItems.Add(new HLItem { BH = "0401031", MC = "水泥", DW = "t", SL = 0.31, DJ = 450 });
                sameWall.XmItems.Add(reused);
                unit.XmItems.Add(sameWall);
                var earth = new XmItem { BH = "010101001001", MC = "平整场地", SL = 100 };
                earth.XmItems.Add(new XmItem { BH = "A1-1", MC = "平整场地", DW = "m2", SL = 100 });
                unit.XmItems.Add(earth);

                workspace.ActiveCatalog = unit;
                ProjectPagesTests.ClickTab<object>(workspace, "分部分项");
                var bill = Assert.IsType<CalculateDetailView>(workspace.ActiveExpansionView);
                var itemPages = (XtraTabControl)bill.Controls.Find("tcItemViews", true).Single();
                // The 定额复用 page is the one holding a DeFyForm, whose RationFuYongForm carries the
                // list.
                XtraTabPage page = itemPages.TabPages.Cast<XtraTabPage>().Single(p => p.Controls.OfType<DeFyForm>().Any());
                itemPages.SelectedTabPage = page;
                var pane = page.Controls.OfType<DeFyForm>().Single();

                bill.tlItems.FocusedNode = bill.tlItems.FindNodeByTag(wall);
                var reuse = pane.Controls.OfType<RationFuYongForm>().Single();
                var rations = (TreeList)reuse.Controls.Find("tlRation", true).Single();
                var row = Assert.Single(rations.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>());
                // The row gives the source bill's code, then the ration's code, name and unit,
                // then 0.5: the ration's quantity 5 over its bill's quantity 10.
                Assert.Equal(new object[] { "010401003002", "A4-1", "混水砖墙", "m3", 0.5 }, Enumerable.Range(0, 5).Select(i => row.GetValue(i)));
                // The pane's caption names the focused bill by code and name after 定额复用；.
                Assert.Equal("定额复用；010401003001 实心砖墙", reuse.Text);

                rations.FocusedNode = row;
                typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(rations, new object[] { EventArgs.Empty });
                // The ration comes whole (its lines and quantity, whose calculation gives its price), a copy of its own.
                XmItem ration = wall.XmItems.Single(p => !p.Deleted);
                // SL 5.0 is the source ration's own quantity, not the 0.5 per unit shown in the
                // list. The line string joins each line's name, quantity and price.
                Assert.Equal(new object[] { "A4-1", "混水砖墙", "m3", 5.0, "水泥 0.31 450" },
                    new object[] { ration.BH, ration.MC, ration.DW, ration.SL, string.Join(",", ration.HLItems.Cast<HLItem>().Select(l => l.MC + " " + l.SL + " " + l.DJ)) });
                // NotSame shows the focused bill receives a distinct object, not the ration that
                // sits under sameWall.
                Assert.NotSame(reused, ration);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        /// <summary>
        /// The same-ration window is opened on a project's bill page with the rations like the focused one; its action
        /// (as the combined window runs it) puts them under the focused bill, and the project is marked changed.
        /// </summary>
        [Fact]
        public void SameRationWindow_PutsTheListedRationsUnderTheFocusedBill()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            XmItem wall;
            DocumentWorkspace workspace = ProjectPagesTests.ShownProjectWithWall(app, "单位1", out wall);
            try
            {
                workspace.ActiveCatalog = CatalogCommandsTests.Find(workspace, "单位1");
                ProjectPagesTests.ClickTab<object>(workspace, "分部分项");
                var bill = Assert.IsType<CalculateDetailView>(workspace.ActiveExpansionView);
                bill.tlItems.FocusedNode = bill.tlItems.FindNodeByTag(wall);
                // same is kept to compare against; it is the only ration in the window's list.
                var same = new XmItem { BH = "A4-2", MC = "多孔砖墙", DW = "m3" };
                // The window is never shown. DoAction runs on the workspace, DefaultDe and
                // SameDeList set here.
                using (var window = new RaldaZa.QD2013.QdViewShare.基础数据导航.Forms.DocumentSameRationNavigationFrm
                {
                    Workspace = workspace,
                    DefaultDe = new XmItem { BH = "A4-1", MC = "混水砖墙", DW = "m3" },
                    SameDeList = new System.Collections.Generic.List<XmItem> { same }
                })
                {
                    // DoAction puts the listed rations under the bill focused in tlItems.
                    window.DoAction();
                }

                // Only A4-2 from the list is left as a non-deleted child; the default A4-1 is not
                // put in.
                XmItem ration = wall.XmItems.Single(p => !p.Deleted);
                Assert.Equal(new[] { "A4-2", "多孔砖墙", "m3" }, new[] { ration.BH, ration.MC, ration.DW });
                Assert.Same(ration, bill.ActiveXmItem);

                // A listed ration with machine lines (kind "C") is put there too.
                bill.tlItems.FocusedNode = bill.tlItems.FindNodeByTag(wall);
                using (var window = new RaldaZa.QD2013.QdViewShare.基础数据导航.Forms.DocumentSameRationNavigationFrm
                {
                    Workspace = workspace,
                    DefaultDe = new XmItem { BH = "A4-1", MC = "混水砖墙", DW = "m3" },
                    SameDeList = new System.Collections.Generic.List<XmItem> { new XmItem { BH = "A4-3", MC = "砌块墙", DW = "m3", Type = "C" } }
                })
                {
                    window.DoAction();
                }
                // OrderBy sorts the codes, so only which rations are present is checked, not their
                // order.
                Assert.Equal(new[] { "A4-2", "A4-3" }, wall.XmItems.Where(p => !p.Deleted).Select(p => p.BH).OrderBy(b => b));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        /// <summary>
        /// The member data window of a 河南6 project lists its engineering tables; the user picks the labour table and
        /// clicks 打开: the labour view shows that row under the project's number and name.
        /// </summary>
        [Fact]
        public void MemberWindow_OpensTheViewOfThePickedTable()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            XmItem wall;
            DocumentWorkspace workspace = ProjectPagesTests.ShownProjectWithWall(app, "单位1", out wall);
            // A labour table node of type EngineeringTable with code GCTZB is what the window
            // lists.
            var labour = new RaldaZa.QD2013.QdViewShare.基础数据导航.Forms.LaborTableNodeBase { XmType = XmElementType.EngineeringTable, Code = "GCTZB", Name = "人工单价表" };
            // Elements is static, so the node is removed again in finally rather than left for
            // other facts.
            RaldaZa.QD2013.QdViewShare.基础数据导航.Forms.XmElementTreeProvider.Elements.Add(labour);
            try
            {
                // IsHenan6 puts the window on its 河南6 path; Bh and Name later appear in the view's
                // title.
                workspace.XmInfo.IsHenan6 = true;
                workspace.XmInfo.Bh = "001";
                workspace.XmInfo.Name = "教学楼";
                using (var window = new RaldaZa.QD2013.QdViewShare.基础数据导航.Forms.MemberNavigationFrm(workspace))
                {
                    window.Init();
                    window.Show();
                    // Making the first row's cell current selects the table that the 打开 button
                    // (btnLogin) then opens.
                    var menu = (DataGridView)window.Controls.Find("dgvMenu", true).Single();
                    menu.CurrentCell = menu.Rows[0].Cells[1];
                    ((Button)window.Controls.Find("btnLogin", true).Single()).PerformClick();

                    // EPPointsFactory.LastView holds the view the click created; it must be an
                    // FrmLabourView bound to the registered node.
                    var view = Assert.IsType<RaldaZa.QD2013.QdViewShare.基础数据导航.Forms.FrmLabourView>(RaldaZa.QD2013.QdViewShare.基础数据导航.Forms.EPPointsFactory.LastView);
                    Assert.Same(labour, view.Data);
                    // The title puts the project's number and name, joined as 001-教学楼, in angle
                    // brackets after XmElementTreeNode.
                    Assert.Equal("XmElementTreeNode <001-教学楼>", view.Text);
                    // Hiding the view leaves no visible window behind once the fact ends.
                    view.Hide();
                }
            }
            finally
            {
                RaldaZa.QD2013.QdViewShare.基础数据导航.Forms.XmElementTreeProvider.Elements.Remove(labour);
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }


        /// <summary>
        /// Builds the supplementary library shared by the picker facts, with one catalog 自编砌筑 whose
        /// RCID 1 takes all three rations. B1-1 and B1-2 carry work contents 调运砂浆 and 砌块, and B2-1
        /// has none. It registers the file as the supplementary library and returns its path, which
        /// the callers here ignore.
        /// </summary>
        private static string NewSupplementaryRationLibrary()
        {
            string custom = RationDataEngineTests.NewDb(
                "create table CustomRation (ID integer primary key, Idx integer, BH text, MC text, DW text, RGF numeric, CLF numeric, JXF numeric, DJ numeric, ZHJ numeric, PYM text, RCID integer, Workid integer, Descr text, dwxs integer, jbdw text, BZ text, LB text, GZNR text)",
                "create table RationCatalog (ID integer, Idx integer, Name text, ParentID integer)",
                "insert into RationCatalog values (1, 1, '自编砌筑', -1)",
                "insert into CustomRation (ID, Idx, BH, MC, DW, DJ, RCID, GZNR) values (1, 1, 'B1-1', '自编砖墙', 'm3', 280, 1, '调运砂浆')",
                "insert into CustomRation (ID, Idx, BH, MC, DW, DJ, RCID, GZNR) values (2, 2, 'B1-2', '自编砌块墙', 'm3', 260, 1, '砌块')",
                "insert into CustomRation (ID, Idx, BH, MC, DW, DJ, RCID) values (3, 1, 'B2-1', '自编挖土', 'm3', 30, 1)");
            RationDataEngineTests.NewRationNavigation("", custom);
            return custom;
        }

        /// <summary>
        /// The user opens the ration picker on the supplementary ration library, types part of a name in its search box,
        /// focuses the ration left and double-clicks it: the picker closes with OK and hands the ration back, its text
        /// "[专业][编号]名称单位".
        /// </summary>
        [Fact]
        public void RationPicker_SearchedAndDoubleClickedRation_IsHandedBackAndThePickerClosesWithOk()
        {
            NewSupplementaryRationLibrary();
            // SpecialtyName 土建 becomes the first bracketed part of the handed-back text.
            using (var picker = new SelectRationFrm { SpecialtyName = "土建" })
            {
                picker.Init();
                picker.Show();
                var classes = (TreeView)picker.Controls.Find("tvClass", true).Single();
                // The tree has the single root 补充定额, and with all three rations in one catalog the
                // list shows 3.
                Assert.Equal("补充定额", classes.Nodes.Cast<TreeNode>().Single().Text);
                var rations = (TreeList)picker.Controls.Find("tlRation", true).Single();
                Assert.Equal(3, rations.Nodes.Count);

                var search = (TextBox)picker.Controls.Find("txtSearch", true).Single();
                // Only 自编砌块墙 holds 砌块 in its name, so one row remains.
                search.Text = "砌块";
                var left = rations.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>().Single();
                rations.FocusedNode = left;
                // Focusing the row fills tbWorkContent with its GZNR, which is 砌块 for B1-2.
                Assert.Equal("砌块", ((TextBox)picker.Controls.Find("tbWorkContent", true).Single()).Text);
                typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(rations, new object[] { EventArgs.Empty });

                Assert.Equal(DialogResult.OK, picker.DialogResult);
                // The text is built as [SpecialtyName][BH] then MC then DW: [土建][B1-2]自编砌块墙m3.
                Assert.Equal("[土建][B1-2]自编砌块墙m3", picker.RationData.txtRationData);
                Assert.Equal(new[] { "B1-2", "自编砌块墙", "m3" }, new[] { picker.RationData.BH, picker.RationData.MC, picker.RationData.DW });
                // 260 is B1-2's DJ from the library.
                Assert.Equal(260, picker.RationData.DJ);
            }
        }

        /// <summary>
        /// With a project open that uses a supplementary ration, the picker's list shows that ration's quantity, price and
        /// amount in the project; rations the project does not use show none. 定位 finds a ration by its code.
        /// </summary>
        [Fact]
        public void RationPicker_WithAProjectOpen_ShowsTheQuantityAndPriceOfTheRationsItUses()
        {
            NewSupplementaryRationLibrary();
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            XmItem wall;
            DocumentWorkspace workspace = ProjectPagesTests.ShownProjectWithWall(app, "单位1", out wall);
            try
            {
                // The project uses B1-1 with quantity 12; B2-1 is not used.
                var brick = new XmItem { BH = "B1-1", MC = "自编砖墙", DW = "m3", SL = 12 };
                wall.XmItems.Add(brick);
                using (var picker = new SelectRationFrm { SpecialtyName = "土建" })
                {
                    picker.Init();
                    picker.Show();
                    var rations = (TreeList)picker.Controls.Find("tlRation", true).Single();
                    var used = rations.FindNodeByFieldValue("BH", "B1-1");
                    // SL 12 comes from the project's item. JG and JSZ must equal brick's own DJ
                    // and HJ, whatever the project computed for them.
                    Assert.Equal(new object[] { 12.0, brick.DJ, brick.HJ }, new[] { used.GetValue("SL"), used.GetValue("JG"), used.GetValue("JSZ") });
                    // as double? yields null both for an empty cell and for any non-double value,
                    // so this checks only that B2-1 carries no quantity.
                    Assert.Null(rations.FindNodeByFieldValue("BH", "B2-1").GetValue("SL") as double?);
                    // LocationRation reports whether a code is in the list: B2-1 is, B9-9 is not.
                    Assert.True(picker.LocationRation("B2-1"));
                    Assert.False(picker.LocationRation("B9-9"));
                }
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }


        /// <summary>
        /// 调用 on the picker (its invoke-data path with the caller's parameters): the focused supplementary ration goes to
        /// the pane's host as ration data, the caller is told its number and its row, the count is reported, and the
        /// picker closes with OK.
        /// </summary>
        [Fact]
        public void RationPicker_InvokeData_HandsTheSelectedRationToTheHostAndReportsTheCount()
        {
            NewSupplementaryRationLibrary();
            using (var picker = new SelectRationFrm { SpecialtyName = "土建" })
            {
                // handed collects every RationData the picker sends to OnInvokeDataHandler, so a
                // double send would show as two entries.
                var handed = new System.Collections.Generic.List<RationData>();
                picker.OnInvokeDataHandler = (sender, e) => handed.Add((RationData)e.Arg.Data);
                picker.Init();
                picker.Show();
                var rations = (TreeList)picker.Controls.Find("tlRation", true).Single();
                rations.FocusedNode = rations.FindNodeByFieldValue("BH", "B1-2");
                string nd = null;
                System.Collections.Generic.Dictionary<string, object> row = null;
                // These are the parameters as the 调用 command passes them. Both selection hooks
                // name the custom-ration processor, results return through PokeData, SetNdColumn's
                // OnUpdate receives the number, and SetResultHandle receives the row's values.
                var parameters = new RaldaZa.QD2013.QDBusiness.工程历史数据查询.InovkeDataParams
                {
                    SelectHd = HostedDataProcessor.SelectCustomRation,
                    ExInvokeData = HostedDataProcessor.SelectCustomRation,
                    ReturnHd = WaitDataGetProcessor.PokeData,
                    SetNdColumn = new NdColumn { OnUpdate = (value, kind) => nd = value },
                    SetResultHandle = values => row = values,
                    OperaName = "调用"
                };
                string reported = null;
                // InvokeDataAction ends in a message box that holds the call until it is closed.
                // The 50 ms timer keeps ticking inside the box's modal loop, reads its private
                // text field and clicks its first button.
                using (var timer = new Timer { Interval = 50 })
                {
                    timer.Tick += (sender, e) =>
                    {
                        // The box is found by type name among the visible open forms, because its
                        // class is not referenced here.
                        Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                        if (box == null)
                            return;
                        reported = (string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
                        box.Controls.OfType<Button>().First().PerformClick();
                    };
                    timer.Start();
                    picker.InvokeDataAction(parameters);
                }

                Assert.Equal(new[] { "B1-2" }, handed.Select(r => r.BH));
                Assert.Equal("自编砌块墙", handed[0].MC);
                // 2 is B1-2's ID and also its Idx in the library.
                Assert.Equal("2", nd);
                Assert.Equal("自编砌块墙", row["MC"]);
                // The reported count is 1, the one ration sent.
                Assert.Equal("共计调用了【1】条数据。", reported);
                Assert.Equal(DialogResult.OK, picker.DialogResult);
            }
        }

        /// <summary>
        /// The user shows 分部分项, brings the 企业数据 item page to the front and focuses a bill: the page lists the ration
        /// codes under the project's bills of that code, numbered by their chapter, each with the quantity of those rations
        /// under the focused bill, that quantity per unit of the bill, how many the bill holds and their unit.
        /// </summary>
        [Fact]
        public void EnterpriseDataPage_OfTheBillPage_ListsTheSubNumbersOfTheFocusedBillsCode()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            XmItem wall;
            DocumentWorkspace workspace = ProjectPagesTests.ShownProjectWithWall(app, "单位1", out wall);
            try
            {
                GcCatalog unit = CatalogCommandsTests.Find(workspace, "单位1");
                // wall's quantity 10 is the divisor for the per-unit column.
                wall.SL = 10;
                wall.XmItems.Add(new XmItem { BH = "A4-1", MC = "混水砖墙", DW = "m3", SL = 5 });
                wall.XmItems.Add(new XmItem { BH = "A4-10", MC = "砖基础", DW = "m3", SL = 2 });
                // sameWall shares wall's code, so its B1-2 is listed too, although the focused
                // bill holds none.
                var sameWall = new XmItem { BH = wall.BH, MC = "实心砖墙", SL = 4 };
                sameWall.XmItems.Add(new XmItem { BH = "B1-2", MC = "墙面抹灰", DW = "m2", SL = 8 });
                unit.XmItems.Add(sameWall);

                workspace.ActiveCatalog = unit;
                ProjectPagesTests.ClickTab<object>(workspace, "分部分项");
                var bill = Assert.IsType<CalculateDetailView>(workspace.ActiveExpansionView);
                var itemPages = (XtraTabControl)bill.Controls.Find("tcItemViews", true).Single();
                XtraTabPage page = itemPages.TabPages.Cast<XtraTabPage>().Single(p => p.Text == "企业数据");
                itemPages.SelectedTabPage = page;

                bill.tlItems.FocusedNode = bill.tlItems.FindNodeByTag(wall);
                var data = (DataGridView)page.Controls.Find("dgvData", true).Single();
                var rows = data.Rows.Cast<DataGridViewRow>().Select(r => string.Join(" ", r.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)))).ToArray();
                // Each row is chapter, code, unit, quantity under the focused bill, per unit and
                // count. A4-1 gives 5 and 5 / 10 = 0.5, and A4-10 gives 2 and 0.2, each held once.
                // B1-2 is only under sameWall, so its unit is blank and its numbers are 0.
                Assert.Equal(new[] { "A4 A4-1 m3 5 0.5 1", "A4 A4-10 m3 2 0.2 1", "B1 B1-2  0 0 0" }, rows);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }
        /// <summary>
        /// 清单指引 (本地工程数据清单指引): 新增 opens its ration picker for the project's first bill item; the ration the user then
        /// picks (searched, double-clicked) is called into the project through the pane's workspace.
        /// </summary>
        [Fact]
        public void LocalBillGuide_AddedRationPickedInItsPicker_IsCalledIntoTheProject()
        {
            NewSupplementaryRationLibrary();
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            XmItem wall;
            DocumentWorkspace workspace = ProjectPagesTests.ShownProjectWithWall(app, "单位1", out wall);
            try
            {
                // GenerateControl of the 本地工程数据清单指引 entry builds the pane, used here on its own
                // without the bill page.
                using (var pane = (RaldaZa.QD2013.清单定额导航.我的本地工程数据.LocalQdZyNavigationForm)new RaldaZa.QD2013.清单定额导航.我的本地工程数据.本地工程数据清单指引().GenerateControl())
                {
                    pane.Init(workspace);
                    // Init on the workspace takes the project's first bill item, wall, as QdItem.
                    Assert.Same(wall, pane.QdItem);
                    RaldaZa.QD2013.QDCommon.InvokeDataObj called = null;
                    // InvokeDataChanged on the workspace is where the picked ration arrives;
                    // called keeps its argument.
                    workspace.InvokeDataChanged += (sender, e) => called = e.Arg;

                    // 新增 creates the ration picker and keeps it in the private field _view_dedh,
                    // read by reflection below.
                    Assert.True(pane.PerformExpansionViewAction("新增", null));
                    var picker = (SelectRationFrm)pane.GetType().GetField("_view_dedh", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(pane);
                    // The fact gives the stored picker its specialty, then runs Init and Show
                    // before using its list.
                    picker.SpecialtyName = "土建";
                    picker.Init();
                    picker.Show();
                    var rations = (TreeList)picker.Controls.Find("tlRation", true).Single();
                    ((TextBox)picker.Controls.Find("txtSearch", true).Single()).Text = "砌块";
                    rations.FocusedNode = rations.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>().Single();
                    typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(rations, new object[] { EventArgs.Empty });

                    Assert.Equal("B1-2", ((RationData)called.Data).BH);
                    picker.Dispose();
                }
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }
        /// <summary>
        /// 定额 (RationNavControl) on the user's supplementary rations: its list shows the rations of the supplementary
        /// ration library, the categories tree folded away, and its search box filters them by name.
        /// </summary>
        [Fact]
        public void RationList_OnSupplementaryRations_ListsTheLibrarysRations_AndTheSearchBoxFiltersThemByName()
        {
            NewSupplementaryRationLibrary();
            // RationNavControl is hosted in a plain form and shown before InitCustomRation loads
            // the supplementary rations.
            using (var form = new Form())
            using (var rations = new RaldaZa.QD2013.QdViewShare.基础数据导航.RationNavControl())
            {
                form.Controls.Add(rations);
                form.Show();
                rations.InitCustomRation();

                var list = (TreeList)rations.Controls.Find("tlRation", true).Single();
                // Codes are sorted before comparing, so only which rations are listed is checked.
                Assert.Equal(new[] { "B1-1", "B1-2", "B2-1" },
                    list.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>().Select(n => Convert.ToString(n.GetValue("BH"))).OrderBy(b => b).ToArray());
                // Panel1Collapsed true is the folded-away categories tree.
                Assert.True(((SplitContainer)rations.Controls.Find("splitContainer1", true).Single()).Panel1Collapsed);

                // A part of a name typed in keeps the rations so named; the box left empty shows its prompt, and all
                // the rations are listed again.
                var search = (TextBox)rations.Controls.Find("txtSearch", true).Single();
                search.Text = "砌块";
                Assert.Equal(new[] { "B1-2" }, list.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>().Select(n => Convert.ToString(n.GetValue("BH"))).ToArray());
                // Clearing the box and raising the protected OnLeave restores the prompt text, and
                // the list returns to all 3 rations.
                search.Text = "";
                typeof(Control).GetMethod("OnLeave", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(search, new object[] { EventArgs.Empty });
                Assert.StartsWith("输入关键字查找定额", search.Text);
                Assert.Equal(3, list.Nodes.Count);
            }
        }
        /// <summary>
        /// 清单指引's step-through toolbar is for administrators and the group edition only: with no sign-in or licence
        /// confirmed it stays hidden while the pane shows.
        /// </summary>
        [Fact]
        public void LocalBillGuide_WithoutAdministratorOrGroupEdition_HidesItsStepThroughToolbar()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            XmItem wall;
            DocumentWorkspace workspace = ProjectPagesTests.ShownProjectWithWall(app, "单位1", out wall);
            try
            {
                using (var pane = (RaldaZa.QD2013.清单定额导航.我的本地工程数据.LocalQdZyNavigationForm)new RaldaZa.QD2013.清单定额导航.我的本地工程数据.本地工程数据清单指引().GenerateControl())
                {
                    pane.Init(workspace);
                    pane.Show();
                    var fields = pane.GetType();
                    // tsTools and splitContainer1 are private fields, read by reflection.
                    var tools = (ToolStrip)fields.GetField("tsTools", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(pane);
                    var split = (SplitContainer)fields.GetField("splitContainer1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(pane);

                    // The split panel shows with the pane, so the hidden toolbar does not come
                    // from the whole pane being hidden.
                    Assert.True(split.Visible);
                    Assert.False(tools.Visible);
                }
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        /// <summary>
        /// The user shows 分部分项, brings the 清单指引 item page to the front and focuses a bill: the page lists the bill's
        /// work contents, and then its guidance: the rations under the bill with their unit and quantity.
        /// </summary>
        [Fact]
        public void ListingGuidePage_OfTheBillPage_ListsTheWorkContentsAndRationsOfTheFocusedBill()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            XmItem wall;
            DocumentWorkspace workspace = ProjectPagesTests.ShownProjectWithWall(app, "单位1", out wall);
            try
            {
                GcCatalog unit = CatalogCommandsTests.Find(workspace, "单位1");
                // GZNR holds the work contents separated by a newline, and the grid numbers them 1
                // and 2 in order.
                wall.GZNR = "砂浆制作、运输\n砌砖";
                wall.XmItems.Add(new XmItem { BH = "A4-1", MC = "混水砖墙", DW = "m3", SL = 5 });

                workspace.ActiveCatalog = unit;
                ProjectPagesTests.ClickTab<object>(workspace, "分部分项");
                var bill = Assert.IsType<CalculateDetailView>(workspace.ActiveExpansionView);
                var itemPages = (XtraTabControl)bill.Controls.Find("tcItemViews", true).Single();
                XtraTabPage page = itemPages.TabPages.Cast<XtraTabPage>().Single(p => p.Controls.OfType<NavigationBar>().Any(b => b.Text == "清单指引"));
                itemPages.SelectedTabPage = page;

                bill.tlItems.FocusedNode = bill.tlItems.FindNodeByTag(wall);
                var works = (DataGridView)page.Controls.Find("grdWorkContent", true).Single();
                Assert.Equal(new[] { "1 砂浆制作、运输", "2 砌砖" },
                    works.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[0].Value + " " + r.Cells[1].Value).ToArray());

                // The guidance is bound once the selection has stayed put for a moment.
                var guide = (TreeList)page.Controls.Find("qdzyListing", true).Single();
                // The loop pumps messages until the guidance has a row or five seconds pass; if
                // none came, the assertion fails.
                DateTime end = DateTime.Now.AddSeconds(5);
                while (guide.Nodes.Count == 0 && DateTime.Now < end)
                    Application.DoEvents();
                // Columns 0 to 2 give code, name and unit, and XZGCLL gives the quantity 5.
                Assert.Equal(new[] { "A4-1 混水砖墙 m3 5" },
                    guide.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>().Select(n => n.GetValue(0) + " " + n.GetValue(1) + " " + n.GetValue(2) + " " + n.GetValue("XZGCLL")).ToArray());
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }
    
        /// <summary>
        /// 新加清单指引导航 (nothing opens it): 查询 with no bill chosen asks for one and loads nothing.
        /// </summary>
        [Fact]
        public void NewBillGuideNavigation_QueryWithoutABill_AsksForOne()
        {
            // The window is built on a bare workspace from WorkspaceRunnerTests, with no bill
            // chosen.
            using (var form = new RaldaZa.QD2013.QdViewShare.新清单指引.NewQdZyNavigationFrm(WorkspaceRunnerTests.NewWorkspace()))
            {
                form.Show();
                string reported = null;
                // The same dismissal timer as in the invoke-data fact reads and closes the message
                // box that btnQuery raises, from inside its modal loop.
                using (var timer = new Timer { Interval = 50 })
                {
                    timer.Tick += (sender, e) =>
                    {
                        Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                        if (box == null)
                            return;
                        reported = (string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
                        box.Controls.OfType<Button>().First().PerformClick();
                    };
                    timer.Start();
                    ((Button)form.Controls.Find("btnQuery", true).Single()).PerformClick();
                }

                Assert.Equal("请选择具体清单!", reported);
                // Nothing is loaded: the list has no nodes and QdBh stays empty.
                Assert.Empty(form.tlXmList.Nodes);
                Assert.Equal("", form.QdBh);
            }
        }

        /// <summary>
        /// 相同清单组价应用导航 (nothing opens it): with a bill chosen, 查询 lists the project's other bills of its code,
        /// name and unit, ticked; 应用 with 替换全部定额 put the bill's rations (with their lines) in place of theirs, and
        /// 工程.撤销 puts theirs back.
        /// </summary>
        [Fact]
        public void SameBillPricingNavigation_AppliesTheChosenBillsRationsToTheLikeBills_UndoPutsTheirsBack()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            XmItem wall;
            DocumentWorkspace workspace = ProjectPagesTests.ShownProjectWithWall(app, "分项1", out wall);
            // brick, with one cement line, is the ration to spread; wall is the chosen bill.
            var brick = new XmItem { BH = "A1-1", MC = "砌砖", DW = "m3", SL = 1 };
            brick.HLItems.Add(new HLItem { BH = "0401031", MC = "水泥", SL = 0.31 });
            wall.XmItems.Add(brick);
            // sameWall matches wall in code, name and unit, and holds an old ration B9-9 that is
            // to be replaced.
            var sameWall = new XmItem { BH = wall.BH, MC = wall.MC, DW = wall.DW, SL = 5 };
            sameWall.XmItems.Add(new XmItem { BH = "B9-9", MC = "旧定额" });
            // otherWall differs from wall only in code (010401003002), so it must be neither
            // listed nor changed.
            var otherWall = new XmItem { BH = "010401003002", MC = wall.MC, DW = wall.DW, SL = 7 };
            GcCatalog section = CatalogCommandsTests.Find(workspace, "分项1");
            section.XmItems.Add(sameWall);
            section.XmItems.Add(otherWall);
            try
            {
                using (var form = new RaldaZa.QD2013.QdViewShare.相同清单组价应用.XtQdZjNavigationFrm(workspace))
                {
                    form.Show();
                    // ChangeQdx makes wall the chosen bill before 查询.
                    form.ChangeQdx(wall);
                    ((Button)form.Controls.Find("btnQuery", true).Single()).PerformClick();
                    // Only sameWall is listed. Each node's Tag is an XtQdItem whose QdXmItem is
                    // the project bill.
                    Assert.Equal(new[] { sameWall }, form.tlXmList.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>()
                        .Select(n => ((RaldaZa.QD2013.QdViewShare.相同清单组价应用.XtQdItem)n.Tag).QdXmItem));
                    // RunAnswered clicks 应用 and answers the CopySettingFm dialog it opens,
                    // choosing 替换全部定额 (rbtnReplace) and then 确定.
                    DialogJobsTests.RunAnswered<RaldaZa.QD2013.QdViewShare.相同清单组价应用.CopySettingFm>(
                        () => ((Button)form.Controls.Find("btnUse", true).Single()).PerformClick(), settings =>
                        {
                            ((RadioButton)settings.Controls.Find("rbtnReplace", true).Single()).Checked = true;
                            ((Button)settings.Controls.Find("btnOK", true).Single()).PerformClick();
                        });
                }

                Assert.Equal(new[] { "A1-1" }, sameWall.XmItems.Select(x => x.BH));
                Assert.NotSame(brick, sameWall.XmItems[0]);
                Assert.Equal(new[] { "0401031" }, sameWall.XmItems[0].HLItems.Select(x => x.BH));
                Assert.Empty(otherWall.XmItems);
                // One undo puts sameWall's own B9-9 back.
                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.Equal(new[] { "B9-9" }, sameWall.XmItems.Select(x => x.BH));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        /// <summary>
        /// 清单定额指引 on an open listing library and ration library: the library's catalogs make the tree, the first
        /// catalog's listings are listed and the first is focused with its work contents and the rations the library
        /// guides to it; a double-click on a ration hands the listing with that ration as its work content to the host.
        /// </summary>
        [Fact]
        public void BillRationGuide_ShowsTheListingsWorksAndRations_AndHandsTheDoubleClickedRationToTheHost()
        {
            // Catalog 1 土石方工程 holds child 2 土方工程 and, directly, listing 7 挖一般土方, which has two
            // work contents numbered 1 and 2.
            RationDataEngineTests.OpenListingLibrary(
                "insert into Catalog (ID, ParentID, Name) values (1, -1, '土石方工程')",
                "insert into Catalog (ID, ParentID, Name) values (2, 1, '土方工程')",
                "insert into Listing (ID, idx, BH, MC, DW, CatalogID) values (7, 1, '010101002', '挖一般土方', 'm3', 1)",
                "insert into ListingWorkContents (ID, Number, ListingID, idx, Content) values (1, '1', 7, 1, '挖土')",
                "insert into ListingWorkContents (ID, Number, ListingID, idx, Content) values (2, '2', 7, 2, '场内运输')");
            // The ration table gains a QDBH column linking rations to listing codes. A1-1 points
            // at 010101002 and A1-9 at 010301001, so only A1-1 is guided to listing 7.
            string library = RationDataEngineTests.NewDb("create table Ration (" + RationDataEngineTests.RationColumns + ", QDBH text)",
                "insert into Ration (ID, RATCATID, BH, MC, DW, BASEPRICE, QDBH) values (1, 2, 'A1-1', '人工挖土方', 'm3', '30', '010101002')",
                "insert into Ration (ID, RATCATID, BH, MC, DW, BASEPRICE, QDBH) values (2, 2, 'A1-9', '砌砖', 'm3', '300', '010301001')");
            RationDataEngineTests.NewRationNavigation(library, "");
            RaldaZa.QD2013.QDCommon.InvokeDataObj handed = null;
            // handed keeps the last argument sent to the host, and each send replaces it.
            using (var window = new BillRationNavigationFrm { OnInvokeDataHandler = (s, e) => handed = e.Arg })
            {
                // The bill the guide was opened for, with its chosen sub-listing and work.
                var chosen = new XmItem { QdBh = "010101002", XmName = "挖一般土方", IsFocusItem = true };
                var sub = new XmItem { QdBh = "010101002", XmName = "挖一般土方", DW = "m3", SL = 1, IsFocusItem = true };
                sub.WorkContents.Add(new WorkContent(1, "m3", 0) { workName = "挖土" });
                chosen.ChildItems.Add(sub);
                window.XmList.Add(chosen);
                // Show comes before Init, and the tree, list and guidance are checked right after
                // Init.
                window.Show();
                window.Init();

                var classes = (TreeView)window.Controls.Find("tvClass", true).Single();
                // One root 土石方工程 with 土方工程 under it. Listing 7 belongs to the first catalog, which
                // is listed and focused.
                Assert.Equal("土石方工程", classes.Nodes.Cast<TreeNode>().Single().Text);
                Assert.Equal("土方工程", classes.Nodes[0].Nodes[0].Text);
                var listings = (TreeList)window.Controls.Find("tlListing", true).Single();
                Assert.Equal("010101002", listings.FocusedNode.GetValue("QdBh"));
                Assert.Equal("挖一般土方", window.Controls.Find("lblQdName", true).Single().Text);
                var works = (DataGridView)window.Controls.Find("grdWorkContent", true).Single();
                // Column 1 holds the work content text; both of listing 7's library works show, in
                // idx order.
                Assert.Equal(new[] { "挖土", "场内运输" }, works.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value));
                var rations = (TreeList)window.Controls.Find("tlRation", true).Single();
                Assert.Equal("A1-1", rations.Nodes.Single().GetValue("DeBh"));

                rations.FocusedNode = rations.Nodes[0];
                typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(rations, new object[] { EventArgs.Empty });
                // The double-click hands a list of one BillDetailData for the focused listing,
                // with its code, name and unit.
                BillDetailData bill = Assert.Single(Assert.IsType<System.Collections.Generic.List<BillDetailData>>(handed.Data));
                Assert.Equal(new[] { "010101002", "挖一般土方", "m3" }, new[] { bill.qdBH, bill.qdName, bill.qdUnit });
                WorkContent work = Assert.Single(bill.workContents);
                // The ration stands in as the bill's single work: its name 人工挖土方, unit m3 and
                // number 1.0.
                Assert.Equal(new object[] { "人工挖土方", "m3", 1.0 }, new object[] { work.workName, work.workUnit, work.workNum });

                // 确定 hands over the chosen bill once, however often its listing was focused.
                listings.FocusedNode = null;
                listings.FocusedNode = listings.Nodes[0];
                ((DevExpress.XtraEditors.SimpleButton)window.Controls.Find("btnOK", true).Single()).PerformClick();
                // There is still one bill in the handed list, now with the sub's own work 挖土.
                bill = Assert.Single(Assert.IsType<System.Collections.Generic.List<BillDetailData>>(handed.Data));
                Assert.Equal("挖土", Assert.Single(bill.workContents).workName);
            }
        }

        /// <summary>
        /// 组价库 greys out a control that already has children: the grey layer lies in front of them.
        /// </summary>
        [Fact]
        public void CompositionLibrary_GreyLayerOverAControlWithChildren_LiesInFront()
        {
            // The window is built on a bare workspace, and only its private ShowOpaqueLayer is
            // called.
            using (var window = new RaldaZa.QD2013.QdViewShare.企业数据.组价库.XmCompositionFrm(WorkspaceRunnerTests.NewWorkspace()))
            using (var panel = new Panel())
            {
                // The panel already holds a button before the layer is added.
                panel.Controls.Add(new Button());
                // The arguments are the panel, 100 and false, and the layer is added to the
                // panel's controls.
                typeof(RaldaZa.QD2013.QdViewShare.企业数据.组价库.XmCompositionFrm).GetMethod("ShowOpaqueLayer", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(window, new object[] { panel, 100, false });
                // Index 0 of a Controls collection is the front of the WinForms z-order, so the
                // layer named OpaqueLayer lies over the button.
                Assert.Equal("OpaqueLayer", panel.Controls[0].Name);
            }
        }

        /// <summary>
        /// 组价库 lists the project's bill items that hold rations as compositions (tagged by their 分项); focusing one
        /// shows the rations it gives the bill item being priced.
        /// </summary>
        [Fact]
        public void CompositionLibrary_ListsTheBillsWithRations_AndShowsTheFocusedCompositionsRations()
        {
            DocumentWorkspace workspace = WorkspaceRunnerTests.NewWorkspace();
            // wall holds two rations, A3-1 with 12 and A3-9 with 2.5, and is the only bill with
            // rations.
            var wall = new XmItem { BH = "010401003001", MC = "实心砖墙", DW = "m3", SL = 12 };
            wall.XmItems.Add(new XmItem { BH = "A3-1", MC = "砖砌体", DW = "m3", SL = 12, DJ = 300 });
            wall.XmItems.Add(new XmItem { BH = "A3-9", MC = "砂浆", DW = "m3", SL = 2.5, DJ = 200 });
            CatalogCommandsTests.Find(workspace, "分项1").XmItems.Add(wall);
            // The 分项2 bill has no rations, so 分项2 is not offered as a tag.
            CatalogCommandsTests.Find(workspace, "分项2").XmItems.Add(new XmItem { BH = "010101001001", MC = "平整场地" });
            var priced = new XmItem { BH = "010401003002", MC = "砖墙" };
            // priced, in 单位2, is the bill being priced and is set as CurQd.
            CatalogCommandsTests.Find(workspace, "单位2").XmItems.Add(priced);

            using (var window = new RaldaZa.QD2013.QdViewShare.企业数据.组价库.XmCompositionFrm(workspace) { CurQd = priced })
            {
                window.Init();
                // The tags exist after Init, before the window shows: only 分项1.
                Assert.Equal(new[] { "分项1" }, window.Controls.Find("cblTags", true).OfType<DevExpress.XtraEditors.CheckedListBoxControl>().Single().Items.Cast<object>().Select(Convert.ToString));
                window.Show();
                // The composition list may fill after Show, so messages are pumped up to 100
                // times, 20 ms apart.
                for (int i = 0; i < 100 && window.tlZjQdInfo.Nodes.Count == 0; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
                // _XMBH_ is the field holding the composition bill's code.
                Assert.Equal("010401003001", window.tlZjQdInfo.Nodes.Single().GetValue("_XMBH_"));

                window.tlZjQdInfo.FocusedNode = window.tlZjQdInfo.Nodes[0];
                var result = (TreeList)window.Controls.Find("resultTL", true).Single();
                // Each row shows code and quantity as they stand under wall: A3-1/12 and A3-9/2.5.
                Assert.Equal(new[] { "A3-1/12", "A3-9/2.5" }, result.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>().Select(n => n.GetValue("BH") + "/" + n.GetValue("SL")));
            }
        }
    }
}
