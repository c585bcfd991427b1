/*
 * Tests the index analysis in two parts: the analysis configuration file keeping its preparation
 * rules through Save and ReLoad, and the analysis window opened by the 工程.指标分析 command on a new
 * project with priced bill items. Each window test builds the project and calculates it with
 * DoCalcDocumentEx so the unit totals exist. It then drives the windows from inside the
 * MainMenu.Invoke callback, copying what it reads into locals and asserting only after the windows
 * close. The finally blocks close the document view, so no workspace is left open for the next
 * test.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraSpreadsheet;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.Analyze;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The index analysis (指标分析): its configuration file, and 工程.指标分析 on a project made by 新建工程.
    /// </summary>
    public class IndexAnalysisTests
    {
        [Fact]
        public void AnalysisConfig_SavedPreparationRulesAreReadBackAsWritten()
        {
            // A fresh file name per run keeps runs from reading or overwriting each other's file.
            string path = Path.Combine(Path.GetTempPath(), "raldaza-analyze-" + System.Guid.NewGuid().ToString("N") + ".xml");
            // The seed file holds one old rule (ID 0, caption 旧) and empty sections. After Save
            // only IDs 1 and 2 may remain, so the test can tell a rewrite from an append.
            File.WriteAllText(path, "<Rules ZYLB=\"土建\"><Envs/><Rules/><Prepare><Rule><ID>0</ID><Caption>旧</Caption><Key>K0</Key><Value>1</Value><MatchField>MC</MatchField></Rule></Prepare><InputErrorHints/></Rules>");
            try
            {
                // The constructor reads the file at once, and the assert below proves the seed
                // rule was loaded before anything is saved.
                var config = new AnalzeConfig(path);
                Assert.Equal("旧", config.PrepareCalcItems.Single().Caption);
                // The first rule's Value mixes "<", ">" and "&&", which the file must escape on
                // write and give back unchanged on read. The second rule leaves ZYLB and SetGroup
                // unset.
                var rules = new List<PrepareCalcItem>
                {
                    new PrepareCalcItem { ID = "1", Caption = "建筑面积", Key = "JZMJ", Value = "[a]<[b] && [c]>0", MatchField = "MC", ZYLB = "土建", SetGroup = "" },
                    new PrepareCalcItem { ID = "2", Caption = "层数", Key = "CS", Value = "3", MatchField = "MC" },
                };
                // Save reports success as true. ReLoad then rereads the file, so the asserts check
                // what was written and not the in-memory list.
                Assert.True(config.Save(rules));
                config.ReLoad();
                // Only the saved rules come back, in their order; the seed rule 0 is gone.
                Assert.Equal(new[] { "1", "2" }, config.PrepareCalcItems.Select(r => r.ID));
                Assert.Equal("[a]<[b] && [c]>0", config.PrepareCalcItems[0].Value);
                Assert.Equal("土建", config.PrepareCalcItems[0].ZYLB);
                // An empty SetGroup reads back as an empty string, not null.
                Assert.Equal(string.Empty, config.PrepareCalcItems[1].SetGroup);
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// The texts of the first rows of the analysis window's sheet, a row's cells joined by "|".
        /// </summary>
        private static List<string> SheetRows(Form form, int rows)
        {
            // Find searches the whole control tree by name, and Single throws unless exactly one
            // control matches. Only columns 0 to 4 are read, each cell's Value turned to text, so
            // empty cells give empty fields: the title row reads "指标分析（土建指标）||||".
            var sheet = ((SpreadsheetControl)form.Controls.Find("sheetCtl", true).Single()).ActiveWorksheet;
            return Enumerable.Range(0, rows).Select(r => string.Join("|", Enumerable.Range(0, 5).Select(c => sheet.Cells[r, c].Value.ToString()))).ToList();
        }

        [Fact]
        public void IndexAnalysis_OpensTheAnalysisOfTheActiveProject_ItsUnitsAmountsTotalAndCostPerBuildingArea()
        {
            // NewProjectWithItems returns the new project's workspace and, through the out
            // parameter, the unit project the items go into.
            DocumentWorkspace workspace = ProjectCalculationTests.NewProjectWithItems(out GcCatalog unit);
            AppWorkspace app = Global.AppWorkspace;
            try
            {
                // One priced bill item. After DoCalcDocumentEx the unit's total HJ is 460, the
                // amount the sheet must then show.
                ProjectCalculationTests.Item(unit, "010101001001", 10, 2, "人工", 0.5, 100.0, "材料", 0.25, 400.0, "机械", 0.1, 800.0);
                app.DataProvider.DoCalcDocumentEx(workspace.Document);
                Assert.Equal(460, unit.HJ);

                List<string> rows = null;
                string title = null;
                // 项目 > 指标分析 is shown only under the product's own program name (IsDoZBFX): its command runs as the item's click would.
                List<string> shown = MainMenu.Invoke(app, "工程.指标分析", form =>
                {
                    // The title is copied out here because the form is closed before the asserts
                    // run.
                    title = form.Text;
                    // The building area entered, then the 土建指标 scheme chosen: the analysis runs again.
                    form.Controls.Find("tbJZMJ", true).Single().Text = "100";
                    ((Button)form.Controls.Find("btnJZMJ", true).Single()).PerformClick();
                    ((ComboBox)form.Controls.Find("cbbGsFaList", true).Single()).SelectedIndex = 1;
                    // DoEvents lets the work queued by the text change, the button click and the
                    // scheme change run before the sheet is read.
                    Application.DoEvents();
                    rows = SheetRows(form, 6);
                    form.Close();
                });
                // The list MainMenu.Invoke returns must be empty for the command to count as run
                // cleanly.
                Assert.Empty(shown);
                Assert.Equal("指标分析", title);
                Assert.Equal("指标分析（土建指标）||||", rows[0]);
                Assert.Equal("名称|变量|金额|数量|单方造价", rows[1]);
                // The unit row's amount 460 over the entered building area 100 gives the unit cost
                // 4.6. The variable column holds the unit's GcBhWbs, and the total row below
                // repeats the same figures.
                Assert.Equal("土建|" + unit.GcBhWbs + "|460|0|4.6", rows[2]);
                Assert.Equal("总造价|zzj|460|0|4.6", rows[3]);
                // The building-area and unit-cost rows leave the quantity and unit-cost columns
                // empty.
                Assert.Equal("建筑面积|jzmj|100||", rows[4]);
                Assert.Equal("单方造价|dfzj|4.6||", rows[5]);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void IndexAnalysis_ItsSchemePanelAndCalculationDetail_ListTheUnitProjectsWithTheirAmounts()
        {
            DocumentWorkspace workspace = ProjectCalculationTests.NewProjectWithItems(out GcCatalog unit);
            AppWorkspace app = Global.AppWorkspace;
            try
            {
                ProjectCalculationTests.Item(unit, "010101001001", 4, 4, "人工", 1.0, 120.0, "材料", 2.0, 35.0, "机械", 0.5, 100.0);
                app.DataProvider.DoCalcDocumentEx(workspace.Document);

                List<string> budget = null, detail = null;
                MainMenu.Invoke(app, "工程.指标分析", form =>
                {
                    // Pending UI work is drained first, so the panel grid's DataSource is bound
                    // when it is read.
                    Application.DoEvents();
                    // The scheme panel (计算方案, GsfaDataForm) beside the sheet lists the units (预算列表).
                    var grid = (DevExpress.XtraGrid.GridControl)form.Controls.Find("gcGsfa", true).Single();
                    // Each unit listed by the scheme panel becomes "name:amount".
                    budget = ((IEnumerable<QdAnalyzeReport.GsfaItem>)grid.DataSource).Select(i => i.MC + ":" + i.JE).ToList();
                    // 计算明细 clicked: the detail window lists the units' analysis items.
                    var link = (LinkLabel)form.Controls.Find("LLblGsMx", true).Single();
                    // OnLinkClicked is protected, so it is called through reflection with the
                    // link's first Link. This raises LinkClicked as a user's click would.
                    typeof(LinkLabel).GetMethod("OnLinkClicked", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
                    // GsMxForm.Instance is the detail window the click opened; its tree list is
                    // read while the window is still visible.
                    var details = QdAnalyzeReport.GsMxForm.Instance;
                    detail = ((IEnumerable<QdAnalzeItem>)details.TreeList.DataSource).Select(i => i.Name + ":" + i.Je).ToList();
                    Assert.True(details.Visible);
                    details.Close();
                    form.Close();
                });
                // The panel and the detail window both list the single unit 土建 with the same
                // amount, 960.
                Assert.Equal(new[] { "土建:960" }, budget);
                Assert.Equal(new[] { "土建:960" }, detail);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void IndexAnalysis_SchemePanelApplyBeforeAnyCellIsChosen_LeavesTheSheetAsItIs()
        {
            DocumentWorkspace workspace = ProjectCalculationTests.NewProjectWithItems(out GcCatalog unit);
            AppWorkspace app = Global.AppWorkspace;
            try
            {
                ProjectCalculationTests.Item(unit, "010101001001", 10, 2, "人工", 0.5, 100.0, "材料", 0.25, 400.0, "机械", 0.1, 800.0);
                app.DataProvider.DoCalcDocumentEx(workspace.Document);

                List<string> before = null, after = null;
                System.Exception thrown = null;
                MainMenu.Invoke(app, "工程.指标分析", form =>
                {
                    Application.DoEvents();
                    before = SheetRows(form, 6);
                    // 应用 of the scheme panel (计算方案) clicked while no cell has been handed to it. Under Mono the
                    // modal analysis window leaves its embedded panel disabled, so the click is raised as the button does.
                    var apply = (Button)form.Controls.Find("btnApply", true).Single();
                    // Record.Exception returns whatever the reflected OnClick throws
                    // (MethodInfo.Invoke wraps it in a TargetInvocationException) instead of
                    // failing the test. The null check below therefore states that the click
                    // throws nothing at all.
                    thrown = Record.Exception(() => typeof(Button).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(apply, new object[] { System.EventArgs.Empty }));
                    after = SheetRows(form, 6);
                    form.Close();
                });
                Assert.Null(thrown);
                // The six rows read before and after the click must match one by one.
                Assert.Equal(before, after);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void IndexAnalysis_InsertProjectData_ShowsTheProjectsBillItemsWithTheirAmountsInTheDetailWindow()
        {
            DocumentWorkspace workspace = ProjectCalculationTests.NewProjectWithItems(out GcCatalog unit);
            AppWorkspace app = Global.AppWorkspace;
            try
            {
                ProjectCalculationTests.Item(unit, "010101001001", 10, 2, "人工", 0.5, 100.0, "材料", 0.25, 400.0, "机械", 0.1, 800.0);
                ProjectCalculationTests.Item(unit, "010101002001", 4, 4, "人工", 1.0, 120.0, "材料", 2.0, 35.0, "机械", 0.5, 100.0);
                app.DataProvider.DoCalcDocumentEx(workspace.Document);

                List<string> rows = null;
                string detailTitle = null;
                MainMenu.Invoke(app, "工程.指标分析", form =>
                {
                    // The callback runs for each window the command shows. The 插入工程数据 window is
                    // recognised by its type and answered here; the analysis window goes to the
                    // branch below.
                    if (form is QdAnalyzeReport.XmGsForm)
                    {
                        // 插入工程数据's window: the bill items (归属项), each with its quantity and amount.
                        detailTitle = form.Text;
                        var grid = (DevExpress.XtraGrid.GridControl)form.Controls.Find("grdItems", true).Single();
                        // Each bill item becomes "code|name|quantity|amount".
                        rows = ((IEnumerable<global::QdAnalyze.ZbViewModelItem>)grid.DataSource).Select(r => r.BH + "|" + r.MC + "|" + r.SL + "|" + r.HJ).ToList();
                        form.Close();
                        return;
                    }
                    // Clicked after this answer, so that the timer answers the window the click opens.
                    form.BeginInvoke(new System.Action(() =>
                    {
                        ((Button)form.Controls.Find("btnInsertGcData", true).Single()).PerformClick();
                        // The analysis window is closed only after the click returns, that is,
                        // after the detail window has been answered and closed.
                        form.Close();
                    }));
                });
                // detailTitle is set only inside the detail-window branch, so a non-null value
                // proves the click opened that window.
                Assert.NotNull(detailTitle);
                // Both bill items appear in bill order, with quantities 10 and 4 and amounts 460
                // and 960.
                Assert.Equal(new[] { "010101001001|清单010101001001|10|460", "010101002001|清单010101002001|4|960" }, rows);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void IndexAnalysis_InsertProjectOverview_WritesTheItemDoubleClickedInTheOverviewWindowIntoTheActiveCell()
        {
            DocumentWorkspace workspace = ProjectCalculationTests.NewProjectWithItems(out GcCatalog unit);
            AppWorkspace app = Global.AppWorkspace;
            try
            {
                // The 建设单位 value is set on the document, so the overview window has a row to show
                // and to insert.
                workspace.Document.JianSheDanWei = "青石市建设局";

                List<string> catalog = null, rows = null;
                object cell = null;
                MainMenu.Invoke(app, "工程.指标分析", form =>
                {
                    // The as-cast gives null for the analysis window, which then goes to the
                    // BeginInvoke branch below.
                    var overview = form as RaldaZa.QD2013.编制说明.GkInfoFrm;
                    if (overview != null)
                    {
                        // 工程概况: the catalog's groups; 甲方's 建设单位 picked, its row double-clicked.
                        var tree = (TreeView)form.Controls.Find("tvOverviewDirectory", true).Single();
                        // The catalog's groups are the children of the tree's first root node.
                        catalog = tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text).ToList();
                        tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "甲方").Nodes.Cast<TreeNode>().Single(n => n.Text == "建设单位");
                        var grid = (RaldaZa.UIControl.cxTreeList)form.Controls.Find("tvProjectInfos", true).Single();
                        // Each row of the chosen group becomes "name:value" from its first two
                        // columns.
                        rows = grid.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>().Select(n => n.GetValue(0) + ":" + n.GetValue(1)).ToList();
                        grid.FocusedNode = grid.Nodes[0];
                        // Control.OnDoubleClick is protected, so it is raised through reflection
                        // on the tree list after its first node is focused.
                        typeof(Control).GetMethod("OnDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                            .Invoke(grid, new object[] { System.EventArgs.Empty });
                        form.Close();
                        return;
                    }
                    form.BeginInvoke(new System.Action(() =>
                    {
                        ((Button)form.Controls.Find("btnInsertGcgkData", true).Single()).PerformClick();
                        // The active cell is read after the overview window has closed, with
                        // ToObject giving its plain value.
                        cell = ((SpreadsheetControl)form.Controls.Find("sheetCtl", true).Single()).ActiveWorksheet.Selection.Value.ToObject();
                        form.Close();
                    }));
                });
                Assert.Equal(new[] { "基本单位", "专业类别", "工程概况信息", "甲方", "乙方" }, catalog);
                Assert.Equal(new[] { "建设单位:青石市建设局" }, rows);
                // The double-clicked 建设单位 value is written into the analysis sheet's active cell.
                Assert.Equal("青石市建设局", cell);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }
    }
}
