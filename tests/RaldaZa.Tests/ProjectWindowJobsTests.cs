/*
 * Drives the application's own windows, menus and grid cells the way a user would, then checks the
 * project's catalogs, bill items, rations, consumption lines, formulas and features, and which
 * steps the project's undo takes back. Every test opens a shown application and a new project,
 * often through BillPageOfNewWork, and closes its views in a finally block. TypedBill and
 * PricedLine lay down the same bill rows and priced lines that many tests build on, so each test
 * starts from a known number of undo steps. The helpers find controls by their names, Tags or
 * texts, and throw when there is none or more than one. Dialogs are answered inside the callbacks
 * that MainMenu passes each shown form to.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013;
using RaldaZa.QD2013.CalculateDetail;
using RaldaZa.QD2013.Consumption.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.WorkFeatures.Forms;
using RaldaZa.QD2013.清单定额导航;
using RaldaZa.QD2013.材料汇总;
using RaldaZa.UIControl;
using Xunit;
using 计算式;

namespace RaldaZa.Tests
{
    /// <summary>
    /// A project made by 新建工程 and built in its window as a user builds it: its catalogs through 项目结构调整 and the
    /// catalog tree's menu, its bill items and rations on 分部分项, their lines on 消耗量, formulas, features and the material
    /// summary through the pages' menus and cells; each change a step 工程.撤销 takes back; the project saved and opened.
    /// </summary>
    public class ProjectWindowJobsTests
    {
        /// <summary>
        /// The item of the menu (or of its drop-downs) carrying the command (its Tag) or showing the text.
        /// </summary>
        internal static ToolStripItem MenuItem(ToolStripItemCollection items, string command)
        {
            // A missing command fails here with its name in the message, rather than later as a
            // null reference at PerformClick.
            ToolStripItem found = Find(items, command);
            if (found == null)
                throw new ArgumentException("no menu item " + command);
            return found;
        }

        /// <summary>
        /// Walks the menu depth first, in menu order, and returns the first match, so a top-level
        /// item wins over a drop-down item that carries the same Tag or text. Returns null when
        /// nothing matches.
        /// </summary>
        private static ToolStripItem Find(ToolStripItemCollection items, string command)
        {
            foreach (ToolStripItem item in items)
            {
                ToolStripDropDownItem menu = item as ToolStripDropDownItem;
                // A Tag is compared with object.Equals, so a Tag that is not a string matches only
                // through its Text. Only drop-down items are searched below; every other item ends
                // the branch.
                ToolStripItem found = Equals(item.Tag, command) || item.Text == command ? item : menu == null ? null : Find(menu.DropDownItems, command);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// The view of the bill page's item page of that text, shown as a click on its tab shows it.
        /// </summary>
        internal static T ItemPage<T>(CalculateDetailView bill, string text) where T : Control
        {
            // The tab control is looked up by its name through all nested controls. Single throws
            // when none or several are found, and again below when the page or its view of type T
            // is not exactly one.
            var tabs = (XtraTabControl)bill.Controls.Find("tcItemViews", true).Single();
            XtraTabPage page = tabs.TabPages.Cast<XtraTabPage>().Single(p => p.Text == text);
            tabs.SelectedTabPage = page;
            // Lets the selection change and the page's handlers run before the view is read, so
            // the view is shown as a tab click would show it.
            Application.DoEvents();
            return page.Controls.OfType<T>().Single();
        }

        /// <summary>
        /// Lists the children only, never the catalog passed in, as "TypeName Name", with a child's
        /// own children in brackets. A catalog named 教学楼 whose one child has one child gives "Dxgc
        /// 教学楼(Dwgc (Fxgc 砌筑))"; an unnamed catalog gives "Dxgc " with its trailing space.
        /// </summary>
        private static string Structure(GcCatalog catalog)
        {
            return string.Join(",", catalog.Catalogs.Cast<GcCatalog>().Select(c => c.GetType().Name + " " + c.Name + (c.Catalogs.Count > 0 ? "(" + Structure(c) + ")" : "")));
        }

        private static void Undo(DocumentWorkspace workspace, int steps)
        {
            // Each step asserts that the command actually ran, so undoing more steps than the
            // history holds fails here, at the undo itself.
            for (int i = 0; i < steps; i++)
                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
        }

        /// <summary>
        /// 增加分项工程's name dialog, answered with the name.
        /// </summary>
        private static void NameSubItemWork(Form form, string name)
        {
            // The dialog must hold exactly one text box and one 确定 button.
            form.Controls.OfType<TextBox>().Single().Text = name;
            form.Controls.OfType<Button>().Single(b => b.Text == "确定").PerformClick();
        }

        /// <summary>
        /// 项目 > 项目结构调整: on its window the user adds a single project, a unit project under it and the sub-item work 砌筑
        /// under that, names the single project 教学楼, then runs more (his own steps on the catalog tree) and closes the window.
        /// </summary>
        private static void BuildStructure(AppWorkspace app, Action<TreeView> more = null)
        {
            // The callback is called for every form the menu command shows: the structure window
            // first, then the name dialog that 增加分项工程 opens from inside it.
            MainMenu.Click(app, "项目结构调整ToolStripMenuItem", form =>
            {
                if (form.Text == "新增一个分项工程")
                {
                    NameSubItemWork(form, "砌筑");
                    return;
                }
                // The steps run once the window waits for the user (the sub-item work's name dialog is answered then).
                form.BeginInvoke((Action)(() =>
                {
                    // Each add goes under the node that the previous add left selected: the unit
                    // project under the single project, and the sub-item work under the unit
                    // project.
                    var tree = (TreeView)form.Controls.Find("LtvCatalog", true).Single();
                    ToolStripItemCollection menu = tree.ContextMenuStrip.Items;
                    MenuItem(menu, "增加单项工程").PerformClick();
                    MenuItem(menu, "增加单位工程").PerformClick();
                    MenuItem(menu, "增加分项工程").PerformClick();
                    // The first child of the tree's root is the single project that was added
                    // first, so that is the node the rename reaches.
                    tree.SelectedNode = tree.Nodes[0].Nodes[0];
                    MenuItem(menu, "节点重命名").PerformClick();
                    // The rename opens a label editor, a TextBox inside the tree. EndEdit(false)
                    // commits the typed text instead of cancelling it.
                    tree.Controls.OfType<TextBox>().Single().Text = "教学楼";
                    tree.SelectedNode.EndEdit(false);
                    if (more != null)
                        more(tree);
                    // Closing the window returns control to MainMenu.Click, so the callers'
                    // assertions see the document only after every step has been applied.
                    form.Close();
                }));
            });
        }

        /// <summary>
        /// A project made by 新建工程, built through 项目结构调整 (教学楼, its unit project, the sub-item work 砌筑); the user
        /// chooses 砌筑 in the catalog tree and clicks the tab of 分部分项.
        /// </summary>
        internal static CalculateDetailView BillPageOfNewWork(AppWorkspace app, out DocumentWorkspace workspace, out GcCatalog work)
        {
            // Four steps of the structure window (three adds and a rename) are already on the undo
            // stack before any bill work starts.
            workspace = MainMenu.NewProject(app);
            BuildStructure(app);
            work = CatalogCommandsTests.Find(workspace, "砌筑");
            cxTreeList catalogs = workspace.CatalogTreeView.tlCatalogs;
            // Focusing the work's node in the catalog tree decides which work's items the 分部分项
            // page shows.
            catalogs.FocusedNode = catalogs.FindNodeByTag(work);
            return ProjectPagesTests.ClickTab<CalculateDetailView>(workspace, "分部分项");
        }

        /// <summary>
        /// On the bill page the user adds a bill item from the right-click menu and types its 编号, 名称, 单位 and 工程量, then
        /// adds a ration under it and types its 编号 and 工程量 (ten steps).
        /// </summary>
        internal static XmItem TypedBill(CalculateDetailView bill, string code, string name, string quantity, string ration)
        {
            // Each add leaves its new row focused, which is how the item and its ration are read
            // back from FocusedNode.
            cxTreeList rows = bill.tlItems;
            MenuItem(rows.ContextMenuStrip.Items, "增加清单").PerformClick();
            XmItem item = rows.GetTagByNode<XmItem>(rows.FocusedNode);
            // The row is found again by its item before every cell is typed, instead of keeping
            // one node, so each edit reaches the node that shows the item at that moment.
            ConsumptionJobsTests.Type(rows, rows.FindNodeByTag(item), "BH", code);
            ConsumptionJobsTests.Type(rows, rows.FindNodeByTag(item), "MC", name);
            ConsumptionJobsTests.Type(rows, rows.FindNodeByTag(item), "DW", "m3");
            ConsumptionJobsTests.Type(rows, rows.FindNodeByTag(item), "SL", quantity);
            // 增加定额 runs with the bill item still focused, so the ration is added under that item.
            MenuItem(rows.ContextMenuStrip.Items, "增加定额").PerformClick();
            XmItem added = rows.GetTagByNode<XmItem>(rows.FocusedNode);
            ConsumptionJobsTests.Type(rows, rows.FindNodeByTag(added), "BH", ration);
            ConsumptionJobsTests.Type(rows, rows.FindNodeByTag(added), "SL", quantity);
            return item;
        }

        /// <summary>
        /// On the 消耗量 page of the focused item the user adds a line from the right-click menu (the material picked in its
        /// dialog) and types its quantity and price (three steps).
        /// </summary>
        internal static ConsumeCompositionsFrm PricedLine(CalculateDetailView bill, XXJMaterial material, string quantity, string price)
        {
            var consumption = ItemPage<ConsumeCompositionsFrm>(bill, "消耗量");
            cxTreeList lines = consumption.gridViewEngineeringConsumption;
            // A snapshot of the lines taken before the add, so the new line can be told apart from
            // any earlier ones whatever position it takes.
            var before = consumption.XmItem.HLItems.Cast<HLItem>().ToList();
            MainMenu.ClickItem(MenuItem(lines.ContextMenuStrip.Items, "消耗量.增加"), form =>
            {
                ListBox list = form.Controls.OfType<ListBox>().Single();
                // The material is put into the picker's list and selected. Setting DialogResult to
                // OK closes the picker as if the user had accepted it.
                list.SelectedIndex = list.Items.Add(material);
                form.DialogResult = DialogResult.OK;
            });
            // Single throws unless exactly one line was added.
            TreeListNode line = lines.FindNodeByTag(consumption.XmItem.HLItems.Cast<HLItem>().Single(l => !before.Contains(l)));
            ConsumptionJobsTests.Type(lines, line, "SL", quantity);
            ConsumptionJobsTests.Type(lines, line, "DJ", price);
            return consumption;
        }

        /// <summary>
        /// Shared by several tests. Its price of 450 is what a line made from it holds until a
        /// price is typed, and what undoing the typed price restores.
        /// </summary>
        private static readonly XXJMaterial Cement = new XXJMaterial { BH = "0401031", MC = "水泥", DW = "t", LB = "材", DJ = 450 };

        /// <summary>
        /// Steps taken: three adds and a rename, then in the callback an add, one effective move
        /// and a delete. The second click on up finds the node already first and adds no step,
        /// which the undo trace proves: undoing the delete shows "Dxgc ,Dxgc 教学楼(...)", undoing one
        /// more shows the order as added, and two more remove the new single project and the
        /// rename. A last two and a last one then empty the document.
        /// </summary>
        [Fact]
        public void ProjectStructureWindow_OnANewProject_AddsRenamesMovesAndDeletesSingleUnitAndSubItemWorks_EachAStepBack()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = MainMenu.NewProject(app);
            try
            {
                BuildStructure(app, tree =>
                {
                    // A second single project, added, moved up (once: the first stays first) and deleted.
                    MenuItem(tree.ContextMenuStrip.Items, "增加单项工程").PerformClick();
                    // btnUp lives on the structure window, not on the tree, so it is searched for
                    // from the tree's form.
                    Button up = (Button)tree.FindForm().Controls.Find("btnUp", true).Single();
                    up.PerformClick();
                    up.PerformClick();
                    MenuItem(tree.ContextMenuStrip.Items, "删除").PerformClick();
                });

                Assert.Equal("Dxgc 教学楼(Dwgc (Fxgc 砌筑))", Structure(workspace.Document));
                Assert.Equal("教学楼", workspace.CatalogTreeView.tlCatalogs.Nodes[0].Nodes[0].GetValue("Name"));
                Undo(workspace, 1);
                Assert.Equal("Dxgc ,Dxgc 教学楼(Dwgc (Fxgc 砌筑))", Structure(workspace.Document));
                Undo(workspace, 1);
                Assert.Equal("Dxgc 教学楼(Dwgc (Fxgc 砌筑)),Dxgc ", Structure(workspace.Document));
                Undo(workspace, 2);
                Assert.Equal("Dxgc (Dwgc (Fxgc 砌筑))", Structure(workspace.Document));
                // After the rename is undone, the catalog tree of the main window shows an empty
                // name again, so the tree follows the document.
                Assert.True(string.IsNullOrEmpty((string)workspace.CatalogTreeView.tlCatalogs.Nodes[0].Nodes[0].GetValue("Name")));
                Undo(workspace, 2);
                Assert.Equal("Dxgc ", Structure(workspace.Document));
                Undo(workspace, 1);
                Assert.Empty(workspace.Document.Catalogs);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        /// <summary>
        /// Two applies from the right-hand tree, each one undo step. The first applies a saved
        /// project with two branches unticked; the second applies one unit project from a workbook
        /// under the selected left-hand node.
        /// </summary>
        [Fact]
        public void ProjectStructureWindow_CatalogsOfAFileAndOfAWorkbook_TickedOnTheRight_AreAppliedAsOneStepEach()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            // The workbook shares the project file's path and differs only in its extension, so
            // both are deleted together in the finally block.
            string file = TemplateProjectTests.NewPath("structure"), book = Path.ChangeExtension(file, ".xlsx");
            var source = new Document(file) { GcInfo = new GcInfo() };
            CatalogCommandsTests.AddCatalogs(source);
            app.DataProvider.CheckAndSaveDocument(source);
            var workbook = new NPOI.XSSF.UserModel.XSSFWorkbook();
            NPOI.SS.UserModel.ISheet sheet = workbook.CreateSheet();
            string[] cells = { "单项工程", "单位工程", "教学楼", "土建", "", "安装" };
            for (int i = 0; i < cells.Length; i++)
                (sheet.GetRow(i / 2) ?? sheet.CreateRow(i / 2)).CreateCell(i % 2).SetCellValue(cells[i]);
            using (FileStream stream = File.Create(book))
                workbook.Write(stream);
            DocumentWorkspace workspace = MainMenu.NewProject(app);
            try
            {
                MainMenu.Click(app, "项目结构调整ToolStripMenuItem", form =>
                {
                    // Only a form whose type is not named DialogForm gets the steps. Any other
                    // form passed to this callback is left alone.
                    if (form.GetType().Name != "DialogForm")
                        form.BeginInvoke((Action)(() =>
                        {
                            var right = (TreeView)form.Controls.Find("RtvCatalog", true).Single();
                            using (MainWindowTests.AnswerFileDialog(file))
                                ((Button)form.Controls.Find("btnShowMb", true).Single()).PerformClick();
                            TreeNode single = right.Nodes[0].Nodes[0];
                            single.Checked = true;
                            // Unticking two branches of the ticked single project leaves out both
                            // the second unit project and the second sub-item work of the first
                            // unit project, as the first assertion shows.
                            single.Nodes[1].Checked = single.Nodes[0].Nodes[1].Checked = false;
                            ((Button)form.Controls.Find("btnApply", true).Single()).PerformClick();
                            using (MainWindowTests.AnswerFileDialog(book))
                                MenuItem(right.ContextMenuStrip.Items, "导入Excel").PerformClick();
                            // After the import, the second child of the workbook's first top-level
                            // node is ticked. The left-hand single project is selected so that the
                            // apply adds the ticked unit project under it.
                            right.Nodes[0].Nodes[0].Nodes[1].Checked = true;
                            var left = (TreeView)form.Controls.Find("LtvCatalog", true).Single();
                            left.SelectedNode = left.Nodes[0].Nodes[0];
                            ((Button)form.Controls.Find("btnApply", true).Single()).PerformClick();
                            form.Close();
                        }));
                });

                // The imported unit project sits after the one from the file, under the same
                // single project.
                Assert.Equal("Dxgc 单项(Dwgc 单位1(Fxgc 分项1),Dwgc 安装)", Structure(workspace.Document));
                Undo(workspace, 1);
                Assert.Equal("Dxgc 单项(Dwgc 单位1(Fxgc 分项1))", Structure(workspace.Document));
                Undo(workspace, 1);
                Assert.Empty(workspace.Document.Catalogs);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
                File.Delete(file);
                File.Delete(book);
            }
        }

        /// <summary>
        /// Each command acts on the focused node, and each add leaves its new catalog focused, so
        /// three clicks nest a single project, a unit project and a named sub-item work.
        /// </summary>
        [Fact]
        public void CatalogTreeMenu_RunsTheCatalogCommandsOnTheCatalogRightClicked()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = MainMenu.NewProject(app);
            try
            {
                cxTreeList tree = workspace.CatalogTreeView.tlCatalogs;
                ToolStripItemCollection menu = tree.ContextMenuStrip.Items;
                tree.FocusedNode = tree.Nodes[0];
                MenuItem(menu, "目录.增加单项工程").PerformClick();
                MenuItem(menu, "目录.增加子目录").PerformClick();
                MainMenu.ClickItem(MenuItem(menu, "目录.增加分项工程"), form => NameSubItemWork(form, "砌筑"));
                Assert.Equal("Dxgc (Dwgc (Fxgc 砌筑))", Structure(workspace.Document));
                Assert.Equal("砌筑", tree.FocusedNode.GetValue("Name"));

                // Deleting the top single project removes its whole branch in one step, and one
                // undo restores all three levels.
                tree.FocusedNode = tree.FindNodeByTag(workspace.Document.Catalogs[0]);
                MenuItem(menu, "目录.删除").PerformClick();
                Assert.Empty(workspace.Document.Catalogs);
                Undo(workspace, 1);
                Assert.Equal("Dxgc (Dwgc (Fxgc 砌筑))", Structure(workspace.Document));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        /// <summary>
        /// The undo counts below trace the steps of TypedBill from the last backwards. One undo
        /// takes back the delete. Two more clear the ration's quantity and code, one more removes
        /// the ration, and one more resets the bill item's quantity to 0 while its name stays. Four
        /// more remove the unit, name, code and the item itself, and one redo brings the same item
        /// object back.
        /// </summary>
        [Fact]
        public void BillPage_BillItemAndRationAddedAndTyped_ARowDeleted_EachAStepBack()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace;
            GcCatalog work;
            CalculateDetailView bill = BillPageOfNewWork(app, out workspace, out work);
            try
            {
                XmItem wall = TypedBill(bill, "010401003001", "实心砖墙", "12", "A4-1");

                XmItem ration = wall.XmItems.Single();
                // Quantities typed as "12" come back as the double 12.0, so the boxed values
                // compare equal only as doubles.
                Assert.Equal(new object[] { "010401003001", "实心砖墙", "m3", 12.0, "A4-1", 12.0 }, new object[] { wall.BH, wall.MC, wall.DW, wall.SL, ration.BH, ration.SL });
                Assert.Same(wall, work.XmItems.Single());
                // The ration's row shows no name, so its text carries two spaces between its code
                // and its quantity.
                Assert.Equal(new[] { "010401003001 实心砖墙 12", "A4-1  12" }, bill.tlItems.AllNodes().Select(n => n.GetDisplayText("BH") + " " + n.GetDisplayText("MC") + " " + n.GetDisplayText("SL")));

                bill.tlItems.FocusedNode = bill.tlItems.FindNodeByTag(ration);
                MenuItem(bill.tlItems.ContextMenuStrip.Items, "删除").PerformClick();
                Assert.Single(bill.tlItems.AllNodes());
                Undo(workspace, 1);
                Assert.Equal(2, bill.tlItems.AllNodes().Count);
                Undo(workspace, 2);
                Assert.Null(ration.BH);
                Undo(workspace, 1);
                Assert.Empty(wall.XmItems.Cast<XmItem>());
                Undo(workspace, 1);
                Assert.Equal(0.0, wall.SL);
                Assert.Equal("实心砖墙", wall.MC);
                Undo(workspace, 4);
                Assert.Empty(bill.tlItems.Nodes);
                Assert.Empty(work.XmItems.Cast<XmItem>());
                Assert.True(WorkspaceRunnerTests.Run("工程.重做", workspace));
                Assert.Same(wall, work.XmItems.Single());
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        /// <summary>
        /// The floor item, which has no priced line, is deleted. The node statistics then count one
        /// bill item and one ration, and 自动调价 opens only its input box and its summary. One undo
        /// puts the floor back after the wall, in the item list and on the page.
        /// </summary>
        [Fact]
        public void BillItemDeletedOnThePage_IsInNoCountAndNotListedAsNotAdjusted_UndoBringsItBack()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace;
            GcCatalog work;
            CalculateDetailView bill = BillPageOfNewWork(app, out workspace, out work);
            try
            {
                XmItem wall = TypedBill(bill, "010401003001", "实心砖墙", "12", "A4-1");
                PricedLine(bill, Cement, "0.31", "480");
                XmItem floor = TypedBill(bill, "011101001001", "水泥砂浆楼地面", "80", "A9-1");
                // 项目 > 工程节点统计 counts two bill items and their rations, then, clicked again after the delete, the one left.
                MainMenu.Click(app, "工程节点统计ToolStripMenuItem");
                // The statistics window stays open between the two clicks and is read again after
                // the second one. The using block closes it once the count has been checked.
                var window = Application.OpenForms.OfType<RaldaZa.QD2013.WorkSpace.Forms.工程节点统计信息窗口>().Single();
                Assert.Equal("2,2", window.tlBatchConfigs.Nodes[0]["Fee5"] + "," + window.tlBatchConfigs.Nodes[0]["Fee6"]);
                bill.tlItems.FocusedNode = bill.tlItems.FindNodeByTag(floor);
                // Selects the focused row, so 删除 acts on the floor's row only.
                bill.tlItems.SetSelectNodes(true);
                MenuItem(bill.tlItems.ContextMenuStrip.Items, "删除").PerformClick();

                Assert.Equal(new[] { wall }, work.XmItems.Cast<XmItem>());
                MainMenu.Click(app, "工程节点统计ToolStripMenuItem");
                using (window)
                    Assert.Equal("1,1", window.tlBatchConfigs.Nodes[0]["Fee5"] + "," + window.tlBatchConfigs.Nodes[0]["Fee6"]);
                // 自动调价 lists no unpriced item as not adjusted: the deleted floor was the only one.
                var shown = new List<string>();
                MainMenu.Click(app, "tsmiAutoAdjust", form =>
                {
                    shown.Add(form.GetType().Name);
                    if (form is RaldaZa.Framework.Common.InputBoxFrm)
                    {
                        form.Controls.Find("txtValue", true).Single().Text = "3571.2";
                        var ok = (Button)form.Controls.Find("btnOK", true).Single();
                        // The OK click is queued with BeginInvoke so that it runs once the input
                        // box is waiting for the user, not while it is still being shown.
                        form.BeginInvoke(new MethodInvoker(ok.PerformClick));
                    }
                    else
                        form.Close();
                });
                Assert.Equal(new[] { "InputBoxFrm", "AdjustResultSummaryForm" }, shown);

                Undo(workspace, 1);
                Assert.Equal(new[] { wall, floor }, work.XmItems.Cast<XmItem>());
                Assert.Equal(new[] { "010401003001", "A4-1", "011101001001", "A9-1" }, bill.tlItems.AllNodes().Select(n => n.GetDisplayText("BH")));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        /// <summary>
        /// A bill item added on 技术措施 to a work without items becomes a ConstructXm item. The 分部分项
        /// page then shows nothing, and its own 增加清单 adds no item, as the single item of the work
        /// shows.
        /// </summary>
        [Fact]
        public void MeasuresPage_BillItemAddedToAnEmptyWork_IsAMeasureItem_ThenTheBillPageAddsNone()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace;
            GcCatalog work;
            CalculateDetailView bill = BillPageOfNewWork(app, out workspace, out work);
            try
            {
                var measures = ProjectPagesTests.ClickTab<CalculateDetailView>(workspace, "技术措施");
                MenuItem(measures.tlItems.ContextMenuStrip.Items, "增加清单").PerformClick();

                XmItem measure = measures.tlItems.GetTagByNode<XmItem>(measures.tlItems.Nodes.Cast<TreeListNode>().Single());
                Assert.Equal(XmElementType.ConstructXm, measure.XmType);
                ProjectPagesTests.ClickTab<CalculateDetailView>(workspace, "分部分项");
                Assert.Empty(bill.tlItems.Nodes);
                MenuItem(bill.tlItems.ContextMenuStrip.Items, "增加清单").PerformClick();
                Assert.Same(measure, work.XmItems.Single());
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        /// <summary>
        /// PricedLine's three steps are undone one at a time. The price falls back to the
        /// material's 450, then the quantity to 0, then the line is removed. The line object is
        /// kept, so its fields can still be read after the undo.
        /// </summary>
        [Fact]
        public void ConsumptionPage_LineAddedFromItsMenuForThePickedMaterial_TakesTheTypedQuantityAndPrice_EachAStepBack()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace;
            GcCatalog work;
            CalculateDetailView bill = BillPageOfNewWork(app, out workspace, out work);
            try
            {
                XmItem ration = TypedBill(bill, "010401003001", "实心砖墙", "12", "A4-1").XmItems.Single();

                ConsumeCompositionsFrm consumption = PricedLine(bill, Cement, "0.31", "480");

                HLItem line = ration.HLItems.Cast<HLItem>().Single();
                Assert.Equal("0401031 水泥 t 0.31 480", string.Join(" ", line.BH, line.MC, line.DW, line.SL, line.DJ));
                Assert.Equal("480", consumption.gridViewEngineeringConsumption.Nodes[0].GetDisplayText("DJ"));
                Undo(workspace, 1);
                Assert.Equal(450, line.DJ);
                Undo(workspace, 1);
                Assert.Equal(0, line.SL);
                Undo(workspace, 1);
                Assert.Empty(ration.HLItems);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        /// <summary>
        /// The picker's categories 人, 材, 机 and 主材 all count in the ration's unit price. The
        /// ration's total is that unit price times its quantity of 200.
        /// </summary>
        [Fact]
        public void ConsumptionPage_LinesOfTheCategoriesThePickerGives_AllCountInTheRationsUnitPriceAndTotal()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace;
            GcCatalog work;
            CalculateDetailView bill = BillPageOfNewWork(app, out workspace, out work);
            try
            {
                XmItem ration = TypedBill(bill, "010101001001", "平整场地", "200", "A1-4").XmItems.Single();

                PricedLine(bill, new XXJMaterial { BH = "0001001", MC = "综合工日", DW = "工日", LB = "人" }, "0.05", "120");
                PricedLine(bill, new XXJMaterial { BH = "3115001", MC = "水", DW = "m3", LB = "材" }, "0.2", "5");
                PricedLine(bill, new XXJMaterial { BH = "990101", MC = "推土机", DW = "台班", LB = "机" }, "0.002", "950");
                PricedLine(bill, new XXJMaterial { BH = "1701001", MC = "钢管", DW = "m", LB = "主材" }, "1", "10");

                // 0.05 x 120 + 0.2 x 5 + 0.002 x 950 + 1 x 10 = 18.9 a unit, 3780 for 200.
                TreeListNode row = bill.tlItems.FindNodeByTag(ration);
                Assert.Equal("18.9 3780", row.GetDisplayText("DJ") + " " + row.GetDisplayText("HJ"));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        /// <summary>
        /// Typing 材 into a line with no category is one undo step that prices the ration at once.
        /// 0.2 x 5 gives a unit price of 1 and a total of 1 x 200 = 200, and the undo clears the
        /// category and sets both back to 0.
        /// </summary>
        [Fact]
        public void ConsumptionPage_CategoryTypedIntoALine_IsCountedAtOnce_AsOneStepBack()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace;
            GcCatalog work;
            CalculateDetailView bill = BillPageOfNewWork(app, out workspace, out work);
            try
            {
                XmItem ration = TypedBill(bill, "010101001001", "平整场地", "200", "A1-4").XmItems.Single();
                // A material of no category: its line counts in no fee.
                cxTreeList lines = PricedLine(bill, new XXJMaterial { BH = "3115001", MC = "水", DW = "m3" }, "0.2", "5").gridViewEngineeringConsumption;
                TreeListNode row = bill.tlItems.FindNodeByTag(ration);
                Assert.Equal("0 0", row.GetDisplayText("DJ") + " " + row.GetDisplayText("HJ"));
                // The undo stack's size is taken after all setup, so only the category edit is
                // counted.
                int steps = workspace.History.UndoStack.Count;

                ConsumptionJobsTests.Type(lines, lines.Nodes[0], "LB", "材");

                Assert.Equal("1 200", row.GetDisplayText("DJ") + " " + row.GetDisplayText("HJ"));
                Assert.Equal(steps + 1, workspace.History.UndoStack.Count);
                Undo(workspace, 1);
                Assert.Null(ration.HLItems.Cast<HLItem>().Single().LB);
                Assert.Equal("0 0", row.GetDisplayText("DJ") + " " + row.GetDisplayText("HJ"));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void ConsumptionPage_CopyPasteDeleteAndReplaceFromItsMenu_ActOnTheFocusedLine_EachAStepBack()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace;
            GcCatalog work;
            CalculateDetailView bill = BillPageOfNewWork(app, out workspace, out work);
            try
            {
                XmItem ration = TypedBill(bill, "010101001001", "平整场地", "200", "A1-4").XmItems.Single();
                PricedLine(bill, new XXJMaterial { BH = "0001001", MC = "综合工日", DW = "工日", LB = "人" }, "0.05", "120");
                cxTreeList lines = PricedLine(bill, new XXJMaterial { BH = "3115001", MC = "水", DW = "m3", LB = "材" }, "0.2", "5").gridViewEngineeringConsumption;
                // Lists each line as name, quantity x price, and adds the ration's total from its
                // bill row. The later line appears first, so the added lines come in reverse
                // order.
                Func<string> shown = () => string.Join(",", ration.HLItems.Cast<HLItem>().Select(l => l.MC + " " + l.SL + "x" + l.DJ)) + " = " + bill.tlItems.FindNodeByTag(ration).GetDisplayText("HJ");
                Action<int, string> click = (line, command) =>
                {
                    // The line is focused by its index in the ration's lines, which is the order
                    // the shown string uses.
                    lines.FocusedNode = lines.FindNodeByTag(ration.HLItems[line]);
                    MainMenu.ClickItem(MenuItem(lines.ContextMenuStrip.Items, command), form =>
                    {
                        ListBox list = form.Controls.OfType<ListBox>().Single();
                        // Only 替换 opens a picker. It gets the replacement material, at a price of
                        // 3.
                        list.SelectedIndex = list.Items.Add(new XXJMaterial { BH = "3115002", MC = "中水", DW = "m3", LB = "材", DJ = 3 });
                        form.DialogResult = DialogResult.OK;
                    });
                };
                // 0.2 x 5 + 0.05 x 120 = 7 a unit, and 7 x 200 = 1400.
                Assert.Equal("水 0.2x5,综合工日 0.05x120 = 1400", shown());
                int steps = workspace.History.UndoStack.Count;

                // 复制 on its own adds no undo step: only the paste, the delete and the replace are
                // counted below.
                click(0, "消耗量.复制");
                click(1, "消耗量.粘贴");
                // The paste adds a copy of the water line after the focused line, so 0.2 x 5 is
                // counted twice: (1 + 1 + 6) x 200 = 1600.
                Assert.Equal("水 0.2x5,水 0.2x5,综合工日 0.05x120 = 1600", shown());
                // The pasted line stands under its ration (材料汇总 and the exports multiply it by its 工程量).
                Assert.Same(ration, ration.HLItems.Cast<HLItem>().ElementAt(1).GetXmItem());
                click(2, "消耗量.删除");
                // With the labour line deleted, (1 + 1) x 200 = 400.
                Assert.Equal("水 0.2x5,水 0.2x5 = 400", shown());
                click(1, "消耗量.替换");
                // The second line becomes the replacement material, keeping its quantity of 0.2
                // but taking the new price: (1 + 0.2 x 3) x 200 = 320.
                Assert.Equal("水 0.2x5,中水 0.2x3 = 320", shown());

                Assert.Equal(steps + 3, workspace.History.UndoStack.Count);
                Undo(workspace, 1);
                Assert.Equal("水 0.2x5,水 0.2x5 = 400", shown());
                Undo(workspace, 1);
                Assert.Equal("水 0.2x5,水 0.2x5,综合工日 0.05x120 = 1600", shown());
                Undo(workspace, 1);
                Assert.Equal("水 0.2x5,综合工日 0.05x120 = 1400", shown());
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        /// <summary>
        /// The bill item's row is focused first, so the formula page shows that item. Typing 10*3
        /// into the appended line sets its result, the item's quantity and the row's shown quantity
        /// to 30. One undo restores 12 and clears the expression, but the appended line stays.
        /// </summary>
        [Fact]
        public void FormulaTypedOnTheFormulaPage_SetsTheItemsQuantity_UndoPutsItBack()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace;
            GcCatalog work;
            CalculateDetailView bill = BillPageOfNewWork(app, out workspace, out work);
            try
            {
                XmItem wall = TypedBill(bill, "010401003001", "实心砖墙", "12", "A4-1");
                bill.tlItems.FocusedNode = bill.tlItems.FindNodeByTag(wall);
                var formulas = ItemPage<ExpressionForm>(bill, "计算式");
                // The command is found on the first tool strip of the formula page, not on a
                // right-click menu.
                MenuItem(formulas.Controls.OfType<ToolStrip>().First().Items, "计算式.追加").PerformClick();
                var lines = (cxTreeList)formulas.Controls.Find("treeList1", true).Single();

                ConsumptionJobsTests.Type(lines, lines.Nodes[0], "Exp", "10*3");

                Assert.Equal(30, wall.SL);
                Assert.Equal("30", lines.Nodes[0].GetDisplayText("Result"));
                Assert.Equal("30", bill.tlItems.FindNodeByTag(wall).GetDisplayText("SL"));
                Undo(workspace, 1);
                Assert.Equal(12, wall.SL);
                Assert.Null(wall.ExpInfo.Single().Exp);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        /// <summary>
        /// The feature is added from the page's menu and given a name and a value as two edits. One
        /// undo clears only the value, so the name stays.
        /// </summary>
        [Fact]
        public void WorkFeaturePage_FeatureAddedFromItsMenu_TakesTheTypedNameAndValue_TheItemsRowTakesNone()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace;
            GcCatalog work;
            CalculateDetailView bill = BillPageOfNewWork(app, out workspace, out work);
            try
            {
                XmItem wall = TypedBill(bill, "010401003001", "实心砖墙", "12", "A4-1");
                bill.tlItems.FocusedNode = bill.tlItems.FindNodeByTag(wall);
                var features = ItemPage<WorkFeaturesFrm>(bill, "工作特征");
                cxTreeList rows = features.TreeList;
                rows.FocusedNode = rows.Nodes[0].Nodes[0];
                rows.FocusedColumn = rows.Columns["Value"];
                // The first child row of the first group does not open its Value cell for editing,
                // as the assertion shows. The feature is then added from the menu instead.
                rows.ShowEditor();
                Assert.False(rows.IsEditing);
                rows.SetSelectNodes(true);

                MenuItem(rows.ContextMenuStrip.Items, "工作特征.增加").PerformClick();
                TreeListNode feature = rows.FindNodeByTag(wall.XmTzs.Single());
                ConsumptionJobsTests.Type(rows, feature, "MC", "砂浆");
                ConsumptionJobsTests.Type(rows, feature, "Value", "M5");

                Assert.Equal(new[] { "砂浆:M5" }, wall.XmTzs.Select(f => f.MC + ":" + f.Value));
                Undo(workspace, 1);
                Assert.Equal(new[] { "砂浆:" }, wall.XmTzs.Select(f => f.MC + ":" + f.Value));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        /// <summary>
        /// The cement line typed on 消耗量 is listed on 材料汇总 at its typed price. 市场价调整 with a rate of
        /// 10 raises 480 by 10 percent to 528, compared to six decimal places, and the last step on
        /// the undo stack carries the command's name.
        /// </summary>
        [Fact]
        public void MaterialSummaryPage_ListsTheTypedLines_AndRunsItsCommandsFromItsMenu()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace;
            GcCatalog work;
            CalculateDetailView bill = BillPageOfNewWork(app, out workspace, out work);
            try
            {
                TypedBill(bill, "010401003001", "实心砖墙", "12", "A4-1");
                PricedLine(bill, Cement, "0.31", "480");
                var summary = ProjectPagesTests.ClickTab<MaterialSummaryForm>(workspace, "材料汇总");
                Assert.Equal("0401031 水泥 480", string.Join(" ", summary.ClHzList.Select(item => item.BH + " " + item.MC + " " + item.DJ)));

                summary.OperatingTreeList.FocusedNode = summary.OperatingTreeList.Nodes[0];
                summary.OperatingTreeList.SetSelectNodes(true);
                MainMenu.ClickItem(MenuItem(summary.OperatingTreeList.ContextMenuStrip.Items, "材料汇总.市场价调整"), window =>
                {
                    window.Controls.Find("txtRate", true).Single().Text = "10";
                    ((Button)window.Controls.Find("btnOK", true).Single()).PerformClick();
                });

                Assert.Equal(528, summary.ClHzList.Single().DJ, 6);
                Assert.Equal("材料汇总.市场价调整", workspace.History.UndoStack.Last().Name);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        /// <summary>
        /// The guidance for the second wall lists its own ration and the like bill's ration.
        /// Double-clicking the second entry adds a separate copy of that ration under the second
        /// wall, with the copy's quantity of 12 and its cement line at 480. One undo marks the copy
        /// as deleted.
        /// </summary>
        [Fact]
        public void ListingGuidePage_DoubleClickedGuidance_PutsAWholeCopyOfTheLikeBillsRationUnderTheBill()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace;
            GcCatalog work;
            CalculateDetailView bill = BillPageOfNewWork(app, out workspace, out work);
            try
            {
                XmItem first = TypedBill(bill, "010401003001", "实心砖墙", "12", "A4-1");
                PricedLine(bill, Cement, "0.31", "480");
                XmItem second = TypedBill(bill, "010401003002", "实心砖墙", "10", "A4-2");
                XtraTabControl itemPages = (XtraTabControl)bill.Controls.Find("tcItemViews", true).Single();
                // The guidance page is found by the navigation bar it holds, not by its tab text.
                XtraTabPage page = itemPages.TabPages.Cast<XtraTabPage>().Single(p => p.Controls.OfType<NavigationBar>().Any(b => b.Text == "清单指引"));
                itemPages.SelectedTabPage = page;
                bill.tlItems.FocusedNode = bill.tlItems.FindNodeByTag(second);
                var guide = (DevExpress.XtraTreeList.TreeList)page.Controls.Find("qdzyListing", true).Single();
                // The guidance is bound once the selection has stayed put for a moment.
                Func<object[]> codes = () => guide.Nodes.Cast<TreeListNode>().Select(n => n.GetValue(0)).ToArray();
                // Messages are pumped for up to five seconds until the like bill's ration appears.
                // After that the assertion reports what was bound.
                DateTime end = DateTime.Now.AddSeconds(5);
                while (!codes().Contains("A4-1") && DateTime.Now < end)
                    Application.DoEvents();
                Assert.Equal(new object[] { "A4-2", "A4-1" }, codes());

                guide.FocusedNode = guide.Nodes[1];
                // OnDoubleClick is protected, so it is called by reflection to raise the tree's
                // double-click as a user's would.
                typeof(Control).GetMethod("OnDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(guide, new object[] { EventArgs.Empty });

                XmItem copy = second.XmItems.Last();
                Assert.Equal(new[] { "A4-2", "A4-1" }, second.XmItems.Select(r => r.BH));
                Assert.NotSame(first.XmItems.Single(), copy);
                Assert.Equal("12 水泥 480", copy.SL + " " + string.Join(",", copy.HLItems.Cast<HLItem>().Select(l => l.MC + " " + l.DJ)));
                Assert.NotNull(bill.tlItems.FindNodeByTag(copy));
                Undo(workspace, 1);
                Assert.True(copy.Deleted);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        /// <summary>
        /// Saves a project with two bill items, a priced line and a formula. The document is then
        /// closed and opened again from the saved path, and its catalog structure, codes,
        /// quantities, line and expression are checked on the opened copy.
        /// </summary>
        [Fact]
        public void ProjectBuiltInItsWindow_SavedFromTheFileMenu_OpensAgainWithItsCatalogsItemsLinesAndFormula()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace;
            GcCatalog work;
            CalculateDetailView bill = BillPageOfNewWork(app, out workspace, out work);
            // A unique temporary path with the document extension, deleted after the test.
            string path = Path.Combine(Path.GetTempPath(), "raldaza-built-" + Guid.NewGuid().ToString("N") + FileExtension.Document_Ex);
            DocumentWorkspace opened = null;
            try
            {
                TypedBill(bill, "010401003001", "实心砖墙", "12", "A4-1");
                PricedLine(bill, Cement, "0.31", "480");
                XmItem floor = TypedBill(bill, "011101001001", "水泥砂浆楼地面", "80", "A9-1");
                bill.tlItems.FocusedNode = bill.tlItems.FindNodeByTag(floor);
                var formulas = ItemPage<ExpressionForm>(bill, "计算式");
                MenuItem(formulas.Controls.OfType<ToolStrip>().First().Items, "计算式.追加").PerformClick();
                var lines = (cxTreeList)formulas.Controls.Find("treeList1", true).Single();
                // The floor's quantity becomes 30 from the formula, replacing the typed 80, and
                // the opened copy shows 30.
                ConsumptionJobsTests.Type(lines, lines.Nodes[0], "Exp", "10*3");
                Assert.Equal(new[] { "水泥" }, ProjectPagesTests.ClickTab<MaterialSummaryForm>(workspace, "材料汇总").ClHzList.Select(item => item.MC));

                using (MainWindowTests.AnswerFileDialog(path))
                    MainMenu.Click(app, "miSave", form => { });
                // Closing shows no form, as the empty result shows.
                Assert.Empty(MainMenu.Click(app, "miClose"));
                opened = MainMenu.OpenProject(app, path);

                Assert.Equal("Dxgc 教学楼(Dwgc (Fxgc 砌筑))", Structure(opened.Document));
                XmItem[] items = CatalogCommandsTests.Find(opened, "砌筑").XmItems.Cast<XmItem>().ToArray();
                Assert.Equal(new[] { "010401003001 实心砖墙 12 A4-1", "011101001001 水泥砂浆楼地面 30 A9-1" }, items.Select(i => i.BH + " " + i.MC + " " + i.SL + " " + i.XmItems.Single().BH));
                Assert.Equal("水泥 0.31 480", string.Join(",", items[0].XmItems.Single().HLItems.Cast<HLItem>().Select(l => l.MC + " " + l.SL + " " + l.DJ)));
                Assert.Equal("10*3", items[1].ExpInfo.Single().Exp);
            }
            finally
            {
                // The opened copy is closed before the first view, and the file is deleted last.
                ProjectFileJobsTests.CloseView(app, opened);
                ProjectFileJobsTests.CloseView(app, workspace);
                File.Delete(path);
            }
        }
    }
}
