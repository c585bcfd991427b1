/*
 * Builds project windows the way the program does: either bare on a document through AppStart and
 * AddNewDocumentWorkspace, or from the main menu of a shown application. The tests fill catalogs
 * with bill items and their lines, then check what the bill, technical measures, consumption and
 * material summary pages show as catalogs change, commands run, projects are saved and steps are
 * undone. Most tests open a window with a helper shared with other test classes, switch pages with
 * ShowArea or a tab click, and read rows back from the tree lists. Each window is closed in a
 * finally block so the shared application is left without it, and project files go to temp paths
 * that are deleted afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CatalogData = RaldaZa.QD2013.工程量.Helps.CatalogData;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013;
using RaldaZa.QD2013.CalculateDetail;
using RaldaZa.QD2013.Consumption.Forms;
using RaldaZa.QD2013.HistoryMementos;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.工程量.Helps;
using RaldaZa.QD2013.材料汇总;
using RaldaZa.QD2013.材料汇总.Actions;
using RaldaZa.QD2013.消耗量.Actions;
using RaldaZa.UIControl;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The pages of a project's window (分部分项, 技术措施, 材料汇总 and the item pages) as the document workspace makes them from their plugins, switched to as the program switches and showing the project's data.
    /// </summary>
    public class ProjectPagesTests
    {
        /// <summary>
        /// Initialises the application before Global.AppWorkspace is read. It then gives the new
        /// window its document first and the catalog second, so the catalog handed over is already
        /// one of the document's.
        /// </summary>
        private static DocumentWorkspace WorkspaceOn(GcCatalog catalog, Document document)
        {
            AppStart.Init(null);
            DocumentWorkspace workspace = Global.AppWorkspace.AddNewDocumentWorkspace();
            workspace.Document = document;
            workspace.ActiveCatalog = catalog;
            return workspace;
        }

        /// <summary>
        /// ShowArea switches pages by name. Assert.IsType both checks that the page's view is a
        /// CalculateDetailView and returns it, failing the test for any other view.
        /// </summary>
        private static CalculateDetailView BillView(DocumentWorkspace workspace, string page)
        {
            workspace.ShowArea(page);
            return Assert.IsType<CalculateDetailView>(workspace.ActiveExpansionView);
        }

        /// <summary>
        /// Walks depth first, yielding each child before its own children. This is how a view
        /// nested deep inside another one is found, such as the consumption view inside the bill
        /// view.
        /// </summary>
        private static IEnumerable<Control> Descendants(Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (Control descendant in Descendants(child))
                    yield return descendant;
            }
        }

        /// <summary>
        /// The bill view lists the catalog's items in the order they were added. Focusing a row is
        /// what makes the nested consumption view show that item's lines.
        /// </summary>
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
            // Without this focus, the consumption view would have no item to show lines for.
            view.tlItems.FocusedNode = view.tlItems.Nodes[0];

            Assert.Same(unit, view.Catalog);
            Assert.Equal(new[] { wall, floor }, view.tlItems.Nodes.Cast<TreeListNode>().Select(n => view.tlItems.GetTagByNode<XmItem>(n)));
            ConsumeCompositionsFrm consumption = Descendants(view).OfType<ConsumeCompositionsFrm>().Single();
            Assert.Same(wall, consumption.XmItem);
            Assert.Equal("水泥", consumption.gridViewEngineeringConsumption.Nodes[0].GetValue("MC"));
            // The line shows in the consumption view's columns.
            var lines = consumption.gridViewEngineeringConsumption;
            // Collects the display text of the first line in every visible column. Finding 0.31
            // there means the line's value is shown in a column, not just held on the node.
            var shown = lines.VisibleColumns.Select(column => lines.GetDisplayText(lines.Nodes[0], column)).ToList();
            Assert.Contains("水泥", shown);
            Assert.Contains("0.31", shown);
        }

        /// <summary>
        /// The catalog's item list is swapped for one built with ConstructXm and XmListType.Cs. The
        /// same item then shows on 技术措施, while 分部分项 stays empty.
        /// </summary>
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

        /// <summary>
        /// Changing the active catalog while the bill page is in front keeps the same view and
        /// page. It empties the rows for the new, empty catalog and raises ActiveXmItemChanged with
        /// a null item.
        /// </summary>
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
                // Starts as a non-null item, so Assert.Null only passes if the event actually
                // fired with null.
                XmItem shown = new XmItem();
                workspace.ActiveXmItemChanged += (sender, e) => shown = e.Arg;

                workspace.ActiveCatalog = document.Add();

                Assert.Same(view, workspace.ActiveExpansionView);
                Assert.Empty(view.tlItems.Nodes);
                Assert.Null(shown);
            }
            finally
            {
                // Closed here because Show put it on screen, and the other tests build their own
                // windows.
                workspace.Close();
            }
        }

        /// <summary>
        /// LoadDoc replaces what the root held, so the 旧 entry is gone. It adds one node per single
        /// project, captioned by that project's name, whose child nodes carry the catalogs
        /// themselves as Data.
        /// </summary>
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

        /// <summary>
        /// Returns each top-level node followed by its direct children only, so grandchildren are
        /// left out. Each node becomes the values of all the tree's columns in column order, and a
        /// missing value stays null, as in the ration row below.
        /// </summary>
        private static object[][] Rows(cxTreeList tree)
        {
            return tree.Nodes.Cast<TreeListNode>()
                .SelectMany(node => new[] { node }.Concat(node.Nodes.Cast<TreeListNode>()))
                .Select(node => tree.Columns.Cast<DevExpress.XtraTreeList.Columns.TreeListColumn>().Select(column => node.GetValue(column.FieldName)).ToArray())
                .ToArray();
        }

        /// <summary>
        /// Does what BillView does: shows the named page and returns its view as a
        /// CalculateDetailView, failing for any other view.
        /// </summary>
        private static CalculateDetailView Page(DocumentWorkspace workspace, string name)
        {
            workspace.ShowArea(name);
            return Assert.IsType<CalculateDetailView>(workspace.ActiveExpansionView);
        }

        /// <summary>
        /// Builds 单项 and 单项2 as single projects, with 措施 (a measure list) and 土建 under 单项, then
        /// saves and reopens the project so the pages show what the file holds. It follows the
        /// pages across a catalog change, then a cut and paste of 措施 into 单项2, then two undos.
        /// </summary>
        [Fact]
        public void MeasureListOfAnOpenedProject_ShowsOnTheMeasuresPageOnly_AndThePagesFollowTheCatalogsAndTheCatalogCommands()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            string path = TemplateProjectTests.NewPath("pages");
            DocumentWorkspace made = MainMenu.NewProject(app);
            CatalogCommandsTests.Run("目录.增加单项工程", made);
            made.ActiveCatalog.Name = "单项";
            CatalogCommandsTests.Run("目录.增加单项工程", made);
            made.ActiveCatalog.Name = "单项2";
            // 增加单项工程 leaves the new catalog active. Going back to 单项 makes the next 增加子目录 add
            // under it rather than under 单项2.
            made.ActiveCatalog = CatalogCommandsTests.Find(made, "单项");
            Assert.True(WorkspaceRunnerTests.Run("目录.增加子目录", made));
            made.ActiveCatalog.Name = "措施";
            // A measure list, as a file holds it (no built job makes one: see the README).
            made.ActiveCatalog.XmItems.XmType = XmElementType.ConstructXm;
            var scaffold = new XmItem { BH = "011701001001", MC = "综合脚手架", DW = "m2", SL = 600 };
            scaffold.HLItems.Add(new HLItem { BH = "3501011", MC = "脚手架钢管", DW = "kg", DJ = 5, SL = 120 });
            var ration = new XmItem { BH = "A17-1", MC = "钢管脚手架", SL = 600 };
            ration.HLItems.Add(new HLItem { BH = "3501021", MC = "扣件", DW = "个", DJ = 6, SL = 80 });
            scaffold.XmItems.Add(ration);
            made.ActiveCatalog.XmItems.Add(scaffold);
            made.ActiveCatalog = CatalogCommandsTests.Find(made, "单项");
            Assert.True(WorkspaceRunnerTests.Run("目录.增加子目录", made));
            made.ActiveCatalog.Name = "土建";
            var wall = new XmItem { BH = "010401003001", MC = "实心砖墙", DW = "m3", SL = 12, DJ = 300 };
            wall.HLItems.Add(new HLItem { BH = "0401031", MC = "水泥", GG = "P.O42.5", DW = "t", DJ = 450, SL = 0.31 });
            made.ActiveCatalog.XmItems.Add(wall);
            // The rest of the test works on the window SavedAndOpened returns, so catalogs are
            // looked up again by name in it.
            var workspace = ConsumptionJobsTests.SavedAndOpened(app, made, path);
            try
            {
                var catalogs = workspace.Controls.OfType<GcCatalogView>().Single().tlCatalogs;
                GcCatalog measures = CatalogCommandsTests.Find(workspace, "措施");
                // Focusing a node in the catalog tree changes the active catalog, as a click in
                // the tree would.
                catalogs.FocusedNode = catalogs.FindNodeByTag(measures);

                // 技术措施 lists the measure item with its child item, in the bill columns; 分部分项 none of them.
                CalculateDetailView measuresPage = Page(workspace, "技术措施");
                // Rows goes down one level, so the ration under the scaffold item is the second
                // row. Its DW was never set, hence the null.
                Assert.Equal(new[] { new object[] { "011701001001", "综合脚手架", "m2", 600.0, 0.0, 0.0 }, new object[] { "A17-1", "钢管脚手架", null, 600.0, 0.0, 0.0 } },
                    Rows(measuresPage.tlItems));
                var lines = (cxTreeList)measuresPage.Controls.Find("gridViewEngineeringConsumption", true).Single();
                Assert.Equal(new object[] { "脚手架钢管" }, lines.Nodes.Cast<TreeListNode>().Select(node => node.GetValue("MC")));
                Assert.Empty(Page(workspace, "分部分项").tlItems.Nodes);
                workspace.ShowArea("材料汇总");
                var summary = (MaterialSummaryForm)workspace.ActiveExpansionView;
                // The summary gathers lines across the project, in this order: 水泥 from 土建, 脚手架钢管
                // from the measure item, and 扣件 from the measure item's child item.
                Assert.Equal(new[] { "水泥", "脚手架钢管", "扣件" }, summary.ClHzList.Select(item => item.MC));

                // Another catalog: the bill pages show its items.
                catalogs.FocusedNode = catalogs.FindNodeByTag(CatalogCommandsTests.Find(workspace, "土建"));
                Assert.Empty(Page(workspace, "技术措施").tlItems.Nodes);
                Assert.Equal("实心砖墙", Page(workspace, "分部分项").tlItems.Nodes.Cast<TreeListNode>().Single().GetValue("MC"));

                // The measure catalog cut and pasted into the other single project, on the summary page, then undone.
                workspace.ShowArea("材料汇总");
                catalogs.FocusedNode = catalogs.FindNodeByTag(measures);
                // Cutting 措施 drops both of its lines from the summary straight away, leaving 水泥.
                // Pasting into 单项2 brings the count back to 3.
                Assert.True(WorkspaceRunnerTests.Run("目录.剪切", workspace));
                Assert.Equal(new[] { "水泥" }, summary.ClHzList.Select(item => item.MC));
                workspace.ActiveCatalog = CatalogCommandsTests.Find(workspace, "单项2");
                Assert.True(WorkspaceRunnerTests.Run("目录.粘贴", workspace));
                Assert.Equal(3, summary.ClHzList.Count);
                Assert.Equal("综合脚手架", Page(workspace, "技术措施").tlItems.Nodes.Cast<TreeListNode>().Single().GetValue("MC"));
                // Two undos take back the paste and then the cut. That leaves 措施 active again with
                // its two rows and nothing on 分部分项.
                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.Same(measures, workspace.ActiveCatalog);
                Assert.Equal(2, Rows(Page(workspace, "技术措施").tlItems).Length);
                Assert.Empty(Page(workspace, "分部分项").tlItems.Nodes);
            }
            finally
            {
                // The window is closed before the file is deleted.
                ProjectFileJobsTests.CloseView(app, workspace);
                File.Delete(path);
            }
        }

        /// <summary>
        /// A project made from the menu (文件 > 新建工程) and filled with the runner tests' catalogs (单项, 单位1 with
        /// 分项1 and 分项2, 单位2), named 教学楼: its window in front in the main window.
        /// </summary>
        internal static DocumentWorkspace RunnersProjectInTheMainWindow(AppWorkspace app)
        {
            // AddCatalogs writes straight into the document rather than running commands, so the
            // catalog tree is refreshed afterwards to show the new catalogs.
            DocumentWorkspace workspace = MainMenu.NewProject(app);
            CatalogCommandsTests.AddCatalogs(workspace.Document);
            workspace.Document.GcInfo.PrName = "教学楼";
            workspace.RefreshCatalog(null);
            return workspace;
        }
        /// <summary>
        /// The ration added under the floor contributes 80 × 2.3 = 184 of 中砂. With the 14.4 already
        /// in the project SummaryOfWallAndFloor builds, that gives 198.4, and 198.4 × 80 = 15872.
        /// Counting the child's line twice would give 382.4 instead.
        /// </summary>
        [Fact]
        public void MaterialSummaryPage_CountsTheLinesOfAChildItemOnce()
        {
            DocumentWorkspace workspace;
            MaterialSummaryForm view = MaterialSummaryJobsTests.SummaryOfWallAndFloor(out workspace);
            try
            {
                XmItem floor = workspace.Document.GetXmItems(false, true).Single(item => item.MC == "水泥砂浆楼地面");
                var ration = new XmItem { BH = "A9-1", MC = "水泥砂浆找平层", SL = 80 };
                ration.HLItems.Add(new HLItem { BH = "0403001", MC = "中砂", DW = "m3", DJ = 80, SL = 2.3 });
                floor.XmItems.Add(ration);

                workspace.ShowArea("材料汇总");

                Assert.Contains(new[] { "0403001", "中砂", "", "m3", "198.4", "80", "15872" }, MaterialSummaryJobsTests.Rows(view));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        /// <summary>
        /// Switching the catalog through the tree while 材料汇总 is in front changes the active catalog
        /// but keeps the same summary view in front.
        /// </summary>
        [Fact]
        public void AnotherCatalogChosenInTheCatalogTree_KeepsThePageShown()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = RunnersProjectInTheMainWindow(app);
            try
            {
                var catalogs = workspace.Controls.OfType<GcCatalogView>().Single().tlCatalogs;
                catalogs.FocusedNode = catalogs.FindNodeByTag(CatalogCommandsTests.Find(workspace, "单位1"));
                workspace.ShowArea("材料汇总");
                IBaseExpansionView summary = workspace.ActiveExpansionView;

                catalogs.FocusedNode = catalogs.FindNodeByTag(CatalogCommandsTests.Find(workspace, "单位2"));

                Assert.Equal("单位2", workspace.ActiveCatalog.Name);
                Assert.Same(summary, workspace.ActiveExpansionView);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }
    

        /// <summary>
        /// Runs 批量删除 the way the program does: the window's factory makes the action, it is given
        /// the consumption view, and it runs through the window's runner so 工程.撤销 can undo it.
        /// After the undo, the same tree must list both lines again in their first order.
        /// </summary>
        [Fact]
        public void ConsumptionPageOfTheFocusedItem_ShowsALineAgainWhenItsDeleteIsUndone()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = RunnersProjectInTheMainWindow(app);
            try
            {
                GcCatalog unit = CatalogCommandsTests.Find(workspace, "单位2");
                var wall = new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 12 };
                wall.HLItems.Add(new HLItem { BH = "0401031", MC = "水泥", SL = 0.31, DJ = 450 });
                wall.HLItems.Add(new HLItem { BH = "0403001", MC = "中砂", SL = 1.2, DJ = 80 });
                unit.XmItems.Add(new XmItem { BH = "010101001001", MC = "平整场地", SL = 100 });
                unit.XmItems.Add(wall);
                workspace.ActiveCatalog = unit;
                workspace.ShowArea("分部分项");
                var bill = (CalculateDetailView)workspace.ActiveExpansionView;
                bill.tlItems.FocusedNode = bill.tlItems.FindNodeByTag(wall);
                var lines = (cxTreeList)bill.Controls.Find("gridViewEngineeringConsumption", true).Single();
                lines.Selection.Add(lines.Nodes[0]);
                var delete = (XhlViewAction)workspace.ActionFactory.NewAction("消耗量.批量删除", 0);
                // The tree's parent is the consumption view the action has to work on.
                delete.View = (ConsumeCompositionsFrm)lines.Parent;
                Assert.True(workspace.Runer.PerformAction(delete));

                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));

                Assert.Equal(new[] { "水泥", "中砂" }, lines.Nodes.Cast<TreeListNode>().Select(node => node.GetValue("MC")));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        /// <summary>
        /// A document window made as the program makes it, showing a project with a single project in it
        /// as its active catalog.
        /// </summary>
        private static DocumentWorkspace WorkspaceOnACatalog()
        {
            // Uses the same order as WorkspaceOn, document first and then the single project made
            // in it. The window is not shown; tests that need a visible layout call Show
            // themselves.
            AppStart.Init(null);
            DocumentWorkspace workspace = Global.AppWorkspace.AddNewDocumentWorkspace();
            var document = new Document { GcInfo = new GcInfo { PrName = "教学楼" } };
            GcCatalog single = document.Add();
            workspace.Document = document;
            workspace.ActiveCatalog = single;
            return workspace;
        }

        /// <summary>
        /// Showing 材料汇总 makes its view the active view and sets the active view name. It also
        /// places that view as the first control of the selected tab page, started on this window.
        /// </summary>
        [Fact]
        public void ActiveCatalog_ShowsThePluginViewsAsPagesAndTheSelectedPagesViewIsTheActiveView()
        {
            DocumentWorkspace workspace = WorkspaceOnACatalog();
            // The layout's first page is the bill view (分部分项); the material summary is its own page.
            workspace.ShowArea("材料汇总");

            var view = Assert.IsType<MaterialSummaryForm>(workspace.ActiveExpansionView);
            Assert.Equal("材料汇总", workspace.ActiveExpansionViewName);
            Assert.Same(view, workspace.TcExpansions.SelectedTabPage.Controls[0]);
            // The view was started on the workspace it is shown in.
            Assert.Same(workspace, view.Workspace);
        }

        /// <summary>
        /// A second catalog change must keep the shown page and its view, and must not lay the
        /// pages out a second time. The duplicate check compares tab texts, so any two tabs sharing
        /// a text fail it.
        /// </summary>
        [Fact]
        public void ActiveCatalogChangedAgain_KeepsTheShownPageAndItsView()
        {
            DocumentWorkspace workspace = WorkspaceOnACatalog();
            // Shown as the program shows it: the layout keeps only pages that are visible.
            workspace.Show();
            IBaseExpansionView shown = workspace.ActiveExpansionView;

            workspace.ActiveCatalog = workspace.Document.Add();

            try
            {
                Assert.Same(shown, workspace.ActiveExpansionView);
                // Each page of the layout once (分部分项, 技术措施, 取费设置, 材料汇总, ...), not a second set.
                var names = workspace.TcExpansions.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().Select(p => p.Text).ToList();
                Assert.Equal(names.Distinct().Count(), names.Count);
            }
            finally
            {
                workspace.Close();
            }
        }

        /// <summary>
        /// The action comes from a fresh WorkspaceActionFactory and is performed with the window.
        /// Because its dialog is closed unanswered, PerformAction gives null, yet the action has
        /// still taken the window's active view, the summary, as its View.
        /// </summary>
        [Fact]
        public void MaterialSummaryCommand_RunsOnTheWorkspacesActiveView()
        {
            DocumentWorkspace workspace = WorkspaceOnACatalog();
            workspace.ShowArea("材料汇总");
            var action = (ClhzViewAction)new WorkspaceActionFactory().NewAction("材料汇总.市场价设置", 0);

            // Its window is closed unanswered (cancelled).
            DialogJobsTests.RunAnswered<ScjSzForm>(() => Assert.Null(action.PerformAction(workspace)), form => form.Close());

            Assert.Same(workspace.ActiveExpansionView, action.View);
        }

        /// <summary>
        /// Expands the wall's row and then saves. The re-shown rows must keep it expanded, and the
        /// reloaded file must carry the item's Expanded flag.
        /// </summary>
        [Fact]
        public void BillPage_ItemRowOpenedByTheUser_StaysOpenAfterASave_AndTheFileKeepsIt()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            XmItem wall;
            DocumentWorkspace workspace = ProjectPagesTests.ShownProjectWithWall(app, "单位2", out wall);
            string path = TemplateProjectTests.NewPath("pages");
            workspace.Document.FileName = path;
            try
            {
                wall.XmItems.Add(new XmItem { BH = "A3-1", MC = "砖砌体", SL = 12 });
                workspace.ActiveCatalog = CatalogCommandsTests.Find(workspace, "单位2");
                workspace.ShowArea("分部分项");
                var bill = (CalculateDetailView)workspace.ActiveExpansionView;
                bill.tlItems.FindNodeByTag(wall).Expanded = true;

                // 工程.保存 shows the page's items again: the row the user opened stays open, and the file keeps it open.
                MainMenu.Click(app, "miSave");
                Assert.True(bill.tlItems.FindNodeByTag(wall).Expanded);
                // A bare DocumentWorkspace holding only the loaded document is enough for Find to
                // look the catalog up by name.
                Assert.True(CatalogCommandsTests.Find(new DocumentWorkspace { Document = DocumentUtils.Load(path) }, "单位2").XmItems[0].Expanded);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
                File.Delete(path);
            }
        }

        /// <summary>
        /// The rows of the bill view, a child item's row after its item's and indented.
        /// </summary>
        private static string[] Rows(CalculateDetailView view)
        {
            var rows = new List<string>();
            // NodesIterator visits every node with children after their parent, so a child's row
            // follows its item's. Only one level of indent is written, so a grandchild would look
            // like a child. Each row reads BH/SL, for example "  A3-1/12".
            view.tlItems.NodesIterator.DoOperation(node => rows.Add((node.ParentNode == null ? "" : "  ") + node.GetValue("BH") + "/" + node.GetValue("SL")));
            return rows.ToArray();
        }

        /// <summary>
        /// Copying and pasting 分项1 makes a new, active catalog holding copies of its items and
        /// rations. Editing the pasted ration leaves the original untouched, and the saved file
        /// then holds both 分项1 catalogs.
        /// </summary>
        [Fact]
        public void PastedSubItemWork_ShowsCopiesOfItsItemsAndRations_ChangedApartFromTheOriginals_AndBothOpenAfterASave()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            // A unique temp name with the program's document extension, set as the file name so
            // that miSave writes there.
            string path = Path.Combine(Path.GetTempPath(), "raldaza-" + System.Guid.NewGuid().ToString("N") + FileExtension.Document_Ex);
            DocumentWorkspace workspace = RunnersProjectInTheMainWindow(app);
            workspace.Document.FileName = path;
            var wall = new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 12 };
            var ration = new XmItem { BH = "A3-1", MC = "砖墙", SL = 12 };
            ration.HLItems.Add(new HLItem { BH = "0403001", MC = "中砂", DW = "m3", DJ = 80, SL = 1.2 });
            wall.XmItems.Add(ration);
            GcCatalog work = CatalogCommandsTests.Find(workspace, "分项1");
            work.XmItems.Add(new XmItem { BH = "010101001001", MC = "平整场地", SL = 100 });
            work.XmItems.Add(wall);
            try
            {
                workspace.ActiveCatalog = work;
                workspace.ShowArea("分部分项");
                var bill = (CalculateDetailView)workspace.ActiveExpansionView;
                WorkspaceRunnerTests.Run("目录.复制", workspace);
                WorkspaceRunnerTests.Run("目录.粘贴", workspace);

                GcCatalog pasted = workspace.ActiveCatalog;
                Assert.NotSame(work, pasted);
                // After the paste, the bill view shows the pasted catalog, with the ration
                // indented under the wall.
                Assert.Equal(new[] { "010101001001/100", "010401003001/12", "  A3-1/12" }, Rows(bill));
                XmItem pastedRation = pasted.XmItems[1].XmItems.Single();
                Assert.NotSame(ration, pastedRation);
                // The edit goes through the bill view: the pasted ration's SL goes from 12 to 3
                // and its line's SL from 1.2 to 0.3. The original keeping 12 and 1.2 shows the
                // copy shares neither the ration nor its line.
                Assert.True(bill.PerformElementChange(pastedRation, x => { x.SL = 3; x.HLItems[0].SL = 0.3; }));
                Assert.Equal(12, ration.SL);
                Assert.Equal(1.2, ration.HLItems[0].SL);

                MainMenu.Click(app, "miSave");
                // In the runners' project the first child of 单项 is 单位1. The expected order is the
                // original 分项1 at 12/1.2, then the pasted one at 3/0.3, then 分项2 with no rations.
                GcCatalog unit = DocumentUtils.Load(path).Catalogs[0].Catalogs[0];
                Assert.Equal(new[] { "分项1:A3-1/12/1.2", "分项1:A3-1/3/0.3", "分项2:" },
                    unit.Catalogs.Select(c => c.Name + ":" + string.Join(",", c.XmItems.SelectMany(x => x.XmItems).Select(r => r.BH + "/" + r.SL + "/" + r.HLItems[0].SL))));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
                File.Delete(path);
            }
        }

        /// <summary>
        /// Gives null when nothing is focused. Otherwise it casts the focused node's Tag to HLItem,
        /// so a node tagged with anything else would throw.
        /// </summary>
        private static string FocusedMaterial(cxTreeList tree)
        {
            return tree.FocusedNode == null ? null : ((HLItem)tree.FocusedNode.Tag).MC;
        }

        /// <summary>
        /// Each command shows the lines again, and focus has to survive each time. 中砂 stays focused
        /// after 更新商砼价格, and 批量删除 then removes 中砂 and focuses 水泥. 清空主材单价 then clears 水泥's DJ to 0
        /// while its SL stays 0.31.
        /// </summary>
        [Fact]
        public void ConsumptionPage_ShownAgainByACommand_KeepsALineFocused_SoTheNextCommandWorksOnIt()
        {
            DocumentWorkspace workspace;
            XmItem wall;
            ConsumeCompositionsFrm consumption = MaterialSummaryJobsTests.ConsumptionOfWall(out workspace, out wall);
            cxTreeList tree = consumption.gridViewEngineeringConsumption;
            try
            {
                // The page shown for the wall has its first line focused (and so selected), as the commands expect.
                Assert.Equal("水泥", FocusedMaterial(tree));
                tree.FocusedNode = tree.Nodes[1];

                // 更新商砼价格 shows the item's lines again (刷新工料机界面树): the focused line stays focused.
                Assert.True(consumption.InvokeAction("消耗量.更新商砼价格"));
                Assert.Equal("中砂", FocusedMaterial(tree));
                Assert.Equal(new[] { "水泥", "中砂" }, tree.Nodes.Cast<TreeListNode>().Select(node => node.GetValue("MC")));
                // 批量删除 takes the line out and shows the lines again: the line left is focused.
                Assert.True(consumption.InvokeAction("消耗量.批量删除"));
                Assert.Equal("水泥", FocusedMaterial(tree));
                Assert.True(consumption.InvokeAction("消耗量.清空主材单价"));

                HLItem cement = Assert.Single(wall.HLItems.Cast<HLItem>());
                Assert.Equal(0, cement.DJ);
                Assert.Equal(0.31, cement.SL);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        /// <summary>
        /// Runs 清空主材单价 on 中砂, then undoes it from the window. The undo re-shows the bill items and
        /// must leave 中砂 focused. The second run clears 中砂 again, so 水泥 keeps 450 and 中砂 ends at 0,
        /// proving that run did not hit 水泥.
        /// </summary>
        [Fact]
        public void ConsumptionPage_KeepsTheFocusedLineWhenAnUndoShowsTheBillItemsAgain()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            XmItem wall;
            DocumentWorkspace workspace = ProjectPagesTests.ShownProjectWithWall(app, "单位2", out wall);
            try
            {
                GcCatalog unit = CatalogCommandsTests.Find(workspace, "单位2");
                wall.HLItems.Add(new HLItem { BH = "0403001", MC = "中砂", SL = 1.2, DJ = 80 });
                // Inserted at index 0 so the wall is the second row, and its row is then focused
                // explicitly.
                unit.XmItems.Insert(0, new XmItem { BH = "010101001001", MC = "平整场地", SL = 100 });
                workspace.ActiveCatalog = unit;
                workspace.ShowArea("分部分项");
                var bill = (CalculateDetailView)workspace.ActiveExpansionView;
                bill.tlItems.FocusedNode = bill.tlItems.FindNodeByTag(wall);
                var lines = (cxTreeList)bill.Controls.Find("gridViewEngineeringConsumption", true).Single();
                var consumption = (ConsumeCompositionsFrm)lines.Parent;
                lines.FocusedNode = lines.Nodes[1];
                Assert.True(consumption.InvokeAction("消耗量.清空主材单价"));

                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.Equal("中砂", FocusedMaterial(lines));
                Assert.True(consumption.InvokeAction("消耗量.清空主材单价"));

                Assert.Equal(new[] { 450.0, 0 }, wall.HLItems.Cast<HLItem>().Select(line => line.DJ));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        /// <summary>
        /// Lets the program's message loop run for a moment (a hidden modal form closed by a timer), so that the window
        /// goes idle as it does between two clicks.
        /// </summary>
        private static void RunMessageLoopAWhile()
        {
            // ShowDialog runs a modal message loop. The invisible form, kept off the taskbar,
            // starts the 50 ms timer once shown and the tick closes it. Posted messages and idle
            // events are handled along the way before control returns.
            using (var timer = new Timer { Interval = 50 })
            using (var loop = new Form { ShowInTaskbar = false, Opacity = 0 })
            {
                timer.Tick += (sender, e) => loop.Close();
                loop.Shown += (sender, e) => timer.Start();
                loop.ShowDialog();
            }
        }

        /// <summary>
        /// The message loop runs until the window's idle-time update gives what is awaited (at most about two seconds).
        /// </summary>
        private static void RunMessageLoopUntil(Func<bool> done)
        {
            // Runs at most 40 rounds of about 50 ms each. The condition is checked before every
            // round, so the method returns at once if it already holds; the caller asserts
            // afterwards, so a timeout shows up as a failed assert.
            for (int i = 0; i < 40 && !done(); i++)
                RunMessageLoopAWhile();
        }

        /// <summary>
        /// Toolbar buttons follow the window's idle-time update, so the loop runs until the
        /// expected state appears before anything is asserted. After a delete only undo is on;
        /// after its undo only redo is on.
        /// </summary>
        [Fact]
        public void UndoButton_FollowsTheStepsACommandAndItsUndoLeave()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = RunnersProjectInTheMainWindow(app);
            ToolStripItemCollection buttons = app.tsrMain.Items;
            try
            {
                workspace.ActiveCatalog = CatalogCommandsTests.Find(workspace, "单位2");
                Assert.True(WorkspaceRunnerTests.Run("目录.删除", workspace));
                RunMessageLoopUntil(() => buttons["btnUndo"].Enabled);
                Assert.True(buttons["btnUndo"].Enabled);
                Assert.False(buttons["btnRedo"].Enabled);

                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                RunMessageLoopUntil(() => buttons["btnRedo"].Enabled);
                Assert.False(buttons["btnUndo"].Enabled);
                Assert.True(buttons["btnRedo"].Enabled);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        /// <summary>
        /// 文件 > 新建工程, then a single project and a unit (named 单位1) added from the catalog tree's right-click menu;
        /// the unit holds the items and is worked out. The project window, in front.
        /// </summary>
        internal static DocumentWorkspace MenuProjectWith(AppWorkspace app, params XmItem[] items)
        {
            DocumentWorkspace workspace = MainMenu.NewProject(app);
            // The catalog tree's context menu items are clicked as a right-click would click them.
            // After 增加子目录 the active catalog must be a Dwgc, and that catalog receives the items.
            ToolStripItemCollection menu = workspace.CatalogTreeView.tlCatalogs.ContextMenuStrip.Items;
            ProjectWindowJobsTests.MenuItem(menu, "目录.增加单项工程").PerformClick();
            ProjectWindowJobsTests.MenuItem(menu, "目录.增加子目录").PerformClick();
            GcCatalog unit = Assert.IsType<Dwgc>(workspace.ActiveCatalog);
            unit.Name = "单位1";
            foreach (XmItem item in items)
                unit.XmItems.Add(item);
            // The whole document is worked out once, after the items are in the unit.
            app.DataProvider.DoCalcDocumentEx(workspace.Document);
            return workspace;
        }

        /// <summary>
        /// A bill item priced by a ration of a labour and a material line (the ration's amount 0.5 × price + 0.25 × 2 × price).
        /// </summary>
        internal static XmItem PricedItem(string bh, string mc, double sl, double price)
        {
            var item = new XmItem { BH = bh, MC = mc, SL = sl };
            var ration = new XmItem { BH = "A1-1", MC = mc, DW = "m2", SL = 1 };
            // With price 10, the labour line is 0.5 × 10 = 5 and the material line is 0.25 × 20 =
            // 5, so one unit of the ration comes to 10, the price given.
            ration.HLItems.Add(new HLItem { BH = "0001", MC = "人工", LB = "人工", SL = 0.5, DJ = price });
            ration.HLItems.Add(new HLItem { BH = "0002", MC = "材料", LB = "材料", SL = 0.25, DJ = price * 2 });
            item.XmItems.Add(ration);
            return item;
        }

        /// <summary>
        /// The page of the project window's tab of that text, shown as a click on the tab shows it.
        /// </summary>
        internal static T ClickTab<T>(DocumentWorkspace workspace, string text)
        {
            // Selecting the tab page is what a click on the tab does. DoEvents lets the page
            // change be handled before the active view is read, and IsAssignableFrom accepts T or
            // any type derived from it.
            workspace.TcExpansions.SelectedTabPage = workspace.TcExpansions.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().Single(p => p.Text == text);
            Application.DoEvents();
            return Assert.IsAssignableFrom<T>(workspace.ActiveExpansionView);
        }

        /// <summary>
        /// The expected tabs come from the TabpageLayoutDocumentWorkspace file under the startup
        /// folder, taking each LayOutPage's name attribute in document order. The window must have
        /// exactly those tab texts, in that order.
        /// </summary>
        [Fact]
        public void ProjectWindow_HasATabForEachPageOfItsLayout()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = MenuProjectWith(app);
            try
            {
                string layout = Path.Combine(Application.StartupPath, "SystemData", "SystemConfig", "TabpageLayoutDocumentWorkspace");
                var pages = System.Xml.Linq.XElement.Load(layout).Descendants("LayOutPage").Select(p => (string)p.Attribute("name"));

                Assert.Equal(pages, workspace.TcExpansions.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().Select(p => p.Text));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        /// <summary>
        /// The runner tests' project (单项, 单位1 with 分项1 and 分项2, 单位2) with a wall (cement 0.31 t) in the catalog
        /// named (RunnersProjectInTheMainWindow).
        /// </summary>
        internal static DocumentWorkspace ShownProjectWithWall(AppWorkspace app, string catalog, out XmItem wall)
        {
            DocumentWorkspace workspace = RunnersProjectInTheMainWindow(app);
            // The wall is added straight to the named catalog's items, and nothing is worked out
            // afterwards.
            wall = new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 12 };
            wall.HLItems.Add(new HLItem { BH = "0401031", MC = "水泥", DW = "t", SL = 0.31, DJ = 450 });
            CatalogCommandsTests.Find(workspace, catalog).XmItems.Add(wall);
            return workspace;
        }

        /// <summary>
        /// Both the wall in 分项1 and its pasted copy are counted: 12 × 0.31 = 3.72 each, 7.44 in
        /// all, and 7.44 × 450 = 3348. The summary is shown only after the paste, so it is built
        /// with the pasted catalog in the project.
        /// </summary>
        [Fact]
        public void MaterialSummaryPageChosenAfterAPaste_SumsTheLinesOfThePastedSubItemWork()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            XmItem wall;
            DocumentWorkspace workspace = ShownProjectWithWall(app, "分项1", out wall);
            try
            {
                workspace.ShowArea("分部分项");
                workspace.ActiveCatalog = CatalogCommandsTests.Find(workspace, "分项1");
                WorkspaceRunnerTests.Run("目录.复制", workspace);
                WorkspaceRunnerTests.Run("目录.粘贴", workspace);

                workspace.ShowArea("材料汇总");

                Assert.Contains(new[] { "0401031", "水泥", "", "t", "7.44", "450", "3348" },
                    MaterialSummaryJobsTests.Rows((MaterialSummaryForm)workspace.ActiveExpansionView));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        /// <summary>
        /// LocateAction records each place visited. After the wall and then 分项1, going backward
        /// returns to 单位2 with the wall as the bill view's active item, not the 平整场地 row in front
        /// of it.
        /// </summary>
        [Fact]
        public void BackwardNavigation_GoesBackToTheBillItemLocatedBefore()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            XmItem wall;
            DocumentWorkspace workspace = ShownProjectWithWall(app, "单位2", out wall);
            GcCatalog unit = CatalogCommandsTests.Find(workspace, "单位2");
            unit.XmItems.Insert(0, new XmItem { BH = "010101001001", MC = "平整场地", SL = 100 });
            try
            {
                workspace.ShowArea("分部分项");
                workspace.LocateAction(wall);
                workspace.LocateAction(CatalogCommandsTests.Find(workspace, "分项1"));

                WorkspaceRunnerTests.Run("工程.向后导航", workspace);

                Assert.Same(unit, workspace.ActiveCatalog);
                Assert.Same(wall, ((CalculateDetailView)workspace.ActiveExpansionView).ActiveXmItem);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        /// <summary>
        /// The wall's 水泥 is the summary's only row for 单位2. Deleting that catalog while the summary
        /// is in front must empty the same view.
        /// </summary>
        [Fact]
        public void CatalogDeletedWhileTheMaterialSummaryIsShown_LeavesItsMaterialsOut()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            XmItem wall;
            DocumentWorkspace workspace = ShownProjectWithWall(app, "单位2", out wall);
            try
            {
                workspace.ActiveCatalog = CatalogCommandsTests.Find(workspace, "单位2");
                workspace.ShowArea("材料汇总");
                var view = (MaterialSummaryForm)workspace.ActiveExpansionView;
                Assert.Single(MaterialSummaryJobsTests.Rows(view));

                WorkspaceRunnerTests.Run("目录.删除", workspace);

                Assert.Empty(MaterialSummaryJobsTests.Rows(view));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        /// <summary>
        /// The data provider saves the project to a file, and the main menu opens it. A line added
        /// in memory followed by 保存 must show in the summary already open: 12 × 1.2 = 14.4 of 中砂,
        /// and 14.4 × 80 = 1152.
        /// </summary>
        [Fact]
        public void SaveCommand_RefreshesThePageShownWithTheSavedProject()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            string path = Path.Combine(Path.GetTempPath(), "raldaza-refresh-" + Guid.NewGuid().ToString("N") + FileExtension.Document_Ex);
            var document = new Document(path) { GcInfo = new GcInfo { PrName = "教学楼" } };
            var wall = new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 12 };
            wall.HLItems.Add(new HLItem { BH = "0401031", MC = "水泥", GG = "P.O42.5", DW = "t", DJ = 450, SL = 0.31 });
            document.Add().XmItems.Add(wall);
            IDocumentWorkspace dw = null;
            try
            {
                app.DataProvider.CheckAndSaveDocument(document);
                dw = MainMenu.OpenProject(app, path);
                // The document itself is made the active catalog before the summary is shown.
                dw.ActiveCatalog = dw.Document;
                dw.ShowArea("材料汇总");
                var view = Assert.IsType<MaterialSummaryForm>(dw.ActiveExpansionView);
                dw.Document.GetXmItems(true, true).Single().HLItems.Add(new HLItem { BH = "0403001", MC = "中砂", DW = "m3", DJ = 80, SL = 1.2 });

                MainMenu.Click(app, "miSave");

                Assert.Contains(new[] { "0403001", "中砂", "", "m3", "14.4", "80", "1152" }, MaterialSummaryJobsTests.Rows(view));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, dw);
                File.Delete(path);
            }
        }

        /// <summary>
        /// Asking again for the page already in front reads the project again. The 中砂 added to the
        /// wall (12 × 1 = 12) joins the 14.4 already in the project SummaryOfWallAndFloor builds,
        /// giving 26.4, and 26.4 × 80 = 2112.
        /// </summary>
        [Fact]
        public void ShowingThePageAlreadyShown_RefreshesIt()
        {
            DocumentWorkspace workspace;
            MaterialSummaryForm view = MaterialSummaryJobsTests.SummaryOfWallAndFloor(out workspace);
            try
            {
                XmItem wall = workspace.Document.GetXmItems(true, true).Single(item => item.MC == "实心砖墙");
                wall.HLItems.Add(new HLItem { BH = "0403001", MC = "中砂", DW = "m3", DJ = 80, SL = 1 });

                workspace.ShowArea("材料汇总");

                Assert.Contains(new[] { "0403001", "中砂", "", "m3", "26.4", "80", "2112" }, MaterialSummaryJobsTests.Rows(view));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        /// <summary>
        /// The wall row is deleted, and then undone from the application while 造价汇总 is in front.
        /// Clicking back to 分部分项 must show the wall and its ration again in the bill view taken
        /// earlier.
        /// </summary>
        [Fact]
        public void BillPage_ClickedAfterAnUndoDoneWithTheCostSummaryInFront_ShowsTheRestoredRows()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace;
            GcCatalog work;
            CalculateDetailView bill = ProjectWindowJobsTests.BillPageOfNewWork(app, out workspace, out work);
            try
            {
                ProjectWindowJobsTests.TypedBill(bill, "010101001001", "平整场地", "10", "A1-1");
                XmItem wall = ProjectWindowJobsTests.TypedBill(bill, "010401003001", "实心砖墙", "12", "A4-1");
                bill.tlItems.FocusedNode = bill.tlItems.FindNodeByTag(wall);
                MainMenu.ClickItem(ProjectWindowJobsTests.MenuItem(bill.tlItems.ContextMenuStrip.Items, "删除"));
                Assert.Equal(new[] { "010101001001/10", "  A1-1/10" }, Rows(bill));
                ClickTab<RaldaZa.QD2013.CostSummary.Forms.CostSummaryFrm>(workspace, "造价汇总");

                Assert.True(app.InvokeAction("工程.撤销"));
                ClickTab<CalculateDetailView>(workspace, "分部分项");

                Assert.Equal(new[] { "010101001001/10", "  A1-1/10", "010401003001/12", "  A4-1/12" }, Rows(bill));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        /// <summary>
        /// A new project offers neither undo nor backward. Once a history step and a location are
        /// pushed and the application's idle handler runs once, undo and backward turn on while
        /// redo and forward stay off.
        /// </summary>
        [Fact]
        public void UndoAndBackwardButtons_AreOfferedOnlyForStepsTheActiveProjectsStacksHold()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            IDocumentWorkspace dw = null;
            try
            {
                dw = MainMenu.NewProject(app);
                ToolStripItemCollection buttons = app.tsrMain.Items;
                Assert.False(buttons["btnUndo"].Enabled);
                Assert.False(buttons["btnBackward"].Enabled);

                ((DocumentWorkspace)dw).History.PushNewMemento(new NullHistoryMemento());
                ((DocumentWorkspace)dw).Locations.PushNewLocation(dw.Document);
                // The idle handler is called directly rather than waiting for the message loop to
                // go idle.
                app.DoIdle(app, EventArgs.Empty);

                Assert.True(buttons["btnUndo"].Enabled);
                Assert.False(buttons["btnRedo"].Enabled);
                Assert.True(buttons["btnBackward"].Enabled);
                Assert.False(buttons["btnForward"].Enabled);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, dw);
            }
        }
    }
}
