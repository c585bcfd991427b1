/*
 * Tests the 计价依据 page that a tab click opens: its safety-fee checkbox, its price-change buttons
 * and their undo, its export buttons whose .xls output is read back with NPOI, and its catalog
 * tree, refresh and print-time choice. Modal dialogs are answered from a 50 ms WinForms timer: the
 * tick finds the visible ShowToolDlg, fills its table, selects rows and sets DialogResult, while
 * PerformClick waits until the dialog closes. Workspaces are built by hand after AppStart.Init or
 * through the shown main window, and each one is closed in finally.
 */
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.ValuationBasis;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The valuation-basis page (计价依据) as the document workspace makes it from its plugin, on a project made by 新建工程.
    /// </summary>
    public class ValuationBasisJobsTests
    {
        /// <summary>
        /// Builds a unit whose FyCs table holds one fee named 安全文明措施费, opens the page and unchecks
        /// the auto box. The fee must get the selector *[J1] and be flagged as changed by hand,
        /// AutoCalcAqwmbzf must turn false, the box's text must change and the document must be
        /// dirty.
        /// </summary>
        [Fact]
        public void ValuationBasisPage_SafetyFeeSetByHand_MarksTheUnitsSafetyFeeAsKeptByHand()
        {
            // Init runs before Global.AppWorkspace is used to add the workspace on the next line.
            AppStart.Init(null);
            DocumentWorkspace workspace = Global.AppWorkspace.AddNewDocumentWorkspace();
            Document document = TemplateProjectTests.NewProject();
            GcCatalog unit = document.Add().Add();
            unit.Name = "单位1";
            unit.FyTables = new FyTableList();
            // FindOrCreateTable gives the FyCs table with this name. Its FyItems list is created
            // with the table as owner before a fee row is inserted.
            FyTable measures = unit.FyTables.FindOrCreateTable(FyTableType.FyCs, "T_06 措施项目费");
            measures.FyItems = new FyList(measures);
            FyItem fee = measures.FyItems.Insert();
            fee.MC = "安全文明措施费";
            // The document and the active catalog are set before the tab is clicked, so the page
            // opens on this unit.
            workspace.Document = document;
            workspace.ActiveCatalog = unit;
            try
            {
                ProjectPagesTests.ClickTab<object>(workspace, "计价依据");
                var page = Assert.IsType<ValuationBasisForm>(workspace.ActiveExpansionView);
                var auto = (CheckBox)page.Controls.Find("cb_AutoAQMMSGF", true).Single();
                Assert.True(auto.Checked);

                // Setting Checked raises the box's CheckedChanged handling directly, without a
                // click.
                auto.Checked = false;

                Assert.Equal("*[J1]", fee.GcSelector);
                Assert.True(fee.IsDirectModification);
                Assert.False(FyItemNames.AutoCalcAqwmbzf(workspace));
                Assert.Equal("安全文明施工费采用手工维护", auto.Text);
                Assert.True(document.DirtyFlags.Dirty);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        /// <summary>
        /// Answers the dialog with one row for code 0433011 at 520. Only prefab, which has that
        /// code, goes from 450 to 520; cement, with another code, keeps 450. One undo then puts
        /// prefab back to 450.
        /// </summary>
        [Fact]
        public void ChangePrefabricatedPrice_FromThePagesButton_PricesTheLinesOfTheChosenCode_AndUndoPutsTheOldPriceBack()
        {
            AppStart.Init(null);
            DocumentWorkspace workspace = Global.AppWorkspace.AddNewDocumentWorkspace();
            Document document = TemplateProjectTests.NewProject();
            GcCatalog unit = document.Add().Add();
            var beam = new XmItem { BH = "010510001001", MC = "预制矩形梁", SL = 4 };
            var prefab = new HLItem { BH = "0433011", MC = "预制梁", DW = "m3", DJ = 450, SL = 1 };
            var cement = new HLItem { BH = "0401031", MC = "水泥", DW = "t", DJ = 450, SL = 0.3 };
            beam.HLItems.Add(prefab);
            beam.HLItems.Add(cement);
            unit.XmItems.Add(beam);
            workspace.Document = document;
            workspace.ActiveCatalog = unit;
            try
            {
                ProjectPagesTests.ClickTab<object>(workspace, "计价依据");
                var page = Assert.IsType<ValuationBasisForm>(workspace.ActiveExpansionView);
                // The button is picked by its Tag, the command name it runs.
                var button = ((ToolStrip)page.Controls.Find("toolStrip1", true).Single()).Items.Cast<ToolStripItem>()
                    .Single(item => (item.Tag as string) == "计价依据.更换预制构件信息价");
                string shown = null;
                using (var timer = new Timer { Interval = 50 })
                {
                    timer.Tick += (sender, e) =>
                    {
                        // Each tick returns until a visible ShowToolDlg is among the open forms,
                        // then answers it.
                        ShowToolDlg dialog = Application.OpenForms.OfType<ShowToolDlg>().FirstOrDefault(f => f.Visible);
                        if (dialog == null) return;
                        shown = dialog.ToolItem;
                        // The added row carries code 0433011 and price 520. RefreshRows loads the
                        // table into the list so that index 0 can be selected.
                        dialog.Table.Rows.Add("0433011", "预制梁", "", "m3", "520", "2026-11");
                        dialog.RefreshRows();
                        ((ListBox)dialog.Controls.Find("lstRows", true).Single()).SelectedIndex = 0;
                        // Setting DialogResult closes the modal dialog, which lets PerformClick
                        // return.
                        dialog.DialogResult = DialogResult.OK;
                    };
                    timer.Start();
                    button.PerformClick();
                }

                Assert.Equal("预制构件信息价", shown);
                Assert.Equal(520, prefab.DJ);
                Assert.Equal(450, cement.DJ);
                // The repricing is undone by a single undo.
                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.Equal(450, prefab.DJ);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        /// <summary>
        /// Two items carry machine lines in the categories 机械 and 机, and machine 990101 sits in
        /// both. The export must write one row per machine code, 990101 at 200 and 990302 at 500,
        /// below a header row.
        /// </summary>
        [Fact]
        public void SaveMachineShiftsAs_FromThePagesButton_WritesTheProjectsMachineLinesOnceEach_WithTheirPrices()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            XmItem floor = ProjectPagesTests.PricedItem("011101001001", "水泥砂浆楼地面", 80, 100), wall = ProjectPagesTests.PricedItem("010401003001", "实心砖墙", 12, 100);
            // Machine lines of the categories 机械 (as a new project's rations name them) and 机, one machine in two items.
            floor.XmItems[0].HLItems.Add(new HLItem { BH = "990101", MC = "灰浆搅拌机", GG = "200L", DW = "台班", LB = "机械", DJ = 200, SL = 0.4 });
            wall.XmItems[0].HLItems.Add(new HLItem { BH = "990101", MC = "灰浆搅拌机", GG = "200L", DW = "台班", LB = "机械", DJ = 200, SL = 0.2 });
            wall.XmItems[0].HLItems.Add(new HLItem { BH = "990302", MC = "载重汽车", DW = "台班", LB = "机", DJ = 500, SL = 0.1 });
            DocumentWorkspace workspace = ProjectPagesTests.MenuProjectWith(app, floor, wall);
            // The .xls file is read back below with HSSFWorkbook, which reads the binary Excel
            // format.
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "raldaza-jxtb-" + System.Guid.NewGuid().ToString("N") + ".xls");
            try
            {
                var page = ProjectPagesTests.ClickTab<ValuationBasisForm>(workspace, "计价依据");
                var button = ((ToolStrip)page.Controls.Find("toolStrip1", true).Single()).Items.Cast<ToolStripItem>().Single(i => i.Text == "机械台班另存为");
                using (MainWindowTests.AnswerFileDialog(path))
                    button.PerformClick();

                using (var stream = System.IO.File.OpenRead(path))
                {
                    var sheet = new NPOI.HSSF.UserModel.HSSFWorkbook(stream).GetSheetAt(0);
                    // LastRowNum is zero-based, so 2 means a header at row 0 and two data rows;
                    // 990101 appears only once although two items use it.
                    Assert.Equal(2, sheet.LastRowNum);
                    // Cells 0, 1 and 4 of rows 1 and 2 are flattened into one sequence: code, name
                    // and price for each row.
                    Assert.Equal(new object[] { "990101", "灰浆搅拌机", 200.0, "990302", "载重汽车", 500.0 },
                        new[] { 1, 2 }.SelectMany(r => new object[] { sheet.GetRow(r).GetCell(0).StringCellValue, sheet.GetRow(r).GetCell(1).StringCellValue, sheet.GetRow(r).GetCell(4).NumericCellValue }));
                }
            }
            finally
            {
                System.IO.File.Delete(path);
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        /// <summary>
        /// Same dialog pattern with two rows, 水泥 at 480 and 中砂 at 95, both selected. Both lines are
        /// repriced, 450 to 480 and 80 to 95, and one undo restores both old prices.
        /// </summary>
        [Fact]
        public void ChangeInformationPrice_FromThePagesButton_PricesTheLinesOfTheChosenCodes_AndUndoPutsTheOldPricesBack()
        {
            AppStart.Init(null);
            DocumentWorkspace workspace = Global.AppWorkspace.AddNewDocumentWorkspace();
            Document document = TemplateProjectTests.NewProject();
            GcCatalog unit = document.Add().Add();
            var wall = new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 12 };
            var cement = new HLItem { BH = "0401031", MC = "水泥", DW = "t", LB = "材", DJ = 450, SL = 0.31 };
            var sand = new HLItem { BH = "0403001", MC = "中砂", DW = "m3", LB = "材", DJ = 80, SL = 1.2 };
            wall.HLItems.Add(cement);
            wall.HLItems.Add(sand);
            unit.XmItems.Add(wall);
            workspace.Document = document;
            workspace.ActiveCatalog = unit;
            try
            {
                ProjectPagesTests.ClickTab<object>(workspace, "计价依据");
                var page = Assert.IsType<ValuationBasisForm>(workspace.ActiveExpansionView);
                var button = ((ToolStrip)page.Controls.Find("toolStrip1", true).Single()).Items.Cast<ToolStripItem>()
                    .Single(item => (item.Tag as string) == "计价依据.更换信息价");
                string shown = null;
                using (var timer = new Timer { Interval = 50 })
                {
                    timer.Tick += (sender, e) =>
                    {
                        ShowToolDlg dialog = Application.OpenForms.OfType<ShowToolDlg>().FirstOrDefault(f => f.Visible);
                        if (dialog == null) return;
                        shown = dialog.ToolItem;
                        dialog.Table.Rows.Add("0401031", "水泥", "P.O42.5", "t", "480", "2026-11");
                        dialog.Table.Rows.Add("0403001", "中砂", "", "m3", "95", "2026-11");
                        dialog.RefreshRows();
                        var rows = (ListBox)dialog.Controls.Find("lstRows", true).Single();
                        // Both indices are selected, so the dialog hands back two rows.
                        rows.SetSelected(0, true);
                        rows.SetSelected(1, true);
                        dialog.DialogResult = DialogResult.OK;
                    };
                    timer.Start();
                    button.PerformClick();
                }

                Assert.Equal("信息价", shown);
                Assert.Equal(480, cement.DJ);
                Assert.Equal(95, sand.DJ);
                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.Equal(450, cement.DJ);
                Assert.Equal(80, sand.DJ);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        /// <summary>
        /// On a menu project, the single project is renamed 教学楼, and the page tree must list it and
        /// its unit without the document node. A unit added through the catalog tree's context menu
        /// shows up after 刷新. Choosing 编制时间 under 打印时间 must be stored as PrintTime1 and shown in
        /// the button text.
        /// </summary>
        [Fact]
        public void ValuationBasisPage_OnAMenuProject_ShowsItsCatalogsByName_Refresh_ShowsAUnitAddedSince_AndAChosenPrintTimeIsKept()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = ProjectPagesTests.MenuProjectWith(app);
            try
            {
                GcCatalog single = (GcCatalog)workspace.ActiveCatalog.Parent;
                single.Name = "教学楼";
                var page = ProjectPagesTests.ClickTab<ValuationBasisForm>(workspace, "计价依据");
                var tree = (RaldaZa.UIControl.cxTreeList)page.Controls.Find("tvCatalogsInfo", true).Single();
                // names skips the node tagged with the document and reads the Name column afresh
                // on each call, so it shows the tree as it is after a refresh.
                System.Func<string[]> names = () => tree.AllNodes().Where(n => n.Tag != workspace.Document)
                    .Select(n => n.GetDisplayText(tree.Columns["Name"])).ToArray();
                var strip = (ToolStrip)page.Controls.Find("toolStrip1", true).Single();
                Assert.Equal(new[] { "教学楼", "单位1" }, names());

                var catalogs = workspace.CatalogTreeView.tlCatalogs;
                catalogs.FocusedNode = catalogs.FindNodeByTag(single);
                // The new subcatalog is taken as the active catalog and renamed 单位2 before the
                // refresh.
                ProjectWindowJobsTests.MenuItem(catalogs.ContextMenuStrip.Items, "目录.增加子目录").PerformClick();
                workspace.ActiveCatalog.Name = "单位2";
                // 单位2 was added after the page was built; after 刷新 the tree must list it.
                strip.Items.Cast<ToolStripItem>().Single(i => i.Text == "刷新").PerformClick();
                Assert.Equal(new[] { "教学楼", "单位1", "单位2" }, names());

                var printTime = (ToolStripDropDownButton)strip.Items.Cast<ToolStripItem>().Single(i => i.Text == "打印时间");
                printTime.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "编制时间").PerformClick();
                Assert.Equal("编制时间", workspace.GetConfig("PrintTime1"));
                Assert.StartsWith("编制时间：", printTime.Text);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        /// <summary>
        /// Two priced items on a menu project. The test expects the information-price export to
        /// write one data row (LastRowNum 1) with code 0002 and price 200, and no labour or machine
        /// lines.
        /// </summary>
        [Fact]
        public void SaveInformationPricesAs_FromThePagesButton_WritesTheProjectsMaterialsOnceEach_WithoutLabourOrMachines()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = ProjectPagesTests.MenuProjectWith(app, ProjectPagesTests.PricedItem("010101001001", "平整场地", 10, 100),
                ProjectPagesTests.PricedItem("010401003001", "实心砖墙", 5, 100));
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "raldaza-xxj-" + System.Guid.NewGuid().ToString("N") + ".xls");
            try
            {
                var page = ProjectPagesTests.ClickTab<ValuationBasisForm>(workspace, "计价依据");
                var button = ((ToolStrip)page.Controls.Find("toolStrip1", true).Single()).Items.Cast<ToolStripItem>().Single(i => i.Text == "信息价另存为");
                using (MainWindowTests.AnswerFileDialog(path))
                    button.PerformClick();

                using (var stream = System.IO.File.OpenRead(path))
                {
                    var sheet = new NPOI.HSSF.UserModel.HSSFWorkbook(stream).GetSheetAt(0);
                    Assert.Equal(1, sheet.LastRowNum);
                    Assert.Equal("0002", sheet.GetRow(1).GetCell(0).StringCellValue);
                    Assert.Equal(200, sheet.GetRow(1).GetCell(4).NumericCellValue);
                }
            }
            finally
            {
                System.IO.File.Delete(path);
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }
    }
}
