/*
 * These tests drive the shown application's 用户补充材料, 用户补充清单 and 用户补充定额维护 windows as a user would,
 * then check what reached the user libraries. Opening a window from the menu keeps the test inside
 * the window's message loop until it closes. RunAnswered therefore uses WinForms timers: one acts
 * on the window once, and the other answers every message box that appears and records its caption
 * and text for the asserts. Some tests build their own libraries from SQL statements or point
 * global library paths elsewhere, and restore the paths in finally blocks. Stored records are then
 * read back through the navigation managers and compared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RaldaZa.QD2013;
using RaldaZa.QD2013.DataProcess;
using RaldaZa.QD2013.Modular;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.QdViewShare.用户补充数据导航;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// 系统 > 用户补充材料/用户补充清单/用户补充定额维护：菜单打开维护窗体，窗体里如用户所做的增、改、删存入用户补充库
    /// </summary>
    public class SupplementaryLibrariesTests
    {
        /// <summary>
        /// GetField searches the runtime type with public and non-public flags. It does not return
        /// private fields declared on a base type, and an unknown name throws
        /// NullReferenceException at GetValue.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        /// <summary>
        /// Runs run while the form of type T it shows is handed once to answer; the questions shown meanwhile are
        /// recorded as "caption: text" and answered with reply.
        /// </summary>
        private static List<string> RunAnswered<T>(Action run, Action<T> answer, DialogResult reply = DialogResult.Yes) where T : Form
        {
            // shown collects the answered questions. answered and failure are written inside timer
            // ticks on the UI thread and read after run returns.
            var shown = new List<string>();
            bool answered = false;
            Exception failure = null;
            // The questions come while the form is being answered, so a timer of their own answers them.
            using (var questions = new Timer { Interval = 50 })
            using (var timer = new Timer { Interval = 50 })
            {
                questions.Tick += (sender, e) =>
                {
                    // ToList takes a snapshot, because setting DialogResult closes a box and
                    // changes Application.OpenForms during the loop. Boxes are matched by type
                    // name only.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        // If the box type has no msgbox_text field, the caption is recorded with
                        // empty text.
                        FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        shown.Add(box.Text + ": " + (text == null ? "" : text.GetValue(box)));
                        // Setting DialogResult on a modal box closes it and returns reply to the
                        // code that showed it.
                        box.DialogResult = reply;
                    }
                };
                timer.Tick += (sender, e) =>
                {
                    T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                    // The timer keeps ticking after the first visible form is found. answered
                    // makes sure answer runs only once.
                    if (form == null || answered)
                        return;
                    answered = true;
                    // An exception thrown inside the tick would surface in the message loop, so it
                    // is kept and rethrown after run.
                    try
                    {
                        answer(form);
                    }
                    catch (Exception ex)
                    {
                        failure = ex;
                    }
                    finally
                    {
                        // Closing the form in finally ends its loop, even when answer fails, so
                        // run can return.
                        form.Close();
                    }
                };
                questions.Start();
                timer.Start();
                // Both timers fire only while run's window keeps a message loop going. Leaving the
                // using block disposes them.
                run();
            }
            if (failure != null)
                throw new Exception("answering the form failed", failure);
            // Fails when the window of type T never became visible while run was running.
            Assert.True(answered);
            return shown;
        }

        private static IEnumerable<TreeNode> AllNodes(TreeNodeCollection nodes)
        {
            // Depth-first: each node comes before its children, at every level of the tree.
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(AllNodes(n.Nodes)));
        }

        /// <summary>
        /// 系统 > 用户补充定额维护: a catalog is added (新增目录) and chosen, a ration added (新增) and its code, name and unit
        /// typed, a main material added (新增, its dialog filled); then on a new project's 分部分项 page, with a bill
        /// focused, the 补充定额 pane lists the catalog's ration and a double-click puts it under the bill, priced by
        /// the project's calculation from the material.
        /// </summary>
        [Fact]
        public void UserRations_MadeInTheMaintenanceWindow_ArePutIntoAProjectFromTheSupplementaryRationPane_AndPriced()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            // Ticks modulo 100000 gives up to five digits. For example, ticks ending in 42137 give
            // "B42137", so the code differs between runs and the lookup at the end picks this
            // run's ration.
            string code = "B" + DateTime.Now.Ticks % 100000;
            string catalogName = null;
            RunAnswered<CustomRationMangerFrm>(() => MainMenu.Item(app, "用户补充定额维护YToolStripMenuItem").PerformClick(), form =>
            {
                TreeView catalogs = Field<TreeView>(form, "tvRationCatalog");
                // The snapshot taken before the click lets the single new node afterwards be
                // identified as the catalog the button added.
                var before = AllNodes(catalogs.Nodes).ToList();
                Field<ToolStripButton>(form, "toolStripButton1").PerformClick();
                TreeNode added = AllNodes(catalogs.Nodes).Single(n => !before.Contains(n));
                catalogName = added.Text;
                catalogs.SelectedNode = added;
                Field<ToolStripButton>(form, "tsBtnAddRation").PerformClick();
                var rations = Field<RaldaZa.UIControl.cxTreeList>(form, "tlRation");
                foreach (var cell in new[] { new[] { "BH", code }, new[] { "MC", "自编砌块墙" }, new[] { "DW", "m3" } })
                {
                    // The new catalog holds only the ration just added, so Single both finds it
                    // and asserts that it is alone.
                    rations.FocusedNode = rations.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>().Single();
                    rations.FocusedColumn = rations.Columns.ColumnByFieldName(cell[0]);
                    // ShowEditor, EditingValue and CloseEditor pass through the grid's edit path,
                    // as typing would. A value set directly on the node would not go through it.
                    rations.ShowEditor();
                    rations.EditingValue = cell[1];
                    rations.CloseEditor();
                }
                // btnAddMaterial opens DefaultMaterialMatFrm from inside this answer. This nested
                // timer fills that dialog in its own loop and stops first, so it fills the dialog
                // only once.
                using (var material = new Timer { Interval = 50 })
                {
                    material.Tick += (sender, e) =>
                    {
                        Form dialog = Application.OpenForms.OfType<DefaultMaterialMatFrm>().FirstOrDefault(f => f.Visible);
                        if (dialog == null)
                            return;
                        material.Stop();
                        foreach (var box in new[] { new[] { "txtBh", "0401031" }, new[] { "txtMc", "水泥" }, new[] { "txtDw", "t" }, new[] { "txtDj", "450" }, new[] { "txtHl", "0.3" } })
                            dialog.Controls.Find(box[0], true).Single().Text = box[1];
                        ((IButtonControl)dialog.AcceptButton).PerformClick();
                    };
                    material.Start();
                    Field<ToolStripButton>(form, "btnAddMaterial").PerformClick();
                }
            });

            DocumentWorkspace workspace = MainMenu.NewProject(app);
            try
            {
                ToolStripItemCollection menu = workspace.CatalogTreeView.tlCatalogs.ContextMenuStrip.Items;
                // These two menu entries add a single project and a child catalog under it. The
                // child becomes the workspace's ActiveCatalog.
                ProjectWindowJobsTests.MenuItem(menu, "目录.增加单项工程").PerformClick();
                ProjectWindowJobsTests.MenuItem(menu, "目录.增加子目录").PerformClick();
                // The bill is added straight to the model with a quantity of 12, so the views need
                // refreshing before they show it.
                var wall = new RaldaZa.QD2013.Model.XmItem { BH = "010401003001", MC = "实心砖墙", SL = 12 };
                RaldaZa.QD2013.Model.GcCatalog unit = workspace.ActiveCatalog;
                unit.XmItems.Add(wall);
                // The unit is chosen again in the catalog tree, so its pages show the bill.
                var tree = workspace.Controls.OfType<GcCatalogView>().Single().tlCatalogs;
                tree.FocusedNode = tree.FindNodeByTag(unit).ParentNode;
                tree.FocusedNode = tree.FindNodeByTag(unit);
                workspace.TcExpansions.SelectedTabPage = workspace.TcExpansions.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().Single(p => p.Name == "分部分项");
                var bill = Assert.IsType<RaldaZa.QD2013.CalculateDetail.CalculateDetailView>(workspace.ActiveExpansionView);
                bill.tlItems.FocusedNode = bill.tlItems.FindNodeByTag(wall);
                var itemPages = (DevExpress.XtraTab.XtraTabControl)bill.Controls.Find("tcItemViews", true).Single();
                // The page is found by its content: the tab whose NavigationBar holds the
                // supplementary-ration view.
                DevExpress.XtraTab.XtraTabPage page = itemPages.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>()
                    .Single(p => p.Controls.OfType<RaldaZa.QD2013.清单定额导航.NavigationBar>().Any(b => b.Views.OfType<RaldaZa.QD2013.清单定额导航.补充定额.GclCustomRationNavigationForm>().Any()));
                itemPages.SelectedTabPage = page;
                var pane = page.Controls.OfType<RaldaZa.QD2013.清单定额导航.NavigationBar>().Single().Views.OfType<RaldaZa.QD2013.清单定额导航.补充定额.GclCustomRationNavigationForm>().Single();
                var navigation = pane.Controls.OfType<RaldaZa.QD2013.BaseNavigation.NavigationCustomRsSelect>().Single();
                var classes = (TreeView)navigation.Controls.Find("tvClass", true).Single();
                // Selecting the catalog added in the maintenance window, by the name captured
                // there, lists its rations in tlRation.
                classes.SelectedNode = AllNodes(classes.Nodes).Single(n => n.Text == catalogName);
                var listed = (DevExpress.XtraTreeList.TreeList)navigation.Controls.Find("tlRation", true).Single();
                listed.FocusedNode = listed.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>().Single(n => (string)n.GetValue(0) == code);
                // OnDoubleClick is protected on Control, so reflection calls it to raise
                // DoubleClick on the focused ration, as a user's double-click would.
                typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(listed, new object[] { EventArgs.Empty });

                // The ration should be the bill's only child that is not marked Deleted.
                RaldaZa.QD2013.Model.XmItem ration = wall.XmItems.Single(p => !p.Deleted);
                Assert.Equal(new[] { code, "自编砌块墙", "m3" }, new[] { ration.BH, ration.MC, ration.DW });
                // Worked out by the project's calculation after the step, the ration's price is its material's, 0.3 × 450.
                Assert.Equal(135, ration.DJ, 6);
            }
            finally
            {
                // The project view is closed even when an assert fails, so later tests start with
                // no project open.
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void UserLibraries_AreFilesTheProgramMakesInItsDataFolder_AndTheMaterialMenuOpensItsWindow()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            // The user libraries are expected under LocalApplicationData\RaldaZa, where the
            // program itself creates them.
            string data = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "RaldaZa");
            Assert.All(new[] { "补充定额库.db", "补充材料库.db", "补充清单库.db" }, name => Assert.True(System.IO.File.Exists(System.IO.Path.Combine(data, name))));

            // The answer does nothing and the window simply closes. An empty result means no
            // message box appeared while it opened and closed.
            Assert.Empty(RunAnswered<CallSupplementaryLibraryFrm>(() => MainMenu.Item(app, "用户补充材料ToolStripMenuItem").PerformClick(), form => { }));
        }

        /// <summary>
        /// 系统 > 用户补充清单 on the library the program makes in a new data folder: under its top catalog, chosen as the
        /// window opens, 添加目录 adds a catalog (named as typed) and 添加清单 a listing in it; both are kept in 补充清单库.db and
        /// listed when the window opens again.
        /// </summary>
        [Fact]
        public void UserListings_OnANewDataFolder_ACatalogAndAListingAdded_AreKeptAndListedAgain()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            // A fresh temp folder gives the libraries a place the program has not used yet, so
            // they start empty.
            string data = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "raldaza-data-" + Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(data);
            // The user libraries opened in the new data folder as the start opens them.
            GlobalData.OpenUserLibraries(data);
            try
            {
                Assert.Empty(MainMenu.Click(app, "用户补充清单ToolStripMenuItem", form =>
                {
                    TreeView catalogs = Field<TreeView>(form, "tvListingCatalog");
                    ((IButtonControl)Field<Control>(form, "btnAddCatalog")).PerformClick();
                    // While a label is being edited, the TreeView hosts the edit TextBox as its
                    // child. The name is typed there, and EndEdit(false) commits it rather than
                    // cancelling.
                    catalogs.Controls.OfType<TextBox>().Single().Text = "土石方";
                    catalogs.SelectedNode.EndEdit(false);
                    Field<ToolStripButton>(form, "tsBtnAddListing").PerformClick();
                    form.Close();
                }));

                var listed = new List<string>();
                Assert.Empty(MainMenu.Click(app, "用户补充清单ToolStripMenuItem", form =>
                {
                    TreeView catalogs = Field<TreeView>(form, "tvListingCatalog");
                    // Skip(1) leaves out the first node in depth-first order, the top catalog, and
                    // reads each catalog below it.
                    foreach (TreeNode catalog in AllNodes(catalogs.Nodes).Skip(1))
                    {
                        catalogs.SelectedNode = catalog;
                        var listings = Field<RaldaZa.UIControl.cxTreeList>(form, "tlListing");
                        listed.Add(catalog.Text + ": " + string.Join(",", listings.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>()
                            .Select(n => ((RaldaZa.QD2013.Data.Core.Listing.Model.Listing)listings.GetDataRecordByNode(n)).Name)));
                    }
                    form.Close();
                }));
                Assert.Equal(new[] { "土石方: 新清单" }, listed);
                // Besides being listed again, the data must be in the library file in the new
                // folder.
                Assert.True(new System.IO.FileInfo(System.IO.Path.Combine(data, "补充清单库.db")).Length > 0);
            }
            finally
            {
                // The libraries are pointed back at the default data folder before the temp folder
                // is deleted, so later tests use the usual libraries.
                GlobalData.OpenUserLibraries(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "RaldaZa"));
                System.IO.Directory.Delete(data, true);
            }
        }

        [Fact]
        public void UserListings_MenuOpensTheForm_ListingAddedToTheSelectedCatalogIsStored_DeletedAfterYesIsGone()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            // The library holds the top catalog 土石方 (ParentID -1) with the child 挖方 (ID 2). It has
            // one listing, 010101901 挖淤泥, in catalog 2, and one property row for ListingID '1'.
            RationDataEngineTests.OpenListingLibrary(
                "create table CustomListingCatalog (ID integer primary key, Idx integer, Name text, Code text, ParentID integer, Notes text, SortID integer, Version integer, rcid integer, IsSimpleDj integer, IsInnerGj integer, IsMaterialCompensa integer, IsGcFb integer, IsFixedItem integer, gczybh text, Bm text, bzgcmc text, sczbm text, BxId integer)",
                "create table CustomListing (ID integer primary key, idx integer, BH text, MC text, DW text, JSGZ text, PYM text, CatalogID integer, ZYID integer, Dq text, Notes text, BZ text)",
                "create table CustomListingWorkContents (ID integer primary key, Number text, ListingID text, WorkType text, Content text, idx integer, Tzxm text, Tzms text)",
                "create table CustomListingProperties (ID integer primary key, Number text, ListingID text, PropertiesID text, PropertiesName text, PropertiesValue text, Unit text, idx integer)",
                "insert into CustomListingProperties (ListingID, PropertiesName, PropertiesValue, idx) values ('1', '土壤类别', '三类土', 1)",
                "insert into CustomListingCatalog (ID, Idx, Name, ParentID, SortID) values (1, 1, '土石方', -1, 1)",
                "insert into CustomListingCatalog (ID, Idx, Name, ParentID, SortID) values (2, 1, '挖方', 1, 1)",
                "insert into CustomListing (ID, idx, BH, MC, DW, CatalogID) values (1, 1, '010101901', '挖淤泥', 'm3', 2)");
            // The manager reads the stored listings outside the form, so the asserts see what was
            // written rather than what is shown.
            var store = new ListingNavigationManager("企业清单");

            List<string> shown = RunAnswered<CustomListingMangerFrm>(() => Field<ToolStripMenuItem>(app, "用户补充清单ToolStripMenuItem").PerformClick(), form =>
            {
                TreeView catalogs = Field<TreeView>(form, "tvListingCatalog");
                Assert.Equal("挖方", catalogs.Nodes[0].Nodes[0].Text);
                catalogs.SelectedNode = catalogs.Nodes[0].Nodes[0];
                var listings = Field<RaldaZa.UIControl.cxTreeList>(form, "tlListing");
                Assert.Equal("挖淤泥", ((RaldaZa.QD2013.Data.Core.Listing.Model.Listing)listings.GetDataRecordByNode(listings.Nodes[0])).Name);

                var features = Field<RaldaZa.UIControl.cxTreeList>(form, "tlQdtz");
                Assert.Equal("土壤类别 三类土", features.Nodes[0].GetValue(0) + " " + features.Nodes[0].GetValue(1));

                Field<ToolStripButton>(form, "tsBtnAddListing").PerformClick();
                RaldaZa.QD2013.Data.Core.Listing.Model.Listing added = store.GetCustomListingData().Single(l => l.ID != 1);
                // The new listing follows the catalog's existing one: code 010101901 becomes
                // 010101902. It goes into the selected catalog 2, with Idx 2.
                Assert.Equal(new object[] { "010101902", "新清单", 2, 2 }, new object[] { added.BH, added.MC, added.CatalogID, added.Idx });
                Assert.Equal(2, listings.Nodes.Count);

                listings.FocusedNode = listings.Nodes[0];
                // Deleting asks for confirmation, which RunAnswered answers with its default Yes.
                Field<ToolStripButton>(form, "btnDeleteListing").PerformClick();
            });

            Assert.Equal(new[] { "提示: 您确认要删除清单[挖淤泥]吗？" }, shown);
            // After Yes, only the listing added in the form remains.
            Assert.Equal(new[] { "010101902" }, store.GetCustomListingData().Select(l => l.BH));
        }
    
        [Fact]
        public void UserMaterials_MenuOpensTheForm_MaterialButtonStoresAndShowsANewItem_AnEditedCellIsStored_DeleteAfterOkRemovesIt()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            // The custom material library starts with the category 钢材 and its child 型钢, and has no
            // materials.
            string customDb = RationDataEngineTests.NewDb(
                "create table CLLB (ID integer, LBMC text, CLLB1 text, LBBM text, ParentID integer, Sort integer)",
                "create table CustomCLB (ID integer, CLDLBID integer, CLLBID integer, Sort integer, CLBH text, CLINFOBH text, CLMC text, CLDW text, CLGG text, PP text, CLDJ numeric, LBMC text, CLLB text, PYM text, RegDate text, ModDate text, IsDel text, BZ text)",
                "create table CustomCLZC (ID integer, ParentID integer, HL numeric, Sort integer, CLBH text, CLMC text, CLGG text, CLDW text, CLDJ numeric, CLHJ numeric, CLLB text, PP text, CLSL numeric, CLINFOBH text, BZ text)",
                "insert into CLLB (ID, LBMC, LBBM, ParentID, Sort) values (1, '钢材', '01', 0, 1)",
                "insert into CLLB (ID, LBMC, LBBM, ParentID, Sort) values (2, '型钢', '0101', 1, 1)");
            // The library path and the IsNeedMeachingMaterial flag are global. The path is
            // restored in finally; the flag is left as set here.
            string oldDb = GlobalData.MaterialDatabaseCustom.DbFile;
            GlobalData.MaterialDatabaseCustom.DbFile = customDb;
            Constant.IsNeedMeachingMaterial = false;
            try
            {
                List<RaldaZa.QD2013.Data.Core.Material.Model.CustomCLZC> stored = null;
                List<string> shown = RunAnswered<CallSupplementaryLibraryFrm>(() => Field<ToolStripMenuItem>(app, "用户补充材料ToolStripMenuItem").PerformClick(), form =>
                {
                    TreeView catalogs = Field<TreeView>(form, "tvMaterialCatalog");
                    Assert.Equal("钢材/型钢", catalogs.Nodes[0].Text + "/" + catalogs.Nodes[0].Nodes[0].Text);
                    // Importing a catalog file (here one without catalogs) reads the tree again, each catalog once.
                    string catalogFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "raldaza-catalog-" + Guid.NewGuid().ToString("N") + ".data");
                    // "[]" is a catalog file with no catalogs. Importing it must rebuild the tree
                    // without doubling the 钢材 node.
                    System.IO.File.WriteAllText(catalogFile, "[]");
                    using (MainWindowTests.AnswerFileDialog(catalogFile))
                        Field<DevExpress.XtraEditors.SimpleButton>(form, "simpleButton11").PerformClick();
                    System.IO.File.Delete(catalogFile);
                    Assert.Single(catalogs.Nodes.Cast<TreeNode>());
                    Field<DevExpress.XtraEditors.SimpleButton>(form, "simpleButton3").PerformClick();
                    var items = Field<RaldaZa.UIControl.cxTreeList>(form, "tlMaterial");
                    Assert.Equal("材料", ((RaldaZa.QD2013.Data.Core.Material.Model.CustomCLZC)items.GetDataItem(Assert.Single(items.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>()))).CLLB);
                    var details = Field<RaldaZa.UIControl.cxTreeList>(form, "tlMaterialZc");
                    DevExpress.XtraTreeList.Nodes.TreeListNode detail = Assert.Single(details.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>());
                    detail.SetValue(details.Columns["Name"], "防水卷材");
                    // The stored rows are captured before simpleButton16 deletes them, and that
                    // deletion is confirmed with DialogResult.OK.
                    stored = new MaterialNavigationManager().GetCustomClZc();
                    Field<DevExpress.XtraEditors.SimpleButton>(form, "simpleButton16").PerformClick();
                }, DialogResult.OK);

                // The flattened expectation describes exactly one stored record: category 材料,
                // ParentID -99999, ID 1, and the typed name 防水卷材.
                Assert.Equal(new object[] { "材料", -99999, 1, "防水卷材" }, stored.SelectMany(c => new object[] { c.CLLB, c.ParentID, c.ID, c.CLMC }));
                Assert.StartsWith("ZX", stored[0].CLBH);
                Assert.Equal(new[] { "询问: 现在确定要删除当前选定的数据行吗?" }, shown);
                Assert.Empty(new MaterialNavigationManager().GetCustomClZc());
            }
            finally
            {
                GlobalData.MaterialDatabaseCustom.DbFile = oldDb;
            }
        }

        /// <summary>
        /// The user's supplementary ration library: catalogs 自编砌筑 and 自编土方, and in 自编土方 the ration B2-1 with one
        /// content row (综合工日) and one main material (水泥).
        /// </summary>
        private static void NewUserRationLibrary()
        {
            string custom = RationDataEngineTests.NewDb(
                "create table CustomRation (ID integer primary key, Idx integer, BH text, MC text, DW text, RGF numeric, CLF numeric, JXF numeric, DJ numeric, ZHJ numeric, PYM text, RCID integer, Workid integer, Descr text, dwxs integer, jbdw text, BZ text, LB text, GZNR text)",
                "create table CustomRationContent (ID integer primary key, RatID integer, MatBH text, Idx integer, ZC text, HL numeric, ClMc text, ClGg text, ClDw text, ClDj numeric, ClLb text, CLINFOBH text, CLHJ numeric, PP text)",
                "create table CustomRationContentZc (ID integer primary key, RatID integer, MatBH text, Idx integer, ZC text, HL numeric, ClMc text, ClGg text, ClDw text, ClDj numeric, ClLb text, CLINFOBH text, CLHJ numeric, PP text, ParentId integer)",
                "create table RationCatalog (ID integer, Idx integer, Name text, ParentID integer)",
                "insert into RationCatalog values (1, 1, '自编砌筑', -1)",
                "insert into RationCatalog values (2, 2, '自编土方', -1)",
                "insert into CustomRation (ID, Idx, BH, MC, DW, DJ, RCID) values (1, 1, 'B2-1', '自编挖土', 'm3', 30, 2)",
                "insert into CustomRationContent (ID, RatID, MatBH, ClMc, HL) values (1, 1, '00001', '综合工日', 0.5)",
                "insert into CustomRationContentZc (ID, RatID, ParentId, MatBH, ClMc) values (1, 1, 1, '0401', '水泥')");
            // The empty string and the new database file are passed as they stand. The asserts
            // then read this library through RationNavigationManager.RationEngine.
            RationDataEngineTests.NewRationNavigation("", custom);
        }

        [Fact]
        public void UserRations_MenuOpensTheForm_RationAddedToTheSelectedCatalogIsStored_DeletedAfterOkIsGoneWithItsContents()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            NewUserRationLibrary();

            List<string> shown = RunAnswered<CustomRationMangerFrm>(() => Field<ToolStripMenuItem>(app, "用户补充定额维护YToolStripMenuItem").PerformClick(), form =>
            {
                TreeView catalogs = Field<TreeView>(form, "tvRationCatalog");
                // The catalogs are shown as two top-level nodes in Idx order.
                Assert.Equal(new[] { "自编砌筑", "自编土方" }, catalogs.Nodes.Cast<TreeNode>().Select(n => n.Text));
                catalogs.SelectedNode = catalogs.Nodes[1];
                var rations = Field<RaldaZa.UIControl.cxTreeList>(form, "tlRation");
                Assert.Equal("B2-1", rations.Nodes[0].GetValue("BH"));

                Assert.Equal("综合工日", Field<RaldaZa.UIControl.cxTreeList>(form, "tlRationContent").Nodes[0].GetValue("ClMc"));
                Assert.Equal("水泥", Field<RaldaZa.UIControl.cxTreeList>(form, "tlMaterial").Nodes[0].GetValue("ClMc"));

                Field<ToolStripButton>(form, "tsBtnAddRation").PerformClick();
                Assert.Equal(2, rations.Nodes.Count);
                // Pairs of (ID, RCID) ordered by ID: the existing ration 1 and the new ration 2,
                // both in catalog 2.
                Assert.Equal(new object[] { 1, 2, 2, 2 }, RationNavigationManager.RationEngine.GetCustomRationData().Cast<RaldaZa.QD2013.Data.Core.Standard.Model.CustomRation>()
                    .OrderBy(r => r.ID).SelectMany(r => new object[] { r.ID, r.RCID }));

                // A name typed into the ration's cell is stored.
                rations.FocusedNode = rations.Nodes[0];
                rations.FocusedColumn = rations.Columns.ColumnByFieldName("MC");
                rations.ShowEditor();
                rations.EditingValue = "自编挖沟槽";
                rations.CloseEditor();
                Assert.Equal("自编挖沟槽", RationNavigationManager.RationEngine.GetCustomRationData().Cast<RaldaZa.QD2013.Data.Core.Standard.Model.CustomRation>().Single(r => r.ID == 1).MC);

                rations.FocusedNode = rations.Nodes[0];
                Field<ToolStripButton>(form, "btnDeleteRation").PerformClick();
            }, DialogResult.OK);

            // The count in the question is the one stored row shown for the ration about to be
            // deleted.
            Assert.Equal(new[] { "提示: 定额表中已存在1条记录,要被删除吗?" }, shown);
            Assert.Equal(new[] { 2 }, RationNavigationManager.RationEngine.GetCustomRationData().Cast<RaldaZa.QD2013.Data.Core.Standard.Model.CustomRation>().Select(r => r.ID));
            // Deleting ration 1 also removes its content row and its main-material row, which
            // leaves both tables empty.
            Assert.Empty(RationNavigationManager.RationEngine.GetCustomRationContentData());
            Assert.Empty(RationNavigationManager.RationEngine.GetCustomRationContentZcData());
        }

        /// <summary>
        /// 用户补充定额维护: a ration copied (复制) and pasted (插入粘贴) beside itself is stored a second time in its catalog,
        /// with its content and main-material rows; a main material copied and pasted is stored again.
        /// </summary>
        [Fact]
        public void UserRationsAndMaterials_CopiedAndPasted_AreStoredAgain()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            NewUserRationLibrary();

            RunAnswered<CustomRationMangerFrm>(() => Field<ToolStripMenuItem>(app, "用户补充定额维护YToolStripMenuItem").PerformClick(), form =>
            {
                Field<TreeView>(form, "tvRationCatalog").SelectedNode = Field<TreeView>(form, "tvRationCatalog").Nodes[1];
                var rations = Field<RaldaZa.UIControl.cxTreeList>(form, "tlRation");
                rations.FocusedNode = rations.Nodes[0];
                // Copy, then insert-paste, stores a second B2-1 beside the first in the same
                // catalog.
                Field<ToolStripButton>(form, "btnCopy").PerformClick();
                Field<ToolStripButton>(form, "btnInsertPaste").PerformClick();
                // The focused ration's main material copied and pasted (粘贴) is stored again under it.
                rations.FocusedNode = rations.Nodes[0];
                var materials = Field<RaldaZa.UIControl.cxTreeList>(form, "tlMaterial");
                materials.FocusedNode = materials.Nodes[0];
                Field<ToolStripButton>(form, "btnCopyMaterial").PerformClick();
                Field<ToolStripButton>(form, "btnPasteMaterial").PerformClick();
            }, DialogResult.OK);

            var stored = RationNavigationManager.RationEngine.GetCustomRationData().Cast<RaldaZa.QD2013.Data.Core.Standard.Model.CustomRation>().ToList();
            // Both rations have the code B2-1 and sit in catalog 2.
            Assert.Equal(new object[] { "B2-1", 2, "B2-1", 2 }, stored.SelectMany(r => new object[] { r.BH, r.RCID }));
            Assert.Equal(new[] { "综合工日", "综合工日" }, RationNavigationManager.RationEngine.GetCustomRationContentData().Cast<RaldaZa.QD2013.Data.Core.Standard.Model.CustomRationContent>().Select(c => c.ClMc));
            // Three rows: the original material, the copy stored with the pasted ration, and the
            // material pasted under the focused ration.
            Assert.Equal(new[] { "水泥", "水泥", "水泥" }, RationNavigationManager.RationEngine.GetCustomRationContentZcData().Cast<RaldaZa.QD2013.Data.Core.Standard.Model.CustomRationContentZc>().Select(c => c.ClMc));
        }
    }
}
