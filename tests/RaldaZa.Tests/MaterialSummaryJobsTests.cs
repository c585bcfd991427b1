/*
 * Drives the material summary page (材料汇总) end to end with xUnit. Each test builds a project of
 * bill items and their lines, shows the page through its tab and runs a page command as its button
 * does. It then checks the summed rows, the project's lines, the undo history and any file
 * written. Projects come from one of three builders: an in-memory document, a project made from
 * the template in the shown main window, or one saved and reopened. Dialogs and message boxes are
 * answered by a WinForms timer polling the open forms. Every test closes its workspace in finally.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using RaldaZa.QD2013.CalculateDetail;
using RaldaZa.QD2013.Consumption.Forms;
using RaldaZa.QD2013.Model.工具类.ClHz;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.材料汇总.Actions;
using RaldaZa.QD2013.材料汇总;
using RaldaZa.QD2013;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The material summary page (材料汇总): the project's lines summed, and its commands run from the page.
    /// </summary>
    public class MaterialSummaryJobsTests
    {
        /// <summary>
        /// A project whose unit holds a wall (cement 0.31 t, sand 1.2 m3) and a floor (cement 0.5 t), shown in
        /// a document window of the program on its 材料汇总 page; the floor also holds moreFloorLines.
        /// </summary>
        internal static MaterialSummaryForm SummaryOfWallAndFloor(out DocumentWorkspace workspace, params HLItem[] moreFloorLines)
        {
            // Init runs first because the new document workspace is taken from
            // Global.AppWorkspace; the document built below is never saved, so nothing of it
            // reaches disk.
            AppStart.Init(null);
            workspace = Global.AppWorkspace.AddNewDocumentWorkspace();
            var document = new Document { GcInfo = new GcInfo { PrName = "教学楼" } };
            // The catalog returned by Add is used as the unit; both bill items go into it, so the
            // page's rows are sums over both items.
            GcCatalog unit = document.Add();
            // These quantities drive every expected row: a line's SL is per unit of its item, so
            // the wall's cement gives 0.31 × 12 = 3.72 t and its sand 1.2 × 12 = 14.4 m3.
            var wall = new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 12 };
            wall.HLItems.Add(new HLItem { BH = "0401031", MC = "水泥", GG = "P.O42.5", DW = "t", DJ = 450, SL = 0.31 });
            wall.HLItems.Add(new HLItem { BH = "0403001", MC = "中砂", DW = "m3", DJ = 80, SL = 1.2 });
            var floor = new XmItem { BH = "011101001001", MC = "水泥砂浆楼地面", SL = 80 };
            // Same code, name, spec and unit as the wall's cement, so both lines fall into one
            // row: 0.5 × 80 = 40 t, plus 3.72 gives 43.72 t.
            floor.HLItems.Add(new HLItem { BH = "0401031", MC = "水泥", GG = "P.O42.5", DW = "t", DJ = 450, SL = 0.5 });
            // Extra lines go under the floor, so their amounts are multiplied by the floor's 80;
            // callers add a line that differs from the cement in one field to see how the summing
            // keys it.
            foreach (HLItem line in moreFloorLines)
                floor.HLItems.Add(line);
            unit.XmItems.Add(wall);
            unit.XmItems.Add(floor);
            // The document and the active catalog are set before the tab is clicked; the rows the
            // tests expect are those of this unit.
            workspace.Document = document;
            workspace.ActiveCatalog = unit;
            ProjectPagesTests.ClickTab<object>(workspace, "材料汇总");
            // IsType both checks and casts, so a tab that shows another view fails here and not
            // later in the caller.
            return Assert.IsType<MaterialSummaryForm>(workspace.ActiveExpansionView);
        }

        /// <summary>
        /// Reads each cell through GetDisplayText in the tree's column order, so a row compares as
        /// the strings the user sees, e.g. 19674 rather than a double.
        /// </summary>
        private static string[] Row(MaterialSummaryForm view, TreeListNode node)
        {
            return view.OperatingTreeList.Columns.Cast<TreeListColumn>().Select(column => node.GetDisplayText(column)).ToArray();
        }

        /// <summary>
        /// Only top-level nodes are read; Contains then matches a whole row array element by
        /// element, so the order of rows on the page does not matter.
        /// </summary>
        internal static string[][] Rows(MaterialSummaryForm view)
        {
            return view.OperatingTreeList.Nodes.Cast<TreeListNode>().Select(node => Row(view, node)).ToArray();
        }

        [Fact]
        public void MaterialSummaryPage_ShowsTheProjectsMaterialsSummedOverItsItems()
        {
            DocumentWorkspace workspace;
            MaterialSummaryForm view = SummaryOfWallAndFloor(out workspace);
            try
            {
                // The captions are checked in order, which also fixes the index of each value in
                // the row arrays below: 4 is quantity, 5 unit price, 6 total.
                Assert.Equal(new[] { "编码", "名称", "规格", "单位", "数量", "单价", "合价" },
                    view.OperatingTreeList.Columns.Cast<TreeListColumn>().Select(c => c.Caption));
                string[][] rows = Rows(view);
                Assert.Equal(2, rows.Length);
                // Cement: 3.72 + 40 = 43.72 t, and 43.72 × 450 = 19674.
                Assert.Contains(new[] { "0401031", "水泥", "P.O42.5", "t", "43.72", "450", "19674" }, rows);
                // Sand is only in the wall: 1.2 × 12 = 14.4 m3, 14.4 × 80 = 1152; its spec cell is
                // empty because the line has no GG.
                Assert.Contains(new[] { "0403001", "中砂", "", "m3", "14.4", "80", "1152" }, rows);
            }
            finally
            {
                // Runs even when an assertion fails, so the document window the helper opened
                // never outlives the test.
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void SameMaterialInAnotherUnit_IsSummedAsARowOfItsOwn()
        {
            DocumentWorkspace workspace;
            // The extra line matches the cement in code, name and spec but is in kg at 0.45, so it
            // cannot join the t row.
            MaterialSummaryForm view = SummaryOfWallAndFloor(out workspace,
                new HLItem { BH = "0401031", MC = "水泥", GG = "P.O42.5", DW = "kg", DJ = 0.45, SL = 20 });
            try
            {
                string[][] rows = Rows(view);
                Assert.Equal(3, rows.Length);
                Assert.Contains(new[] { "0401031", "水泥", "P.O42.5", "t", "43.72", "450", "19674" }, rows);
                // The kg row: 20 × 80 = 1600 kg, 1600 × 0.45 = 720; the t row beside it is
                // unchanged at 43.72 t.
                Assert.Contains(new[] { "0401031", "水泥", "P.O42.5", "kg", "1600", "0.45", "720" }, rows);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void RefreshedView_SumsTheProjectAnewWithoutCountingItsLinesTwice()
        {
            DocumentWorkspace workspace;
            MaterialSummaryForm view = SummaryOfWallAndFloor(out workspace);
            try
            {
                // The line is added to the model behind the page's back; the rows only show it
                // once RefreshView sums again.
                XmItem floor = workspace.Document.GetXmItems(true, true).Single(item => item.MC == "水泥砂浆楼地面");
                floor.HLItems.Add(new HLItem { BH = "0403001", MC = "中砂", DW = "m3", DJ = 80, SL = 2.3 });

                // The expected sand total counts the wall once: 14.4 + 2.3 × 80 = 14.4 + 184 =
                // 198.4 m3, and 198.4 × 80 = 15872; counting the old rows again would give 212.8.
                view.RefreshView();

                string[][] rows = Rows(view);
                // Still two rows: the new line has the sand's key, so it joins the sand row
                // instead of adding one.
                Assert.Equal(2, rows.Length);
                Assert.Contains(new[] { "0401031", "水泥", "P.O42.5", "t", "43.72", "450", "19674" }, rows);
                Assert.Contains(new[] { "0403001", "中砂", "", "m3", "198.4", "80", "15872" }, rows);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void ExportExcelCommand_WritesTheSummarysColumnsAndRowsToTheChosenFile()
        {
            DocumentWorkspace workspace;
            SummaryOfWallAndFloor(out workspace);
            // A fresh name under the temp folder so runs never collide; the file is deleted in
            // finally.
            string path = Path.Combine(Path.GetTempPath(), "raldaza-clhz-" + Guid.NewGuid().ToString("N") + ".xlsx");
            try
            {
                // The action is made by its command name from the factory, as the menu does, then
                // cast to the page's action type.
                var action = (ClhzViewAction)new WorkspaceActionFactory().NewAction("材料汇总.导出excel", 0);
                // AnswerFileDialog answers the save dialog with path while the using lasts, so
                // PerformAction writes there without user input.
                using (MainWindowTests.AnswerFileDialog(path))
                    action.PerformAction(workspace);

                using (var stream = File.OpenRead(path))
                {
                    // Read back with NPOI's XSSF reader, so the export must be an .xlsx workbook;
                    // the first sheet holds the summary.
                    ISheet sheet = new XSSFWorkbook(stream).GetSheetAt(0);
                    Assert.Equal(new[] { "编码", "名称", "规格", "单位", "数量", "单价", "合价" }, sheet.GetRow(0).Cells.Select(c => c.StringCellValue));
                    // Data rows start at index 1 under the caption row; cement is found by its
                    // name cell, so row order does not matter.
                    IRow cement = Enumerable.Range(1, sheet.LastRowNum).Select(sheet.GetRow).Single(r => r.GetCell(1).StringCellValue == "水泥");
                    // The quantity is a numeric cell, not text; 6 decimal places absorb the
                    // floating-point error of 3.72 + 40.
                    Assert.Equal(43.72, cement.GetCell(4).NumericCellValue, 6);
                    // LastRowNum is zero-based, so 2 means the caption row plus exactly two data
                    // rows.
                    Assert.Equal(2, sheet.LastRowNum);
                }
            }
            finally
            {
                File.Delete(path);
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        /// <summary>
        /// A project from the template whose unit 土建 holds a wall (cement, marked, branded and flagged) with a child
        /// ration (sand, labour, tiles) and a floor (cement, a mixer), saved to path and opened from it in the main
        /// window, the unit chosen.
        /// </summary>
        private static DocumentWorkspace OpenedProject(AppWorkspace app, string path)
        {
            // NewProject makes a project from the template in the shown app; the single-project
            // command then adds the level under which the unit 土建 is created.
            DocumentWorkspace made = MainMenu.NewProject(app);
            CatalogCommandsTests.Run("目录.增加单项工程", made);
            GcCatalog unit = made.ActiveCatalog.Add();
            unit.Name = "土建";
            var wall = new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 12 };
            // The wall's cement carries a change mark, a brand and a special flag, so the three
            // clearing commands have values to clear; the floor's cement carries none.
            wall.HLItems.Add(new HLItem { BH = "0401031", MC = "水泥", GG = "P.O42.5", DW = "t", LB = "材", DJ = 450, SL = 0.31, XGBJ = "460", PPJ = "海螺", ClTsbz = "甲供" });
            // The ration is a child item of the wall; its lines are labour, sand and tiles, the
            // tiles flagged as main material through Lx.
            var ration = new XmItem { BH = "A3-1", MC = "砖墙", SL = 12 };
            ration.HLItems.Add(new HLItem { BH = "0403001", MC = "中砂", DW = "m3", LB = "材", DJ = 80, SL = 1.2 });
            ration.HLItems.Add(new HLItem { BH = "00010101", MC = "综合工日", DW = "工日", LB = "人", DJ = 120, SL = 2.5 });
            ration.HLItems.Add(new HLItem { BH = "0501001", MC = "地砖", GG = "600*600", DW = "m2", LB = "主", Lx = (int)ClLxEnum.主要材料, DJ = 60, SL = 82 });
            wall.XmItems.Add(ration);
            var floor = new XmItem { BH = "011101001001", MC = "水泥砂浆楼地面", SL = 80 };
            floor.HLItems.Add(new HLItem { BH = "0401031", MC = "水泥", GG = "P.O42.5", DW = "t", LB = "材", DJ = 450, SL = 0.5 });
            floor.HLItems.Add(new HLItem { BH = "990101", MC = "灰浆搅拌机", DW = "台班", LB = "机", DJ = 200, SL = 0.4 });
            unit.XmItems.Add(wall);
            unit.XmItems.Add(floor);
            // Saved to path and opened again, so the page works on a document loaded from disk,
            // not on the one built in memory.
            var workspace = ConsumptionJobsTests.SavedAndOpened(app, made, path);
            var catalogs = workspace.Controls.OfType<GcCatalogView>().Single().tlCatalogs;
            // Focusing the unit's node in the catalog tree picks the unit as a user click would.
            catalogs.FocusedNode = catalogs.FindNodeByTag(CatalogCommandsTests.Find(workspace, "土建"));
            return workspace;
        }

        private static HLItem[] Lines(Document document)
        {
            // Walks all items, child items such as the ration included, and flattens their lines
            // in item order.
            return document.GetXmItems(true, true).SelectMany(item => item.HLItems.Cast<HLItem>()).ToArray();
        }

        [Fact]
        public void MarkCommands_FromThePageOfAnOpenedProject_ReachItsLinesUndoAndTheFile()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            // The name ends in the program's project extension so the main window can open the
            // file again.
            string path = Path.Combine(Path.GetTempPath(), "raldaza-" + Guid.NewGuid().ToString("N") + FileExtension.Document_Ex);
            DocumentWorkspace workspace = OpenedProject(app, path);
            // Declared outside try so finally can close the reopened workspace as well.
            DocumentWorkspace opened = null;
            try
            {
                ProjectPagesTests.ClickTab<object>(workspace, "材料汇总");
                var view = (MaterialSummaryForm)workspace.ActiveExpansionView;
                var tree = view.OperatingTreeList;
                // The user clicks the cement row; its 是 cell (HelpCategory, which no column of the built page shows) is set.
                tree.FocusedNode = tree.Nodes.Cast<TreeListNode>().Single(node => (string)node.GetValue("MC") == "水泥");
                tree.SetSelectNodes(true);
                // The row's fields are set on the summary item itself; PPJ gives the
                // brand-clearing command a value to clear on the row.
                ClHzItem cement = view.ClHzList.Single(item => item.MC == "水泥");
                cement.HelpCategory = "是";
                cement.PPJ = "海螺";

                // Four commands run in order on the same selection; each is expected to return
                // true from InvokeAction.
                Assert.True(view.InvokeAction((object)"材料汇总.设置主要材料"));
                Assert.True(view.InvokeAction((object)"材料汇总.清空修改标记"));
                Assert.True(view.InvokeAction((object)"材料汇总.清空品牌名称"));
                Assert.True(view.InvokeAction((object)"材料汇总.清空特殊标识"));

                HLItem[] lines = Lines(workspace.Document);
                // Both cement lines, the wall's and the floor's, are marked because they sum into
                // the one selected row; the tiles line is not, despite its Lx flag.
                Assert.Equal(new[] { "水泥", "水泥" }, lines.Where(line => line.IsMainMaterial).Select(line => line.MC));
                HLItem wallCement = lines.First(line => line.MC == "水泥");
                // The first cement line is the wall's, the only one with marks; all three fields
                // end as empty strings, not null.
                Assert.Equal(new[] { "", "", "" }, new[] { wallCement.XGBJ, wallCement.PPJ, wallCement.ClTsbz });
                // The row's brand parts PPJT and PPJH are cleared along with PPJ.
                Assert.Equal(new[] { "", "", "", "", "" }, new[] { cement.XGBJ, cement.PPJ, cement.PPJT, cement.PPJH, cement.ClTsbz });
                // 清空修改标记 records no step (its body returns none); the other three each record one.
                Assert.Equal(3, workspace.History.UndoStack.Count);
                // The brand step is the middle of the three recorded steps, so it sits at index 1
                // whichever end the stack is read from.
                Assert.Equal("材料汇总.清空品牌名称", workspace.History.UndoStack[1].Name);
                // DirtyFlags shows the document changed before it is saved.
                Assert.True(workspace.Document.DirtyFlags.Dirty);

                // miSave writes to path; Load reads the file into a separate document, independent
                // of the open workspace.
                MainMenu.Click(app, "miSave");
                HLItem[] kept = Lines(DocumentUtils.Load(path));
                Assert.Equal(new[] { "水泥", "水泥" }, kept.Where(line => line.IsMainMaterial).Select(line => line.MC));
                HLItem keptCement = kept.First(line => line.MC == "水泥");
                Assert.Equal(new[] { "", "", "" }, new[] { keptCement.XGBJ, keptCement.PPJ, keptCement.ClTsbz });

                // Undone back to the mark: the lines' marks are taken off again.
                for (int i = 0; i < 3; i++)
                    Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                // The three undos restore both the model lines and the page's rows, so undo
                // reaches the page as well as the document.
                Assert.All(lines, line => Assert.False(line.IsMainMaterial));
                Assert.All(view.ClHzList, item => Assert.False(item.IsMainMaterial));
                // The brand the cement row had is back.
                Assert.Equal("海螺", cement.PPJ);

                // The saved project, opened again, shows cement as its main material on the page.
                ProjectFileJobsTests.CloseView(app, workspace);
                // Cleared so finally does not close the same workspace twice.
                workspace = null;
                // The file still holds the marks saved before the undos, so the reopened page
                // shows cement as main material.
                opened = MainMenu.OpenProject(app, path);
                var catalogs = opened.Controls.OfType<GcCatalogView>().Single().tlCatalogs;
                catalogs.FocusedNode = catalogs.FindNodeByTag(CatalogCommandsTests.Find(opened, "土建"));
                ProjectPagesTests.ClickTab<object>(opened, "材料汇总");
                Assert.Equal(new[] { "水泥" }, ((MaterialSummaryForm)opened.ActiveExpansionView).ClHzList.Where(item => item.IsMainMaterial).Select(item => item.MC));
            }
            finally
            {
                if (workspace != null)
                    ProjectFileJobsTests.CloseView(app, workspace);
                ProjectFileJobsTests.CloseView(app, opened);
                File.Delete(path);
            }
        }

        /// <summary>
        /// Runs the command on the view with the summary row of the named material selected, as the view's button does.
        /// </summary>
        private static IHistoryMemento RunOnRow(string command, MaterialSummaryForm view, DocumentWorkspace workspace, string material)
        {
            var tree = view.OperatingTreeList;
            // Cleared first so only the named row is acted on; Single fails if the name matches no
            // row or more than one.
            tree.Selection.Clear();
            tree.Selection.Add(tree.Nodes.Cast<TreeListNode>().Single(node => ((ClHzItem)tree.GetDataItem(node)).MC == material));
            var action = (ClhzViewAction)new WorkspaceActionFactory().NewAction(command, 0);
            action.View = view;
            // Returns the undo step the command recorded, so callers can check that one was made.
            return action.PerformAction(workspace);
        }

        [Fact]
        public void SetEvaluationMaterial_OnTheSelectedRow_LeavesOnlyItsMaterialMarked()
        {
            DocumentWorkspace workspace;
            MaterialSummaryForm view = MaterialSummaryJobsTests.SummaryOfWallAndFloor(out workspace);
            try
            {
                // Every row starts as an evaluation material, so the result shows the command
                // clearing the rows not selected.
                view.ClHzList.ForEach(item => item.IsEvaluationMaterial = "是");

                Assert.NotNull(RunOnRow("材料汇总.设置评标用主要材料", view, workspace, "中砂"));

                // Afterwards only the selected sand row keeps 是; cement is set to 否, not left
                // empty.
                Assert.Equal("否", view.ClHzList.Single(item => item.MC == "水泥").IsEvaluationMaterial);
                Assert.Equal("是", view.ClHzList.Single(item => item.MC == "中砂").IsEvaluationMaterial);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }
    
        /// <summary>
        /// The consumption page under the bill view of a project whose unit holds a wall with cement and sand, the wall focused.
        /// </summary>
        internal static ConsumeCompositionsFrm ConsumptionOfWall(out DocumentWorkspace workspace, out XmItem wall)
        {
            var document = new Document { GcInfo = new GcInfo { PrName = "教学楼" } };
            GcCatalog unit = document.Add();
            wall = new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 12 };
            // The lines carry only code, name, quantity and price, which is all the consumption
            // page needs to list them.
            wall.HLItems.Add(new HLItem { BH = "0401031", MC = "水泥", SL = 0.31, DJ = 450 });
            wall.HLItems.Add(new HLItem { BH = "0403001", MC = "中砂", SL = 1.2, DJ = 80 });
            unit.XmItems.Add(wall);
            AppStart.Init(null);
            workspace = Global.AppWorkspace.AddNewDocumentWorkspace();
            workspace.Document = document;
            workspace.ActiveCatalog = unit;
            // The bill page 分部分项 is shown and its first node focused, so the consumption page
            // under it lists the wall's lines.
            ProjectPagesTests.ClickTab<object>(workspace, "分部分项");
            var bill = (CalculateDetailView)workspace.ActiveExpansionView;
            bill.tlItems.FocusedNode = bill.tlItems.Nodes[0];
            // The consumption page is found by walking every nested control of the bill view;
            // Single requires exactly one.
            return Descendants(bill).OfType<ConsumeCompositionsFrm>().Single();
        }

        private static System.Collections.Generic.IEnumerable<Control> Descendants(Control control)
        {
            // Depth-first: each child comes before its own descendants, through every level of
            // nesting.
            return control.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(Descendants(child)));
        }

        /// <summary>
        /// Both spellings of the unit must land in the t row, so the expected row is the same for
        /// either.
        /// </summary>
        [Theory]
        [InlineData("10t")]
        [InlineData("１０t")] // full-width digits: the summing keys it as t too
        public void LineInAUnitWithAQuantityPrefix_IsSummedInTheRowsUnit(string unit)
        {
            DocumentWorkspace workspace;
            // 0.1 of 10t is 1 t a unit of the floor (80): with the wall's 0.31 t (of 12) and the floor's 0.5 t the cement row holds 123.72 t.
            MaterialSummaryForm view = MaterialSummaryJobsTests.SummaryOfWallAndFloor(out workspace,
                new HLItem { BH = "0401031", MC = "水泥", GG = "P.O42.5", DW = unit, DJ = 4500, SL = 0.1 });
            try
            {
                // The extra line's 4500 per 10t equals 450 per t, so it joins the 450 row: 3.72 +
                // 40 + 80 = 123.72 t, and 123.72 × 450 = 55674.
                Assert.Contains(new[] { "0401031", "水泥", "P.O42.5", "t", "123.72", "450", "55674" }, MaterialSummaryJobsTests.Rows(view));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        /// <summary>
        /// A project from the template whose unit 土建 holds a wall (cement, sand) and a floor (cement), its 材料汇总
        /// page shown.
        /// </summary>
        private static MaterialSummaryForm Page(out DocumentWorkspace workspace, params HLItem[] moreFloorLines)
        {
            // Unlike SummaryOfWallAndFloor, the project comes from the template in the shown main
            // window and every line carries a category in LB.
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            workspace = MainMenu.NewProject(app);
            CatalogCommandsTests.Run("目录.增加单项工程", workspace);
            GcCatalog unit = workspace.ActiveCatalog.Add();
            unit.Name = "土建";
            var wall = new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 12 };
            wall.HLItems.Add(new HLItem { BH = "0401031", MC = "水泥", GG = "P.O42.5", DW = "t", LB = "材", DJ = 450, SL = 0.31 });
            wall.HLItems.Add(new HLItem { BH = "0403001", MC = "中砂", DW = "m3", LB = "材", DJ = 80, SL = 1.2 });
            var floor = new XmItem { BH = "011101001001", MC = "水泥砂浆楼地面", SL = 80 };
            floor.HLItems.Add(new HLItem { BH = "0401031", MC = "水泥", GG = "P.O42.5", DW = "t", LB = "材", DJ = 450, SL = 0.5 });
            foreach (HLItem line in moreFloorLines)
                floor.HLItems.Add(line);
            unit.XmItems.Add(wall);
            unit.XmItems.Add(floor);
            // The unit is made active before the tab is clicked, so the page is built from it.
            workspace.ActiveCatalog = unit;
            ProjectPagesTests.ClickTab<object>(workspace, "材料汇总");
            return Assert.IsType<MaterialSummaryForm>(workspace.ActiveExpansionView);
        }

        /// <summary> The user clicks the rows named. </summary>
        private static void Select(MaterialSummaryForm view, params string[] names)
        {
            var tree = view.OperatingTreeList;
            tree.Selection.Clear();
            // Each row whose name is listed is focused and added in turn, so the last match stays
            // focused; names that match no row leave the selection empty.
            foreach (TreeListNode node in tree.Nodes.Cast<TreeListNode>().Where(node => names.Contains((string)node.GetValue("MC"))))
            {
                tree.FocusedNode = node;
                tree.Selection.Add(node);
            }
        }

        private static HLItem[] Lines(DocumentWorkspace workspace, string name)
        {
            // The lines named name across all items, in item order; an empty array if there are
            // none.
            return workspace.Document.GetXmItems(true, true).SelectMany(item => item.HLItems.Cast<HLItem>()).Where(line => line.MC == name).ToArray();
        }

        /// <summary>
        /// Runs the command from the page as its button does; the command's dialog is answered by answer, each message box
        /// it shows is closed and its text kept.
        /// </summary>
        internal static List<string> RunAnswered(MaterialSummaryForm view, string command, Action<WindowBase3> answer)
        {
            // Message texts are collected in the order their boxes were closed.
            var shown = new List<string>();
            // A WinForms timer ticks on the UI thread, so it fires inside the modal loop of the
            // command's dialog and can answer it before InvokeAction returns.
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    // Snapshot with ToList because answering or closing a form changes OpenForms
                    // while the loop runs.
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                    {
                        // Dialogs of type WindowBase3 go to answer; the timer keeps ticking, so
                        // answer may run again if the dialog is still open at the next tick.
                        if (form is WindowBase3)
                            answer((WindowBase3)form);
                        else if (form.GetType().Name == "MessageBoxForm")
                        {
                            // The box's text is read from the non-public field msgbox_text by
                            // reflection; when the field is absent the form's title is kept.
                            var text = form.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                            shown.Add(text == null ? form.Text : (string)text.GetValue(form));
                            form.Close();
                        }
                    }
                };
                timer.Start();
                // The timer is disposed when the using ends, right after the command returns, so
                // it cannot answer later windows.
                Assert.True(view.InvokeAction((object)command));
            }
            return shown;
        }

        private static void Choose(WindowBase3 window, string value)
        {
            // The combo box and OK button are found by name anywhere in the window; Single fails
            // if the window lacks either.
            var choice = (ComboBox)window.Controls.Find("cboValue", true).Single();
            // The value must be one of the box's items for the pick to take.
            choice.SelectedItem = value;
            ((Button)window.Controls.Find("btnOK", true).Single()).PerformClick();
        }

        private static void Type(WindowBase3 window, string box, string text)
        {
            // Whatever control the name finds gets the text, a text box or a search control alike,
            // before OK is pressed.
            window.Controls.Find(box, true).Single().Text = text;
            ((Button)window.Controls.Find("btnOK", true).Single()).PerformClick();
        }

        [Fact]
        public void SetSupplyMode_OnTheCementRow_MarksTheRowAndBothCementLines_UndoTakesItOff()
        {
            DocumentWorkspace workspace;
            MaterialSummaryForm view = Page(out workspace);
            try
            {
                // Only the cement row is selected, so sand must stay without a supply mode.
                Select(view, "水泥");
                // Choosing 地材 stores the code 1 on the row and on its lines, not the text.
                RunAnswered(view, "材料汇总.设置供应方式", window => Choose(window, "地材"));

                ClHzItem cement = view.ClHzList.Single(item => item.MC == "水泥");
                Assert.Equal("1", cement.Gyfs);
                // XGBJ records which field changed, as the number of the EnumXgbj member.
                Assert.Equal(((int)ClHzItem.EnumXgbj.供应方式).ToString(), cement.XGBJ);
                // Both cement lines take the mode because together they make up the row.
                Assert.Equal(new[] { "1", "1" }, Lines(workspace, "水泥").Select(line => line.Gyfs));
                Assert.All(Lines(workspace, "中砂"), line => Assert.True(string.IsNullOrEmpty(line.Gyfs)));
                Assert.Equal("材料汇总.设置供应方式", workspace.History.UndoStack.Last().Name);

                // One undo removes the mode from both lines, so the command records one step for
                // all of them.
                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.All(Lines(workspace, "水泥"), line => Assert.True(string.IsNullOrEmpty(line.Gyfs)));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void SetMaterialCategory_ChosenFromTheTemplate_SetsTheSelectedRowsWithoutACategory()
        {
            DocumentWorkspace workspace;
            MaterialSummaryForm view = Page(out workspace);
            try
            {
                Select(view, "中砂");
                RunAnswered(view, "材料汇总.设置材料类别", window => Choose(window, "材"));

                ClHzItem sand = view.ClHzList.Single(item => item.MC == "中砂");
                // The sand row gets 材 and the 材料类别 change mark; the cement row, not selected,
                // keeps a null category.
                Assert.Equal("材", sand.CLLB);
                Assert.Equal(((int)ClHzItem.EnumXgbj.材料类别).ToString(), sand.XGBJ);
                Assert.Null(view.ClHzList.Single(item => item.MC == "水泥").CLLB);
                Assert.Equal("材料汇总.设置材料类别", workspace.History.UndoStack.Last().Name);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void AdjustMarketPrice_ByTenPercent_RaisesEveryRowsPrice_AndMarksItsSource()
        {
            DocumentWorkspace workspace;
            MaterialSummaryForm view = Page(out workspace);
            try
            {
                // Rate 10 means 10 per cent, applied to every row though none is selected: 450 ×
                // 1.1 = 495 and 80 × 1.1 = 88.
                RunAnswered(view, "材料汇总.市场价调整", window => Type(window, "txtRate", "10"));

                ClHzItem cement = view.ClHzList.Single(item => item.MC == "水泥");
                Assert.Equal(495, cement.DJ);
                Assert.Equal(495, cement.市场价);
                // E_UnitPrice names where the price came from; the risk-range case below relies on
                // a row having one.
                Assert.Equal("市场价调整", cement.E_UnitPrice);
                Assert.Equal(88, view.ClHzList.Single(item => item.MC == "中砂").DJ);
                // adjustScj on the page's data records that a market-price adjustment was made.
                Assert.True(view.Data.adjustScj);
                Assert.Equal("材料汇总.市场价调整", workspace.History.UndoStack.Last().Name);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void RiskRange_SetOnAnAdjustedRow_ThenTheContractRange_CountsTheRowsWithARange()
        {
            DocumentWorkspace workspace;
            MaterialSummaryForm view = Page(out workspace);
            try
            {
                Select(view, "水泥");
                RunAnswered(view, "材料汇总.设置风险调差", window => Type(window, "txtFxfw", "5"));
                ClHzItem cement = view.ClHzList.Single(item => item.MC == "水泥");
                // A range of 5 is set on the selected cement row only; sand keeps an empty string,
                // not null.
                Assert.Equal("5", cement.BreakLimit);
                Assert.Equal("", view.ClHzList.Single(item => item.MC == "中砂").BreakLimit);

                // A row whose price was typed (no price source) takes no contract range.
                Select(view, "水泥");
                List<string> shown = RunAnswered(view, "材料汇总.设置风险承包幅度", window => Choose(window, "等于"));
                // Exactly one box is shown, naming 手动录入 as the reason the row was refused.
                Assert.Single(shown);
                Assert.Contains("手动录入", shown[0]);

                // A 0 per cent adjustment leaves the prices as they were but gives the rows a
                // price source, so the contract range can now be set.
                RunAnswered(view, "材料汇总.市场价调整", window => Type(window, "txtRate", "0"));
                Select(view, "水泥");
                shown = RunAnswered(view, "材料汇总.设置风险承包幅度", window => Choose(window, "等于"));
                // The count message reports the one row that has a range; sand has none.
                Assert.Equal(new[] { "共找到1条满足条件的信息" }, shown);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void TaxedPrice_AtThirteenPercent_SetsEachRowsRateAndTaxedPrice()
        {
            DocumentWorkspace workspace;
            MaterialSummaryForm view = Page(out workspace);
            try
            {
                // The step count is taken before the command because its step has no name to look
                // for.
                int steps = workspace.History.UndoStack.Count;
                RunAnswered(view, "材料汇总.计算税后单价", window => Type(window, "txtTax", "13"));

                ClHzItem cement = view.ClHzList.Single(item => item.MC == "水泥");
                Assert.Equal(13, cement.Shuil);
                // 13 per cent on the price: 450 × 1.13 = 508.5, sand 80 × 1.13 = 90.4; every row
                // is set without a selection.
                Assert.Equal(508.5, cement.Sj_Hsj);
                Assert.Equal(90.4, view.ClHzList.Single(item => item.MC == "中砂").Sj_Hsj);
                // The command records an unnamed step (its record is given no text).
                Assert.Equal(steps + 1, workspace.History.UndoStack.Count);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void CustomQuery_ByName_ShowsOnlyTheMatchingRows_AnEmptyQueryShowsAllAgain()
        {
            DocumentWorkspace workspace;
            MaterialSummaryForm view = Page(out workspace);
            try
            {
                // The filter matches part of the name: 砂 finds 中砂 but not 水泥.
                RunAnswered(view, "材料汇总.自定义查询", window => Type(window, "txtFilter", "砂"));
                Assert.Equal(new[] { "中砂" }, view.OperatingTreeList.Nodes.Cast<TreeListNode>().Select(node => (string)node.GetValue("MC")));
                // The expression is kept on the page's data, so an empty query is how it is
                // cleared.
                Assert.Equal("砂", view.Data.FilterExpression);

                RunAnswered(view, "材料汇总.自定义查询", window => Type(window, "txtFilter", ""));
                Assert.Equal(2, view.OperatingTreeList.Nodes.Count);
                Assert.Equal("", view.Data.FilterExpression);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void Find_ByPartOfAName_ShowsTheRowsFound_TextNotFoundSaysSoAndShowsNone()
        {
            DocumentWorkspace workspace;
            MaterialSummaryForm view = Page(out workspace);
            try
            {
                // 水 matches 水泥 only; a find that succeeds shows no message.
                List<string> shown = RunAnswered(view, "材料汇总.查找", window => Type(window, "searchControl", "水"));
                Assert.Empty(shown);
                Assert.Equal(new[] { "水泥" }, view.OperatingTreeList.Nodes.Cast<TreeListNode>().Select(node => (string)node.GetValue("MC")));

                // A unit is found too (t, also 10t).
                RunAnswered(view, "材料汇总.查找", window => Type(window, "searchControl", "m3"));
                Assert.Equal(new[] { "中砂" }, view.OperatingTreeList.Nodes.Cast<TreeListNode>().Select(node => (string)node.GetValue("MC")));

                // A find with no match still replaces the rows, leaving none, and tells the user
                // so.
                shown = RunAnswered(view, "材料汇总.查找", window => Type(window, "searchControl", "钢筋"));
                Assert.Equal(new[] { "没有找到满足条件的信息。" }, shown);
                Assert.Equal(0, view.OperatingTreeList.Nodes.Count);

                // The page summed anew keeps the search.
                view.Data.InitData();
                Assert.Equal(0, view.OperatingTreeList.Nodes.Count);
                // An empty search brings back every row.
                RunAnswered(view, "材料汇总.查找", window => Type(window, "searchControl", ""));
                Assert.Equal(2, view.OperatingTreeList.Nodes.Count);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void BatchSelect_ByShareOfTheAmount_PicksTheRowsAtOrAboveIt()
        {
            DocumentWorkspace workspace;
            MaterialSummaryForm view = Page(out workspace);
            try
            {
                // Cement 43.72 t x 450 = 19674 of 20826 (94 %), sand 14.4 m3 x 80 = 1152 (6 %).
                RunAnswered(view, "材料汇总.批量选择", window => Type(window, "txtClp", "50"));

                // Cement's share of the total is above 50 and sand's below it, so only cement is
                // picked.
                Assert.True(view.ClHzList.Single(item => item.MC == "水泥").选中);
                Assert.False(view.ClHzList.Single(item => item.MC == "中砂").选中);
                // The typed rate is kept as text in AdjustClp, and a batch selection alone leaves
                // isFilterCl false.
                Assert.Equal("50", view.Data.AdjustClp);
                Assert.False(view.Data.isFilterCl);
                Assert.Equal("材料汇总.批量选择", workspace.History.UndoStack.Last().Name);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void MarketPriceEqualsInfoPrice_OnAnAdjustedRow_TakesTheAdjustedPrice_AndTheInfoPriceAsMarketPrice()
        {
            DocumentWorkspace workspace;
            MaterialSummaryForm view = Page(out workspace);
            try
            {
                // The row is adjusted first, since the case is that of an adjusted row.
                RunAnswered(view, "材料汇总.市场价调整", window => Type(window, "txtRate", "10"));
                ClHzItem cement = view.ClHzList.Single(item => item.MC == "水泥");
                // The adjusted price and the information price, which no column of the page shows.
                cement.UnitPrice214 = 480;
                cement.Xxj = 430;
                int steps = workspace.History.UndoStack.Count;

                Select(view, "水泥");
                // No box is shown; the answer does nothing because the command opens no dialog.
                Assert.Empty(RunAnswered(view, "材料汇总.市场价等于信息价", window => { }));

                // UnitPrice and UnitPrice市场价 take the adjusted 480, while 市场价 takes the
                // information price 430.
                Assert.Equal(480, cement.UnitPrice市场价);
                Assert.Equal(480, cement.UnitPrice);
                Assert.Equal(430, cement.市场价);
                // Sand was not selected, so its UnitPrice stays 0.
                Assert.Equal(0, view.ClHzList.Single(item => item.MC == "中砂").UnitPrice);
                Assert.Equal(steps + 1, workspace.History.UndoStack.Count);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void MachineTable_ListsTheMachines_APriceChangedAndImportedReachesTheRowAndItsLine()
        {
            DocumentWorkspace workspace;
            // A machine line on the floor gives the machine table its one row.
            MaterialSummaryForm view = Page(out workspace, new HLItem { BH = "990101", MC = "灰浆搅拌机", DW = "台班", LB = "机", DJ = 200, SL = 0.4 });
            RaldaZa.QD2013.材料汇总.WpfWindowHost host = null;
            try
            {
                // The window opens without blocking, so InvokeAction returns and the host is then
                // found among the open forms.
                Assert.True(view.InvokeAction((object)"材料汇总.机械一体化"));
                host = Application.OpenForms.OfType<RaldaZa.QD2013.材料汇总.WpfWindowHost>().Single();
                Assert.Equal("机械与配套材料一体化表格批量修改与导入", host.Text);
                var grid = (DataGridView)host.Controls.Find("gridMachines", true).Single();
                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal("灰浆搅拌机", grid.Rows[0].Cells["MC"].Value);

                // The price is typed as text into the grid cell; import writes 220 back to the
                // summary row and to the machine line.
                grid.Rows[0].Cells["DJ"].Value = "220";
                ((Button)host.Controls.Find("btnImport", true).Single()).PerformClick();

                Assert.Equal(220, view.ClHzList.Single(item => item.MC == "灰浆搅拌机").DJ);
                Assert.Equal(220, Lines(workspace, "灰浆搅拌机").Single().DJ);
                // Cement stays at 450: only the machines listed in the table are imported.
                Assert.Equal(450, Lines(workspace, "水泥").First().DJ);
            }
            finally
            {
                // The host stays open after the command, so finally closes it.
                if (host != null)
                    host.Close();
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void Filter_AfterABatchSelection_ShowsThePickedRows_RunAgainShowsAll()
        {
            DocumentWorkspace workspace;
            MaterialSummaryForm view = Page(out workspace);
            try
            {
                // Batch selection at 50 picks cement only, as in the batch-selection case above.
                RunAnswered(view, "材料汇总.批量选择", window => Type(window, "txtClp", "50"));

                Assert.True(view.InvokeAction((object)"材料汇总.过滤"));
                Assert.Equal(new[] { "水泥" }, view.OperatingTreeList.Nodes.Cast<TreeListNode>().Select(node => (string)node.GetValue("MC")));
                // GetMenuTitle is static, so the filter state it reports is shared; running 过滤 a
                // second time puts the title back to 过滤 for whatever runs next.
                Assert.Equal("取消过滤", RaldaZa.QD2013.材料汇总.Actions.ClhzViewAction.GetMenuTitle("材料汇总.过滤"));

                Assert.True(view.InvokeAction((object)"材料汇总.过滤"));
                Assert.Equal(2, view.OperatingTreeList.Nodes.Count);
                Assert.Equal("过滤", RaldaZa.QD2013.材料汇总.Actions.ClhzViewAction.GetMenuTitle("材料汇总.过滤"));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void CostAnalysis_OfAnAdjustedRowWithABrand_KeepsTheBrandsPricesOnOk()
        {
            DocumentWorkspace workspace;
            MaterialSummaryForm view = Page(out workspace);
            try
            {
                RunAnswered(view, "材料汇总.市场价调整", window => Type(window, "txtRate", "10"));
                ClHzItem cement = view.ClHzList.Single(item => item.MC == "水泥");
                // The brand column (brand|row key), which no column of the page shows.
                cement.PPJH = "海螺|0401031";

                // Only cement is selected, so sand's PPJT stays null.
                Select(view, "水泥");
                RunAnswered(view, "材料汇总.成本分析", window =>
                {
                    // The dialog must be the cost-analysis form; OK is pressed without changing
                    // anything in it.
                    Assert.IsType<FrmCostAnalyse>(window);
                    ((Button)window.Controls.Find("btnOK", true).Single()).PerformClick();
                });

                // No row has the key "0401031" alone, so the brand's price is 0.
                Assert.Equal("0", cement.PPJH);
                // PPJT joins brand, row key and the brand's price with a vertical bar.
                Assert.Equal("海螺|0401031|0", cement.PPJT);
                Assert.Null(view.ClHzList.Single(item => item.MC == "中砂").PPJT);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void ReplaceBrandPrice_OnABrandedRow_TakesThePriceOfTheSameNamedRowWithoutABrand_UndoPutsItBack()
        {
            DocumentWorkspace workspace;
            // A second cement line with spec P.O32.5 and code 0401032 makes a second cement row
            // priced 400, the unbranded row of the same name.
            MaterialSummaryForm view = Page(out workspace, new HLItem { BH = "0401032", MC = "水泥", GG = "P.O32.5", DW = "t", LB = "材", DJ = 400, SL = 1 });
            try
            {
                // The branded row is the P.O42.5 one; its brand is set on the row itself.
                ClHzItem branded = view.ClHzList.Single(item => item.MC == "水泥" && item.GG == "P.O42.5");
                branded.PPJ = "海螺";
                // The replacing row's unit price, which no column of the page shows.
                view.ClHzList.Single(item => item.GG == "P.O32.5").UnitPrice = 400;

                Select(view, "水泥");
                // Both cement rows are selected by name, then the branded one is focused; it is
                // that row whose price is replaced.
                view.OperatingTreeList.FocusedNode = view.OperatingTreeList.FindNodeByTag(branded);
                Assert.True(view.InvokeAction((object)"材料汇总.替换品牌价"));

                Assert.Equal(400, branded.UnitPrice);
                Assert.Equal(400, branded.UnitPrice市场价);
                Assert.Equal(((int)ClHzItem.EnumXgbj.替换B).ToString(), branded.XGBJ);
                // All three cement lines read 400: the two P.O42.5 lines take it and the P.O32.5
                // line already had it; sand stays at 80.
                Assert.Equal(new double[] { 400, 400, 400 }, Lines(workspace, "水泥").Select(line => line.DJ));
                Assert.Equal(80, Lines(workspace, "中砂").Single().DJ);
                Assert.Equal("材料汇总.替换品牌价", workspace.History.UndoStack.Last().Name);

                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                // One undo puts the two P.O42.5 lines back to 450.
                Assert.Equal(new double[] { 450, 450, 400 }, Lines(workspace, "水泥").Select(line => line.DJ));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        /// <summary>
        /// Runs the command from the page as its button does, the user answering Yes to each question it asks.
        /// </summary>
        private static void RunAnsweredYes(MaterialSummaryForm view, string command)
        {
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    // Each visible message box is given DialogResult Yes, which closes a modal box
                    // with that answer.
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name == "MessageBoxForm").ToList())
                        form.DialogResult = DialogResult.Yes;
                };
                timer.Start();
                Assert.True(view.InvokeAction((object)command));
            }
        }

        [Fact]
        public void MergeMaterials_OfTwoCementRows_LeavesOneRowWithBothQuantities_AndKeepsTheRowsBefore()
        {
            DocumentWorkspace workspace;
            // An extra cement line with its own code 0401033 and price 460 makes a second cement
            // row of the same name, spec and unit.
            MaterialSummaryForm view = Page(out workspace, new HLItem { BH = "0401033", MC = "水泥", GG = "P.O42.5", DW = "t", LB = "材", DJ = 460, SL = 0.2 });
            try
            {
                Assert.Equal(2, view.ClHzList.Count(item => item.MC == "水泥"));
                Select(view, "水泥");
                RunAnsweredYes(view, "材料汇总.合并材料");

                // Both sides are sorted, so only the set of visible names is checked: one cement
                // row and sand.
                Assert.Equal(new[] { "水泥", "中砂" }.OrderBy(n => n), view.OperatingTreeList.Nodes.Cast<TreeListNode>().Select(node => (string)node.GetValue("MC")).OrderBy(n => n));
                ClHzItem merged = view.ClHzList.Single(item => item.MC == "水泥" && item.Visible);
                // 59.72 = 43.72 t of the first row plus 0.2 × 80 = 16 t of the second.
                Assert.Equal(59.72, merged.SL, 6);
                // The merged row holds all three cement lines: the wall's, the floor's and the
                // extra floor line.
                Assert.Equal(3, merged.hlItems.Count);
                Assert.Equal("根据《辅材含量》计算", merged.Gclname);
                // ClHllist keeps one line coded OriginHL whose content holds the two rows before
                // the merge, and that list is one of the merged row's children.
                HLItem before = merged.ClHllist.hlItems.Single();
                Assert.Equal(HLItem.OriginHL, before.BH);
                Assert.Equal(2, before.DecDatacontent.Children.Single().Children.Count);
                Assert.Contains(merged.ClHllist, merged.Children);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void Delete_TheSandRow_MarksItsLineDeletedAndHidesTheRow_UndoBringsThemBack()
        {
            DocumentWorkspace workspace;
            MaterialSummaryForm view = Page(out workspace);
            try
            {
                Select(view, "中砂");
                Assert.True(view.InvokeAction((object)"材料汇总.删除"));

                // The line stays in its item, flagged Deleted, so Lines still finds it.
                Assert.True(Lines(workspace, "中砂").Single().Deleted);
                Assert.All(Lines(workspace, "水泥"), line => Assert.False(line.Deleted));
                Assert.Equal(new[] { "水泥" }, view.OperatingTreeList.Nodes.Cast<TreeListNode>().Select(node => (string)node.GetValue("MC")));
                Assert.Equal("材料汇总.删除", workspace.History.UndoStack.Last().Name);
                // IsModified shows the document changed.
                Assert.True(workspace.Document.IsModified);

                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.False(Lines(workspace, "中砂").Single().Deleted);
                // Undo clears the flag and the page lists both rows again.
                Assert.Equal(2, view.OperatingTreeList.Nodes.Count);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void ContractorMaterialList_ReplacesTheChosenRowByTheChosenMaterial_InTheRowAndItsLines()
        {
            DocumentWorkspace workspace;
            // A coarse-sand line on the floor gives the dialog a material to replace the sand
            // with.
            MaterialSummaryForm view = Page(out workspace, new HLItem { BH = "0403002", MC = "粗砂", DW = "m3", LB = "材", DJ = 90, SL = 0.5 });
            try
            {
                using (var timer = new Timer { Interval = 50 })
                {
                    timer.Tick += (sender, e) =>
                    {
                        // The dialog is looked for on each tick; the timer stops on first sight so
                        // the dialog is answered once.
                        var dialog = Application.OpenForms.OfType<ReClhz_承包人提供的主要材料和设备清单Dialog>().FirstOrDefault(f => f.Visible);
                        if (dialog == null) return;
                        timer.Stop();
                        var rows = (ListBox)dialog.Controls.Find("lstRows", true).Single();
                        // Both lists hold ClhzReplaceRow entries: sand is chosen in the rows list,
                        // coarse sand in the materials list.
                        rows.SelectedItem = rows.Items.Cast<ClhzReplaceRow>().Single(row => row.Item.MC == "中砂");
                        var materials = (ListBox)dialog.Controls.Find("lstMaterials", true).Single();
                        materials.SelectedItem = materials.Items.Cast<ClhzReplaceRow>().Single(row => row.Item.MC == "粗砂");
                        ((Button)dialog.Controls.Find("btnOK", true).Single()).PerformClick();
                    };
                    timer.Start();
                    Assert.True(view.InvokeAction((object)"材料汇总.承包人提供的主要材料和设备清单"));
                }

                // No line is named sand any more: the wall's sand line now reads coarse sand with
                // its code and price 90.
                Assert.Empty(Lines(workspace, "中砂"));
                HLItem[] coarse = Lines(workspace, "粗砂");
                Assert.Equal(2, coarse.Length);
                Assert.All(coarse, line => Assert.Equal(new object[] { "0403002", 90.0 }, new object[] { line.BH, line.DJ }));
                Assert.Equal(2, view.ClHzList.Count(item => item.MC == "粗砂"));
                // The step's name begins with the number of rows replaced.
                Assert.StartsWith("替换材料(1条被替换.", workspace.History.UndoStack.Last().Name);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        /// <summary> Runs 材料汇总.批量替换材料, its dialog answered: the sand row replaced by coarse sand. </summary>
        private static void RunAnsweredReplace(MaterialSummaryForm view)
        {
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    // Same answering as for the contractor list, here for ReplaceMaterialsDialog.
                    var dialog = Application.OpenForms.OfType<ReplaceMaterialsDialog>().FirstOrDefault(f => f.Visible);
                    if (dialog == null) return;
                    timer.Stop();
                    var rows = (ListBox)dialog.Controls.Find("lstRows", true).Single();
                    rows.SelectedItem = rows.Items.Cast<ClhzReplaceRow>().Single(row => row.Item.MC == "中砂");
                    var materials = (ListBox)dialog.Controls.Find("lstMaterials", true).Single();
                    materials.SelectedItem = materials.Items.Cast<ClhzReplaceRow>().Single(row => row.Item.MC == "粗砂");
                    ((Button)dialog.Controls.Find("btnOK", true).Single()).PerformClick();
                };
                timer.Start();
                Assert.True(view.InvokeAction((object)"材料汇总.批量替换材料"));
            }
        }

        [Fact]
        public void BatchReplaceMaterial_ByAnOwnMaterial_ReplacesTheChosenRowAndItsLines_WithoutOwnMaterialsStops()
        {
            DocumentWorkspace workspace;
            MaterialSummaryForm view = Page(out workspace, new HLItem { BH = "0403002", MC = "粗砂", DW = "m3", LB = "材", DJ = 90, SL = 0.5 });
            try
            {
                // Without the project's own materials the command stops, changing nothing.
                int steps = workspace.History.UndoStack.Count;
                RunAnsweredReplace(view);
                Assert.Single(Lines(workspace, "中砂"));
                // The undo count equals the count before, so no step was recorded.
                Assert.Equal(steps, workspace.History.UndoStack.Count);

                // The own-materials entry maps the coarse-sand summary row to an own-material item
                // typed 甲供 and is added to the list on the page's data.
                var own = new DwZyClSbItemReplace();
                own.ClItemReplace.Add(view.ClHzList.Single(item => item.MC == "粗砂"), new RaldaZa.QD2013.Model.材料.DwZyClSbItem { MC = "粗砂", TypeName = "甲供" });
                view.Data.Items.DwZyClSbItemsList.GetItemList().ItemList.Add(own);
                RunAnsweredReplace(view);
                Assert.Empty(Lines(workspace, "中砂"));
                HLItem[] coarse = Lines(workspace, "粗砂");
                Assert.Equal(2, coarse.Length);
                Assert.All(coarse, line => Assert.Equal(new object[] { "0403002", 90.0 }, new object[] { line.BH, line.DJ }));
                Assert.Equal(2, view.ClHzList.Count(item => item.MC == "粗砂"));
                Assert.StartsWith("替换材料(1条被替换.", workspace.History.UndoStack.Last().Name);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void BatchReplaceCode_OfTheSand_GivesItsLineTheNewCodeAndCategory_UndoPutsThemBack()
        {
            DocumentWorkspace workspace;
            MaterialSummaryForm view = Page(out workspace);
            try
            {
                using (var timer = new Timer { Interval = 50 })
                {
                    timer.Tick += (sender, e) =>
                    {
                        // The dialog's boxes are set directly: the old code, the new code and the
                        // category the line takes.
                        var dialog = Application.OpenForms.OfType<InputNewBhDialog>().FirstOrDefault(f => f.Visible);
                        if (dialog == null) return;
                        timer.Stop();
                        dialog.txtOldBh.Text = "0403001";
                        dialog.txtNewBh.Text = "0403009";
                        dialog.txtLb.Text = "主";
                        ((Button)dialog.Controls.Find("btnOK", true).Single()).PerformClick();
                    };
                    timer.Start();
                    Assert.True(view.InvokeAction((object)"材料汇总.批量替换编码"));
                }

                HLItem sand = Lines(workspace, "中砂").Single();
                // Only the sand line has the old code, so only it changes; the row's code follows.
                Assert.Equal(new[] { "0403009", "主" }, new[] { sand.BH, sand.LB });
                Assert.Equal("0403009", view.ClHzList.Single(item => item.MC == "中砂").BH);
                Assert.All(Lines(workspace, "水泥"), line => Assert.Equal("0401031", line.BH));
                // The step name counts the lines changed and shows both codes.
                Assert.Equal("1条清单替换完成(0403001->0403009)", workspace.History.UndoStack.Last().Name);

                // Undo restores both code and category; redo applies them again to the same line
                // object.
                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.Equal(new[] { "0403001", "材" }, new[] { sand.BH, sand.LB });
                Assert.True(WorkspaceRunnerTests.Run("工程.重做", workspace));
                Assert.Equal(new[] { "0403009", "主" }, new[] { sand.BH, sand.LB });
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void SupplementaryCode_GivesTheRowWithoutACodeTheFirstFreeBcCode_InTheRowAndItsLines()
        {
            DocumentWorkspace workspace;
            // One line has an empty code and one already uses BC001, so the first free code is
            // BC002.
            MaterialSummaryForm view = Page(out workspace,
                new HLItem { BH = "", MC = "自拌砂浆", DW = "m3", LB = "材", DJ = 200, SL = 2 },
                new HLItem { BH = "BC001", MC = "补充石材", DW = "m2", LB = "材", DJ = 90, SL = 3 });
            try
            {
                // The command runs without a selection; only the row without a code changes.
                Assert.True(view.InvokeAction((object)"材料汇总.补充编码"));

                Assert.Equal("BC002", view.ClHzList.Single(item => item.MC == "自拌砂浆").BH);
                Assert.Equal("BC002", Lines(workspace, "自拌砂浆").Single().BH);
                Assert.Equal("BC001", Lines(workspace, "补充石材").Single().BH);
                Assert.Equal(new[] { "0401031", "0401031" }, Lines(workspace, "水泥").Select(line => line.BH));
                // The step is a SingleCmdMemento whose before-object is the open document itself
                // and whose after-object is a document whose Clhz list has as many rows as the
                // page.
                var memento = Assert.IsType<SingleCmdMemento>(workspace.History.UndoStack.Last());
                Assert.Same(workspace.Document, memento.Object_pre);
                Assert.Equal(view.ClHzList.Count, ((Document)memento.Object_after).Clhz.Count);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void NewProjectsLineUnderARation_IsSummedAsItsQuantityTimesTheRations()
        {
            // The ration's quantity (2) is its own amount of work within the item (10); its line holds 3 a unit of it.
            DocumentWorkspace workspace = ProjectCalculationTests.NewProjectWithItems(out GcCatalog unit);
            try
            {
                ProjectCalculationTests.Item(unit, "010101001001", 10, 2, "材料", 3.0, 50.0);
                ProjectPagesTests.ClickTab<object>(workspace, "材料汇总");

                // The row holds 3 × 2 = 6 at 50: the line is multiplied by the ration's 2 and not
                // again by the item's 10.
                ClHzItem row = Assert.IsType<MaterialSummaryForm>(workspace.ActiveExpansionView).ClHzList.Single();
                Assert.Equal(new double[] { 6, 50 }, new[] { row.SL, row.DJ });
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }
        [Fact]
        public void MarketPriceSetting_TypedForTheSelectedCementRow_SetsTheRowAndItsLines_UndoPutsThemBack()
        {
            DocumentWorkspace workspace;
            MaterialSummaryForm view = Page(out workspace);
            try
            {
                Select(view, "水泥");
                // Runs the command and answers the ScjSzForm it opens.
                DialogJobsTests.RunAnswered<ScjSzForm>(() => Assert.True(view.InvokeAction((object)"材料汇总.市场价设置")), form =>
                {
                    // Only the selected row is listed; the user types its price and presses OK.
                    TreeListNode row = form.treeList1.Nodes.Cast<TreeListNode>().Single();
                    Assert.Equal("水泥", row.GetValue(2));
                    // Column 4 holds the price, typed as text.
                    row.SetValue(4, "520");
                    ((Button)form.Controls.Find("btnOk", true).Single()).PerformClick();
                });

                Assert.Equal(520, view.ClHzList.Single(item => item.MC == "水泥").DJ);
                // The typed price reaches both cement lines; sand stays at 80.
                Assert.Equal(new double[] { 520, 520 }, Lines(workspace, "水泥").Select(line => line.DJ));
                Assert.Equal(80, Lines(workspace, "中砂").Single().DJ);
                Assert.Equal("材料汇总.市场价设置", workspace.History.UndoStack.Last().Name);

                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                // Undo puts both lines back to 450.
                Assert.Equal(new double[] { 450, 450 }, Lines(workspace, "水泥").Select(line => line.DJ));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void RowTool_OnTheSelectedCementRow_SetsItsColourAndCategoryOnItsLines_UndoTakesTheCategoryOff()
        {
            DocumentWorkspace workspace;
            MaterialSummaryForm view = SummaryOfWallAndFloor(out workspace);
            try
            {
                var tree = view.OperatingTreeList;
                tree.FocusedNode = tree.Nodes.Cast<TreeListNode>().Single(node => (string)node.GetValue("MC") == "水泥");
                // Only cement is selected; sand's line must keep its colour and category.
                tree.SetSelectNodes(true);
                HLItem[] cement = workspace.Document.GetXmItems(true, true).SelectMany(item => item.HLItems.Cast<HLItem>()).Where(line => line.MC == "水泥").ToArray();
                HLItem sand = workspace.Document.GetXmItems(true, true).SelectMany(item => item.HLItems.Cast<HLItem>()).Single(line => line.MC == "中砂");

                // The user opens the row tool and picks blue in its colour box.
                ColorTagFrm tool = ColorTagFrm.GetInstance(view.OperatingTreeList);
                tool.Init(Global.AppWorkspace as Form, 120, 120, workspace);
                var colour = (DevExpress.XtraEditors.ColorEdit)tool.Controls.Find("colorEdit1", true).Single();
                colour.Color = System.Drawing.Color.Blue;
                // The colour is applied when the edit is clicked; OnClick is protected, so it is
                // invoked by reflection.
                typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(colour, new object[] { EventArgs.Empty });
                // RowColor holds the ARGB value; both cement lines take blue and sand keeps 0.
                Assert.Equal(new[] { System.Drawing.Color.Blue.ToArgb(), System.Drawing.Color.Blue.ToArgb() }, cement.Select(line => line.RowColor));
                Assert.Equal(0, sand.RowColor);

                // Opened again, the user picks the category 小计符号 (index 2) from its list.
                tool.Init(Global.AppWorkspace as Form, 120, 120, workspace);
                ((DevExpress.XtraEditors.ComboBoxEdit)tool.Controls.Find("comboBoxEdit2", true).Single()).SelectedIndex = 2;
                Assert.Equal(new[] { 2, 2 }, cement.Select(line => line.RowSymbol));
                Assert.Equal(0, sand.RowSymbol);

                // One undo takes off the category, the last change, while the blue colour stays.
                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.Equal(new[] { 0, 0 }, cement.Select(line => line.RowSymbol));
                Assert.Equal(new[] { System.Drawing.Color.Blue.ToArgb(), System.Drawing.Color.Blue.ToArgb() }, cement.Select(line => line.RowColor));
                tool.Close();
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void AutoSetZyclSb_SetsTheChosenRatioOnTheProjectsLines_ButNotOnOwnerSuppliedOnes()
        {
            DocumentWorkspace workspace;
            // A main-material pipe with SHDJ 8 and SHXXJ 10, whose XjDj is checked after the ratio
            // is set.
            var pipe = new HLItem { BH = "1701001", MC = "PPR给水管", GG = "DN20", DW = "m", LB = "主", DJ = 8, SL = 10, SHDJ = 8, SHXXJ = 10 };
            Page(out workspace, pipe);
            HLItem ownerSupplied = Lines(workspace, "中砂").Single();
            // The sand line is marked owner-supplied, so the ratio must skip it.
            ownerSupplied.Is甲供材料 = true;
            var form = new AutoSetZyclSbForm { DocumentWorkspace = workspace };
            try
            {
                form.Show();
                // A ratio that is no whole number is refused with a message.
                form.Controls.Find("edtBL", true).Single().Text = "";
                using (var timer = new Timer { Interval = 50 })
                {
                    timer.Tick += (sender, e) =>
                    {
                        // A box that shows is closed by its first button.
                        Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                        if (box != null)
                            box.Controls.OfType<Button>().First().PerformClick();
                    };
                    timer.Start();
                    ((Button)form.Controls.Find("btnSet", true).Single()).PerformClick();
                }
                // The refused ratio left the pipe's ratio at 0.
                Assert.Equal(0, pipe.sbbl);
                form.Controls.Find("edtBL", true).Single().Text = "40";
                ((RadioButton)form.Controls.Find("rbnJZJequalXXJ", true).Single()).Checked = true;
                ((Button)form.Controls.Find("btnSet", true).Single()).PerformClick();

                // 40 reaches the cement lines and the pipe; with rbnJZJequalXXJ checked the pipe's
                // XjDj becomes its SHXXJ of 10.
                Assert.All(Lines(workspace, "水泥").Concat(new[] { pipe }), line => Assert.Equal(40, line.sbbl));
                Assert.Equal(10, pipe.XjDj);
                Assert.Equal(0, ownerSupplied.sbbl);
                // The summary rows kept in the document cache under CACHE_ZYCLHZLIST take the
                // ratio too.
                var summary = workspace.CurrentDocumentWorkStation.DocumentCache.GetObject<List<ClHzItem>>(RaldaZa.QD2013.QDBusiness.Define.CACHE_ZYCLHZLIST);
                Assert.Equal(40, summary.Single(row => row.BH == "1701001").sbbl);
                // After setting, the form is closed or hidden.
                Assert.True(form.IsDisposed || !form.Visible);
            }
            finally
            {
                form.Dispose();
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void AutoSetZyclSb_WithRatioZero_ClearsTheRatioOfLikeLinesAndOfTheSummaryRows()
        {
            DocumentWorkspace workspace;
            // The pipe, both cement lines and the cached summary row all start at 30.
            var pipe = new HLItem { BH = "1701001", MC = "PPR给水管", GG = "DN20", DW = "m", LB = "主", DJ = 8, SL = 10, SHDJ = 8, SHXXJ = 10, sbbl = 30 };
            Page(out workspace, pipe);
            HLItem[] cement = Lines(workspace, "水泥");
            foreach (HLItem line in cement)
                line.sbbl = 30;
            var summary = workspace.CurrentDocumentWorkStation.DocumentCache.GetObject<List<ClHzItem>>(RaldaZa.QD2013.QDBusiness.Define.CACHE_ZYCLHZLIST);
            // The cached summary list holds a single row here.
            summary.Single().sbbl = 30;
            var form = new AutoSetZyclSbForm { DocumentWorkspace = workspace };
            try
            {
                form.Show();
                form.Controls.Find("edtBL", true).Single().Text = "0";
                ((Button)form.Controls.Find("btnSet", true).Single()).PerformClick();

                // The first cement line clears the ratio of its like line; a zero target is not set on the line itself.
                Assert.Equal(0, cement[1].sbbl);
                // The cached row is cleared to 0 as well.
                Assert.Equal(0, summary.Single().sbbl);
                // With the ratio cleared the summary's XjDj is 8, the same as the pipe's SHDJ.
                Assert.Equal(8, summary.Single().XjDj);
            }
            finally
            {
                form.Dispose();
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void MaterialItemsWindow_ListsTheItemsUsingTheMaterialWithItsConsumption_ExportWritesThemToAnXlsFile()
        {
            DocumentWorkspace workspace;
            MaterialSummaryForm view = SummaryOfWallAndFloor(out workspace);
            // The export writes under the folder 工料文件 beside the program; finally deletes it.
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "工料文件");
            try
            {
                ClHzItem cement = view.ClHzList.Single(item => item.MC == "水泥");
                using (var form = new HzclXgdeForm { SelectItem = cement, DocumentWorkspace = workspace })
                {
                    form.Band();
                    form.Show();
                    TreeList tree = form.treeListHzclXgde;
                    // Only the first five columns are compared, as display text.
                    Func<TreeListNode, string[]> row = node => tree.Columns.Cast<TreeListColumn>().Take(5).Select(c => node.GetDisplayText(c)).ToArray();
                    // The parent is the cement row with 43.72 t; each child is an item using it
                    // with its quantity and its cement: 0.31 × 12 = 3.72 and 0.5 × 80 = 40.
                    Assert.Equal(new[] { "0401031", "水泥", "t", "43.72", "" }, row(tree.Nodes[0]));
                    Assert.Equal(new[] { new[] { "010401003001", "实心砖墙", "", "12", "3.72" }, new[] { "011101001001", "水泥砂浆楼地面", "", "80", "40" } },
                        tree.Nodes[0].Nodes.Cast<TreeListNode>().Select(row).ToArray());

                    ((Button)form.Controls.Find("btnExportExcel", true).Single()).PerformClick();
                }

                // The exported file is the one .xls found anywhere under the folder; Single fails
                // if there are more.
                string file = Directory.GetFiles(folder, "*.xls", SearchOption.AllDirectories).Single();
                using (var stream = File.OpenRead(file))
                {
                    // HSSF reads the older binary .xls format, not .xlsx.
                    ISheet sheet = new NPOI.HSSF.UserModel.HSSFWorkbook(stream).GetSheetAt(0);
                    Assert.Equal("工料编制依据表", sheet.GetRow(0).GetCell(0).StringCellValue);
                    // Row 3 begins the first material: its number, code, name and unit, all as
                    // text.
                    Assert.Equal(new[] { "1", "0401031", "水泥", "t" }, Enumerable.Range(0, 4).Select(i => sheet.GetRow(3).GetCell(i).StringCellValue));
                    // Row 5 column 4 holds the floor's 40 as a number.
                    Assert.Equal(40, sheet.GetRow(5).GetCell(4).NumericCellValue, 6);
                }
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void MaterialSearchWindow_FindsTheRowsByName_SetMainMaterialMarksTheCheckedRow()
        {
            DocumentWorkspace workspace;
            MaterialSummaryForm view = SummaryOfWallAndFloor(out workspace);
            try
            {
                // The search window is built from the workspace, not from the page.
                using (var form = new 材料搜索过滤窗体(workspace))
                {
                    form.Show();
                    Func<string, Control> find = name => form.Controls.Find(name, true).Single();
                    ((CheckBox)find("chkMc")).Checked = true;
                    // Name search is turned on and 水泥 typed, so only the cement row is found.
                    find("txtMc").Text = "水泥";
                    ((Button)find("btnFind")).PerformClick();
                    var tree = (TreeList)find("treeListClHz");
                    Assert.Equal(new object[] { "水泥" }, tree.Nodes.Cast<TreeListNode>().Select(n => n.GetDisplayText("MC")));

                    // The found row is checked, then btnSetZycl marks it as main material; any
                    // message box is closed by its first button.
                    tree.Nodes[0].Checked = true;
                    using (var timer = new Timer { Interval = 50 })
                    {
                        timer.Tick += (sender, e) =>
                        {
                            Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                            if (box != null)
                                box.Controls.OfType<Button>().First().PerformClick();
                        };
                        timer.Start();
                        form.Controls.Find("toolStrip1", true).OfType<ToolStrip>().Single().Items["btnSetZycl"].PerformClick();
                    }
                }
                // IsZycl is read on the page's own rows, so the window's change reaches the page.
                Assert.Equal(new[] { "水泥" }, view.ClHzList.Where(item => item.IsZycl).Select(item => item.MC));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }
        /// <summary> The sheet of rows (captions first) written as an .xls file at path. </summary>
        private static void WriteSheet(string path, params string[][] cells)
        {
            // Every cell is written as a string, numbers included, so the import reads its numbers
            // from text.
            var book = new NPOI.HSSF.UserModel.HSSFWorkbook();
            ISheet sheet = book.CreateSheet("主材");
            for (int r = 0; r < cells.Length; r++)
            {
                IRow row = sheet.CreateRow(r);
                for (int c = 0; c < cells[r].Length; c++)
                    row.CreateCell(c).SetCellValue(cells[r][c]);
            }
            // File.Create overwrites any file already at path.
            using (var stream = File.Create(path))
                book.Write(stream);
        }

        /// <summary> The user imports the sheet at path in the window, selects the rows named and confirms. </summary>
        private static TreeList ImportAndConfirm(评审的主要材料导入窗体 window, string path, params string[] names)
        {
            // The file dialog is answered with path while the import button is pressed.
            using (MainWindowTests.AnswerFileDialog(path))
                ((Button)window.Controls.Find("btnImportExcel", true).Single()).PerformClick();
            var tree = (TreeList)window.Controls.Find("treeListKZJ", true).Single();
            // The imported rows are selected by name before Confirm is pressed.
            foreach (TreeListNode node in tree.Nodes.Cast<TreeListNode>().Where(node => names.Contains((string)node.GetValue("MC"))))
                tree.Selection.Add(node);
            ((Button)window.Controls.Find("btnConfirm", true).Single()).PerformClick();
            return tree;
        }

        /// <summary>
        /// Six captions, the last the control price that the import puts into KZJDJ.
        /// </summary>
        private static readonly string[] SheetCaptions = { "编码", "名称", "规格", "单位", "数量", "控制价单价" };

        [Fact]
        public void ReviewedMainMaterialsImport_OfTheSelectedSheetRow_MarksAndPricesItsSummaryRow_UndoPutsThePriceBack()
        {
            DocumentWorkspace workspace;
            var pipe = new HLItem { BH = "1701001", MC = "PPR给水管", GG = "DN20", DW = "m", LB = "主", DJ = 8, SL = 10 };
            Page(out workspace, pipe);
            string path = Path.Combine(Path.GetTempPath(), "raldaza-pszycl-" + Guid.NewGuid().ToString("N") + ".xls");
            // Two sheet rows: the pipe, which the project has, and steel, which it has not.
            WriteSheet(path, SheetCaptions, new[] { "1701001", "PPR给水管", "DN20", "m", "800", "9.5" }, new[] { "0101001", "钢筋", "", "t", "2", "4000" });
            var window = new 评审的主要材料导入窗体(workspace);
            try
            {
                window.Show();
                TreeList tree = ImportAndConfirm(window, path, "PPR给水管");
                // Both sheet rows are listed in the window, steel included.
                Assert.Equal(new[] { "PPR给水管", "钢筋" }, tree.Nodes.Cast<TreeListNode>().Select(node => (string)node.GetValue("MC")));

                // The cache holds one summary row, the pipe's.
                ClHzItem row = workspace.CurrentDocumentWorkStation.DocumentCache.GetObject<List<ClHzItem>>(RaldaZa.QD2013.QDBusiness.Define.CACHE_ZYCLHZLIST).Single();
                Assert.True(row.IsZycl);
                Assert.Equal(9.5, row.KZJDJ);
                // GGSLHJ takes the sheet's quantity 800 and KZJDJ its price 9.5.
                Assert.Equal(800, row.GGSLHJ);
                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                // Undo puts the price back to 0.
                Assert.Equal(0, row.KZJDJ);
            }
            finally
            {
                window.Dispose();
                File.Delete(path);
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void LinesAddedOnARationsConsumptionPage_AreSummedTimesTheRationsQuantity()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace;
            GcCatalog work;
            // A bill page of new work in the shown app, filled in as a user would type it.
            CalculateDetailView bill = ProjectWindowJobsTests.BillPageOfNewWork(app, out workspace, out work);
            try
            {
                // A bill item of quantity 200 with ration A1-4.
                ProjectWindowJobsTests.TypedBill(bill, "010101002001", "挖一般土方", "200", "A1-4");
                ProjectWindowJobsTests.PricedLine(bill, new XXJMaterial { BH = "00010101", MC = "综合工日", DW = "工日", LB = "人", DJ = 120 }, "0.05", "120");
                ProjectWindowJobsTests.PricedLine(bill, new XXJMaterial { BH = "3411001", MC = "水", DW = "m3", LB = "材", DJ = 5 }, "0.2", "5");
                ProjectWindowJobsTests.PricedLine(bill, new XXJMaterial { BH = "990101015", MC = "推土机", DW = "台班", LB = "机", DJ = 950 }, "0.002", "950");

                var summary = ProjectPagesTests.ClickTab<MaterialSummaryForm>(workspace, "材料汇总");

                // Each line is summed as its consumption × 200: labour 0.05 × 200 = 10 at 120 =
                // 1200, water 0.2 × 200 = 40 at 5 = 200, dozer 0.002 × 200 = 0.4 at 950 = 380.
                Assert.Equal(new[] { "综合工日 10 1200", "水 40 200", "推土机 0.4 380" },
                    Rows(summary).Select(row => row[1] + " " + row[4] + " " + row[6]));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }
    }
}
