/*
 * Tests the 装材汇总 page and its commands, windows and navigation panels. Most tests start from
 * PageOfPipes, which builds a unit holding a pipe item and a pump item and opens the page through
 * its tab. Commands run by name through WorkspaceRunnerTests.Run. While one runs, a 50 ms WinForms
 * timer ticking inside the modal loop polls Application.OpenForms and answers the dialog the
 * command opened. The tests then check the model lines, the tree rows and the undo stack, and use
 * 工程.撤销 to show the values coming back.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.Framework.Common;
using RaldaZa.QD2013;
using RaldaZa.QD2013.CalculateDetail;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.装材汇总;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The installation-material page (装材汇总) as the document workspace makes it from its layout, and its commands,
    /// on a project made by 新建工程.
    /// </summary>
    public class InstallationMaterialsJobsTests
    {
        /// <summary>
        /// A unit whose pipe item holds a ration with a main material (pipe) and a plain material, and a second item with
        /// an equipment line; the 装材汇总 page shown.
        /// </summary>
        private static 装材汇总Form PageOfPipes(out DocumentWorkspace workspace, out HLItem pipe)
        {
            // AppStart.Init sets up Global.AppWorkspace before a document workspace is added to
            // it.
            AppStart.Init(null);
            workspace = Global.AppWorkspace.AddNewDocumentWorkspace();
            Document document = TemplateProjectTests.NewProject();
            // The two nested Add calls give the GcCatalog that both bill items go into.
            GcCatalog unit = document.Add().Add();
            unit.Name = "安装";
            var item = new XmItem { BH = "031001006001", MC = "塑料给水管", DW = "m", SL = 120 };
            var ration = new XmItem { BH = "C10-1", MC = "给水管安装", DW = "10m", SL = 12 };
            // Only the pipe line is handed back to callers. Its LB 主 gets it a row on the page,
            // while the cement below (LB 材) gets none, as
            // Page_ShowsEachItemWithItsInstallationMaterials asserts.
            pipe = new HLItem { BH = "1701001", MC = "PPR给水管", GG = "DN20", DW = "m", LB = "主", DJ = 8, SL = 10.2 };
            ration.HLItems.Add(pipe);
            ration.HLItems.Add(new HLItem { BH = "0401031", MC = "水泥", DW = "t", LB = "材", DJ = 450, SL = 0.01 });
            item.XmItems.Add(ration);
            var pump = new XmItem { BH = "030109001001", MC = "离心泵", DW = "台", SL = 1 };
            // The pump's equipment line sits directly on the bill item, not under a ration.
            pump.HLItems.Add(new HLItem { BH = "5001001", MC = "离心泵", GG = "IS50", DW = "台", LB = "设", DJ = 3000, SL = 1 });
            unit.XmItems.Add(item);
            unit.XmItems.Add(pump);
            // The document is set before ActiveCatalog, so the page is built for this unit when
            // its tab is clicked.
            workspace.Document = document;
            workspace.ActiveCatalog = unit;
            ProjectPagesTests.ClickTab<object>(workspace, "装材汇总");
            // IsType fails the test unless the tab made a 装材汇总Form the active expansion view.
            return Assert.IsType<装材汇总Form>(workspace.ActiveExpansionView);
        }

        private static TreeListNode RowOf(装材汇总Form page, string bh)
        {
            // Item rows and material rows both come from ZpsClItem.FromNode; requiring a CurClItem
            // keeps only rows bound to a material line. Single throws on no match and on two
            // matches, so once a paste has copied 1701001 this helper can no longer find that
            // code.
            return page.Tree.AllNodes(true).Single(node => ZpsClItem.FromNode(node).BH == bh && ZpsClItem.FromNode(node).CurClItem != null);
        }

        [Fact]
        public void Page_ShowsEachItemWithItsInstallationMaterials()
        {
            DocumentWorkspace workspace;
            HLItem pipe;
            装材汇总Form page = PageOfPipes(out workspace, out pipe);
            try
            {
                // The top-level nodes are the bill items, in bill order.
                TreeListNode[] items = page.Tree.Nodes.Cast<TreeListNode>().ToArray();
                Assert.Equal(new[] { "031001006001", "030109001001" }, items.Select(n => ZpsClItem.FromNode(n).BH));
                // Under the pipe item only the pipe line gets a row; the cement line does not.
                Assert.Equal(new[] { "1701001" }, items[0].Nodes.Cast<TreeListNode>().Select(n => ZpsClItem.FromNode(n).BH));
                // The row is bound to the very HLItem instance built in PageOfPipes.
                Assert.Same(pipe, ZpsClItem.FromNode(items[0].Nodes[0]).CurClItem);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void MarkCommand_MarksTheFocusedMaterial_AndAgainTakesTheMarkOff()
        {
            DocumentWorkspace workspace;
            HLItem pipe;
            装材汇总Form page = PageOfPipes(out workspace, out pipe);
            try
            {
                // The focused row is the one the 标记 command works on.
                page.Tree.FocusedNode = RowOf(page, "1701001");
                WorkspaceRunnerTests.Run("装材汇总.标记", workspace);
                Assert.Equal("★", pipe.YXMark);
                Assert.Equal("★", ZpsClItem.FromNode(RowOf(page, "1701001")).MarkSymbol);

                // The row is looked up again rather than reusing the node found before the first
                // run.
                page.Tree.FocusedNode = RowOf(page, "1701001");
                WorkspaceRunnerTests.Run("装材汇总.标记", workspace);
                // A second run on the marked line takes the mark off, so the command toggles the
                // mark.
                Assert.Null(pipe.YXMark);
                // Undo reverts only the last run, so the mark comes back.
                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.Equal("★", pipe.YXMark);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void HaulDistanceCommand_SetsTheAnsweredDistanceOnTheSelectedMaterials()
        {
            DocumentWorkspace workspace;
            HLItem pipe;
            装材汇总Form page = PageOfPipes(out workspace, out pipe);
            try
            {
                // Two rows are selected, the pipe and the pump's equipment line, and both must
                // receive the distance.
                RowOf(page, "1701001").Selected = true;
                RowOf(page, "5001001").Selected = true;
                // The WinForms timer ticks on the UI thread inside the modal dialog's message
                // loop, so it can answer the dialog while Run is still blocked.
                using (var timer = new Timer { Interval = 50 })
                {
                    timer.Tick += (sender, e) =>
                    {
                        InputBoxFrm box = Application.OpenForms.OfType<InputBoxFrm>().FirstOrDefault(f => f.Visible);
                        // Ticks before the input box is visible do nothing and wait for the next
                        // tick.
                        if (box == null) return;
                        box.Controls.OfType<TextBox>().Single().Text = "15";
                        box.Controls.OfType<Button>().Single(b => b.Name == "btnOK").PerformClick();
                    };
                    timer.Start();
                    WorkspaceRunnerTests.Run("装材汇总.运距设置", workspace);
                }

                // The distance reaches the pipe's extension property as 15.0 and the equipment
                // row's YJ as 15.
                Assert.Equal(15.0, pipe.GetExtPropValue("运距"));
                Assert.Equal(15, ZpsClItem.FromNode(RowOf(page, "5001001")).YJ);
                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                // After undo the property reads 0.0.
                Assert.Equal(0.0, pipe.GetExtPropValue("运距"));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void PasteCommand_CopiesTheFocusedMaterialJustAfterIt_AndUndoTakesTheCopyOut()
        {
            DocumentWorkspace workspace;
            HLItem pipe;
            装材汇总Form page = PageOfPipes(out workspace, out pipe);
            try
            {
                TreeListNode row = RowOf(page, "1701001");
                page.Tree.FocusedNode = row;
                row.Selected = true;
                // Xm is the ration that owns the focused line, so the copy is looked for in its
                // HLItems.
                XmItem ration = ZpsClItem.FromNode(row).Xm;

                Assert.True(WorkspaceRunnerTests.Run("装材汇总.粘贴", workspace));

                // The copy lands directly after the original and before the cement, and it carries
                // the same GG, DN20.
                Assert.Equal(new[] { "1701001", "1701001", "0401031" }, ration.HLItems.Select(l => l.BH));
                Assert.Equal("DN20", ration.HLItems[1].GG);
                // The page shows a row for the copy as well, so two rows now carry the code.
                Assert.Equal(2, page.Tree.AllNodes(true).Count(n => ZpsClItem.FromNode(n).BH == "1701001"));
                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.Equal(new[] { "1701001", "0401031" }, ration.HLItems.Select(l => l.BH));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void MaterialLibraryCommand_WritesTheChosenSpecAndQuantityIntoTheFocusedMaterial_AndUndoPutsThemBack()
        {
            DocumentWorkspace workspace;
            HLItem pipe;
            装材汇总Form page = PageOfPipes(out workspace, out pipe);
            try
            {
                page.Tree.FocusedNode = RowOf(page, "1701001");
                string shown = null;
                using (var timer = new Timer { Interval = 50 })
                {
                    timer.Tick += (sender, e) =>
                    {
                        ShowToolDlg dialog = Application.OpenForms.OfType<ShowToolDlg>().FirstOrDefault(f => f.Visible);
                        if (dialog == null) return;
                        // ToolItem records which tool the dialog was opened for, checked below as
                        // 装材库.
                        shown = dialog.ToolItem;
                        // One row is pushed into the dialog's table: code, name, new spec DN25,
                        // unit and quantity 1.02. RefreshRows shows it in lstRows before it is
                        // selected.
                        dialog.Table.Rows.Add("1701001", "PPR给水管", "DN25", "m", "", "1.02", "", "");
                        dialog.RefreshRows();
                        ((ListBox)dialog.Controls.Find("lstRows", true).Single()).SelectedIndex = 0;
                        // Setting DialogResult on the shown modal dialog closes it and returns OK
                        // to the command.
                        dialog.DialogResult = DialogResult.OK;
                    };
                    timer.Start();
                    Assert.True(WorkspaceRunnerTests.Run("装材汇总.装材库", workspace));
                }

                Assert.Equal("装材库", shown);
                // The lookup SQL kept in page.Values joins "XZB", the item code from its third
                // character on ("031001006001" gives "1001006001"), and the material code.
                Assert.Contains("编号='XZB" + "1001006001" + "1701001", (string)page.Values["装材库.根据编号查找用sql"]);
                // DN25 and 1.02 replace DN20 and 10.2 on the same HLItem and in the row's CLGG.
                // Undo below puts the old values back.
                Assert.Equal("DN25", pipe.GG);
                Assert.Equal(1.02, pipe.SL);
                Assert.Equal("DN25", ZpsClItem.FromNode(RowOf(page, "1701001")).CLGG);
                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.Equal("DN20", pipe.GG);
                Assert.Equal(10.2, pipe.SL);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void InsertCommand_AddsANewMainMaterialToTheFocusedItemAndItsRow_AndUndoTakesItOut()
        {
            DocumentWorkspace workspace;
            HLItem pipe;
            装材汇总Form page = PageOfPipes(out workspace, out pipe);
            try
            {
                // Nodes[0] is the pipe item's row. The item's own HLItems start empty because the
                // pipe line sits under the ration.
                TreeListNode itemRow = page.Tree.Nodes[0];
                page.Tree.FocusedNode = itemRow;
                itemRow.Selected = true;
                XmItem item = ZpsClItem.FromNode(itemRow).Xm;

                Assert.True(WorkspaceRunnerTests.Run("装材汇总.插入", workspace));

                // The new line goes onto the item itself, with LB 主.
                HLItem added = Assert.Single(item.HLItems);
                Assert.Equal("主", added.LB);
                // The item row now has two children: the existing pipe row first, and the new
                // line's row at index 1.
                Assert.Equal(2, itemRow.Nodes.Count);
                Assert.Same(added, ZpsClItem.FromNode(itemRow.Nodes[1]).CurClItem);
                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.Empty(item.HLItems);
                // Undo takes out both the line and its row.
                Assert.Single(page.Tree.Nodes[0].Nodes);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void BatchSettingsCommand_WritesTheWorkbooksRowIntoTheSelectedItemsMaterials()
        {
            AppStart.Init(null);
            DocumentWorkspace workspace = Global.AppWorkspace.AddNewDocumentWorkspace();
            Document document = TemplateProjectTests.NewProject();
            // Three nested Add calls must reach an Fxgc; IsType fails the test otherwise.
            var work = Assert.IsType<Fxgc>(document.Add().Add().Add());
            work.Name = "给排水";
            var item = new XmItem { BH = "031001006001", MC = "塑料给水管", DW = "m", SL = 120 };
            var ration = new XmItem { BH = "C10-1", MC = "给水管安装", DW = "10m", SL = 12 };
            var pipe = new HLItem { BH = "1701001", MC = "PPR给水管", GG = "DN20", DW = "m", LB = "主", DJ = 8, SL = 10.2 };
            ration.HLItems.Add(pipe);
            item.XmItems.Add(ration);
            var pump = new XmItem { BH = "030109001001", MC = "离心泵", DW = "台", SL = 1 };
            var pumpLine = new HLItem { BH = "5001001", MC = "离心泵", DW = "台", LB = "设", DJ = 3000, SL = 1 };
            pump.HLItems.Add(pumpLine);
            work.XmItems.Add(item);
            work.XmItems.Add(pump);
            workspace.Document = document;
            workspace.ActiveCatalog = work;
            // A unique xlsx path per run, deleted in the finally block.
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "raldaza-plsz-" + System.Guid.NewGuid().ToString("N") + ".xlsx");
            var book = new NPOI.XSSF.UserModel.XSSFWorkbook();
            // The 设置 sheet has a header row of field keys and one row per item name, with the
            // values written exactly as given here.
            string[][] rows =
            {
                new[] { "dwlb", "xm", "bhbh", "gljnumjg", "1+(调差比例)", "ydh", "zd" },
                new[] { "子目课题行", "塑料给水管", "是", "是", "否", "1", "0" },
                new[] { "子目课题行", "离心泵", "是", "否", "否", "2", "1" }
            };
            var sheet = book.CreateSheet("设置");
            for (int r = 0; r < rows.Length; r++)
                for (int c = 0; c < rows[r].Length; c++)
                    (sheet.GetRow(r) ?? sheet.CreateRow(r)).CreateCell(c).SetCellValue(rows[r][c]);
            // The second sheet, 市场, holds a single cell.
            book.CreateSheet("市场").CreateRow(0).CreateCell(0).SetCellValue("zd");
            using (var file = System.IO.File.Create(path))
                book.Write(file);
            try
            {
                ProjectPagesTests.ClickTab<object>(workspace, "装材汇总");
                var page = Assert.IsType<装材汇总Form>(workspace.ActiveExpansionView);
                // Only the first item is selected and focused, so only its lines may change.
                page.Tree.Nodes[0].Selected = true;
                page.Tree.FocusedNode = page.Tree.Nodes[0];

                // AnswerFileDialog answers the command's file dialog with the workbook path and is
                // disposed once the command returns.
                using (MainWindowTests.AnswerFileDialog(path))
                    WorkspaceRunnerTests.Run("装材汇总.批量设置", workspace);

                // The pipe under the selected item gets 甲供 and 三材 true. The pump's equipment line,
                // under the unselected item, keeps a null ClTsbz.
                Assert.Equal("甲供", pipe.ClTsbz);
                Assert.Equal(true, pipe.GetExtPropValue("三材"));
                Assert.Null(pumpLine.ClTsbz);
            }
            finally
            {
                System.IO.File.Delete(path);
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void ApplyRationCommand_PutsTheAnsweredRationOverTheItemsOwnMaterialLine()
        {
            DocumentWorkspace workspace;
            HLItem pipe;
            装材汇总Form page = PageOfPipes(out workspace, out pipe);
            try
            {
                // The unit is a Dwgc, and an Fxgc is added under it before the command runs.
                Assert.IsType<Fxgc>(((Dwgc)workspace.ActiveCatalog).Add());
                // The ration library holds the single ration C1-8, which is later typed into the
                // input box.
                string library = RationDataEngineTests.NewDb("create table Ration (" + RationDataEngineTests.RationColumns + ")",
                    "insert into Ration (ID, RATCATID, BH, MC, DW, TYPE) values (1, 2, 'C1-8', '离心泵安装', '台', '定')");
                RationDataEngineTests.NewRationNavigation(library, "");
                // The specialty setting is set to 土建 for the lookup that follows.
                RaldaZa.QD2013.Modular.GlobalData.Configs[RaldaZa.QD2013.Modular.SpecialtyResx.Specialtyname] = "土建";
                TreeListNode pumpRow = RowOf(page, "5001001");
                XmItem pump = ZpsClItem.FromNode(pumpRow).Xm;
                // The pump's CurClItem is the equipment line that must end up under the new
                // ration.
                HLItem pumpLine = pump.CurClItem;
                pumpRow.Selected = true;
                page.Tree.FocusedNode = pumpRow;
                using (var timer = new Timer { Interval = 50 })
                {
                    timer.Tick += (sender, e) =>
                    {
                        InputBoxFrm box = Application.OpenForms.OfType<InputBoxFrm>().FirstOrDefault(f => f.Visible);
                        if (box == null) return;
                        box.Controls.OfType<TextBox>().Single().Text = "C1-8";
                        box.Controls.OfType<Button>().Single(b => b.Name == "btnOK").PerformClick();
                    };
                    timer.Start();
                    Assert.True(WorkspaceRunnerTests.Run("装材汇总.套定额", workspace));
                }

                // The pump gets exactly one child ration, C1-8, named from the library and given
                // the pump's quantity. The pump's own lines move under it, so pump.HLItems empties
                // while the ration holds the same HLItem instance.
                XmItem ration = Assert.IsType<XmItem>(Assert.Single(pump.XmItems));
                Assert.Equal("C1-8", ration.BH);
                Assert.Equal("离心泵安装", ration.MC);
                Assert.Equal(pump.SL, ration.SL);
                Assert.Empty(pump.HLItems);
                Assert.Same(pumpLine, Assert.Single(ration.HLItems));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void ApplyRationCommand_OnALineOfARationAddedOnTheBillPage_PutsTheTypedRationWithItsLinesUnderTheItem_AsOneStep()
        {
            // ShownApp gives the shown main window, and BillPageOfNewWork opens the bill page of a
            // new work.
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace;
            GcCatalog work;
            CalculateDetailView bill = ProjectWindowJobsTests.BillPageOfNewWork(app, out workspace, out work);
            try
            {
                // The wall bill is typed with quantity 12 and ration A4-1, which is its only child
                // ration.
                XmItem wall = ProjectWindowJobsTests.TypedBill(bill, "010401003001", "实心砖墙", "12", "A4-1");
                XmItem typed = wall.XmItems.Single();
                // A priced main-material line is added to the typed ration: 2 kg at 200.
                ProjectWindowJobsTests.PricedLine(bill, new XXJMaterial { BH = "0109001", MC = "钢筋网片", DW = "kg", LB = "主" }, "2", "200");
                HLItem mesh = typed.HLItems.Single();
                装材汇总Form page = ProjectPagesTests.ClickTab<装材汇总Form>(workspace, "装材汇总");
                page.Tree.FocusedNode = RowOf(page, "0109001");
                ToolStrip strip = (ToolStrip)page.Controls.Find("toolStrip1", true).Single();
                // The undo depth is kept so the test can check that the whole command adds exactly
                // one step.
                int steps = workspace.History.UndoStack.Count;

                // The toolbar's 套定额 button is clicked as a user would, and the callback answers
                // the input box with A4-2.
                List<string> shown = MainMenu.ClickItem(strip.Items.Cast<ToolStripItem>().Single(i => i.Text == "套定额"), box =>
                {
                    box.Controls.OfType<TextBox>().Single().Text = "A4-2";
                    box.Controls.OfType<Button>().Single(b => b.Name == "btnOK").PerformClick();
                });

                Assert.Empty(shown);
                XmItem ration = wall.XmItems.Last();
                // The new ration is the wall's last child, with code A4-2, an empty name and the
                // wall's quantity 12.
                Assert.Equal(new object[] { "A4-2", "", 12.0 }, new object[] { ration.BH, ration.MC, ration.SL });
                Assert.Same(mesh, ration.HLItems.Single());
                // 2 kg at 200 a unit of the ration, 12 units: 400 a unit and 4800, the wall's as before.
                Assert.Equal(new[] { 400.0, 4800.0, 400.0, 4800.0 }, new[] { ration.DJ, ration.HJ, wall.DJ, wall.HJ });
                // The whole apply is one undo step.
                Assert.Equal(steps + 1, workspace.History.UndoStack.Count);
                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                // A single undo gives the wall back just the typed ration, holding the mesh line
                // again, with the same unit price and total.
                Assert.Equal(new[] { typed }, wall.XmItems.Cast<XmItem>());
                Assert.Same(mesh, typed.HLItems.Single());
                Assert.Equal(new[] { 400.0, 4800.0 }, new[] { wall.DJ, wall.HJ });
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void UpdatePrefabDataCommand_OpensTheUpdate_WhichDropsTheRepeatedRowsOfAList()
        {
            DocumentWorkspace workspace;
            HLItem pipe;
            装材汇总Form page = PageOfPipes(out workspace, out pipe);
            try
            {
                // An Fxgc is added and given one list named 墙板 with three entries, two of them
                // QB-1.
                Fxgc fxgc = Assert.IsType<Fxgc>(((Dwgc)workspace.ActiveCatalog).Add());
                var list = new ZpsClItem { XmName = "墙板" };
                list.ZpsClItems.Add(new ZpsClItem { StampCode = "QB-1" });
                list.ZpsClItems.Add(new ZpsClItem { StampCode = "QB-1" });
                list.ZpsClItems.Add(new ZpsClItem { StampCode = "QB-2" });
                fxgc.ZpsZcItems = new ZpsClList { list };
                bool shown = false;
                using (var timer = new Timer { Interval = 50 })
                {
                    timer.Tick += (sender, e) =>
                    {
                        // Every tick first closes any message box. The update window is answered
                        // only when no message box is showing, by clicking its cancel button.
                        foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name == "MessageBoxForm").ToList())
                            box.Close();
                        UpdateZcForm form = Application.OpenForms.OfType<UpdateZcForm>().FirstOrDefault(f => f.Visible);
                        if (form == null || Application.OpenForms.Cast<Form>().Any(f => f.Visible && f.GetType().Name == "MessageBoxForm")) return;
                        shown = true;
                        form.Controls.Find("btnCancel", true).OfType<Button>().Single().PerformClick();
                    };
                    timer.Start();
                    WorkspaceRunnerTests.Run("装材汇总.更新装配数据", workspace);
                }

                Assert.True(shown);
                // Even with the window cancelled, one QB-1 and one QB-2 remain, in that order.
                Assert.Equal(new[] { "QB-1", "QB-2" }, list.ZpsClItems.Cast<ZpsClItem>().Select(p => p.StampCode).ToArray());
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void UpdatePrefabDataCommand_LoadedTableAndOk_SetTheListsCountsFromTheWorkbook_AndUndoPutsThemBack()
        {
            DocumentWorkspace workspace;
            HLItem pipe;
            PageOfPipes(out workspace, out pipe);
            // ZpsConfigPath is where the update reads its workbook. The test writes its own
            // workbook there and deletes it at the end.
            string path = MainForm.Singleton.ProgramSetting.ZpsConfigPath;
            try
            {
                var book = new NPOI.HSSF.UserModel.HSSFWorkbook();
                foreach (string name in new[] { "清单项目", "定额编号" })
                {
                    NPOI.SS.UserModel.ISheet sheet = book.CreateSheet(name);
                    // Both sheets get the same rows: the header 清单编码/增减配数量, then QB-1 with 3 and
                    // QB-2 with 5, the numbers written as numeric cells.
                    object[][] rows = { new object[] { "清单编码", "增减配数量" }, new object[] { "QB-1", 3.0 }, new object[] { "QB-2", 5.0 } };
                    for (int i = 0; i < rows.Length; i++)
                    {
                        NPOI.SS.UserModel.IRow row = sheet.CreateRow(i);
                        row.CreateCell(0).SetCellValue(rows[i][0].ToString());
                        if (rows[i][1] is double)
                            row.CreateCell(1).SetCellValue((double)rows[i][1]);
                        else
                            row.CreateCell(1).SetCellValue(rows[i][1].ToString());
                    }
                }
                // The directory is created first, in case it does not exist yet.
                System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
                using (var file = System.IO.File.Create(path))
                    book.Write(file);
                Fxgc fxgc = Assert.IsType<Fxgc>(((Dwgc)workspace.ActiveCatalog).Add());
                var list = new ZpsClItem { XmName = "墙板" };
                // The two entries start with counts 1 and 2, so the update must change them to 3
                // and 5.
                ZpsClItem first = new ZpsClItem { StampCode = "QB-1", SL = 1 }, second = new ZpsClItem { StampCode = "QB-2", SL = 2 };
                list.ZpsClItems.Add(first);
                list.ZpsClItems.Add(second);
                fxgc.ZpsZcItems = new ZpsClList { list };
                int steps = workspace.History.UndoStack.Count;

                // RunAnswered runs the command and answers the UpdateZcForm it shows with this
                // callback.
                DialogJobsTests.RunAnswered<UpdateZcForm>(() => WorkspaceRunnerTests.Run("装材汇总.更新装配数据", workspace), form =>
                {
                    // 数据表 chosen, 加载, then 确定.
                    ((ComboBox)form.Controls.Find("cbbTabs", true).Single()).SelectedIndex = 0;
                    ((Button)form.Controls.Find("button1", true).Single()).PerformClick();
                    ((Button)form.Controls.Find("btnOk", true).Single()).PerformClick();
                });

                // The counts come from the workbook: QB-1 becomes 3 and QB-2 becomes 5, in one
                // undo step.
                Assert.Equal(new[] { 3.0, 5.0 }, new[] { first.SL, second.SL });
                Assert.Equal(steps + 1, workspace.History.UndoStack.Count);
                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                // Undo gives back the counts 1 and 2.
                Assert.Equal(new[] { 1.0, 2.0 }, new[] { first.SL, second.SL });
                // 加载 without choosing a 数据表 first lists the lists too, and 确定 sets the same counts.
                DialogJobsTests.RunAnswered<UpdateZcForm>(() => WorkspaceRunnerTests.Run("装材汇总.更新装配数据", workspace), form =>
                {
                    try
                    {
                        ((Button)form.Controls.Find("button1", true).Single()).PerformClick();
                        ((Button)form.Controls.Find("btnOk", true).Single()).PerformClick();
                    }
                    finally
                    {
                        // The form is closed in finally, so a failing click cannot leave the modal
                        // window open.
                        form.Close();
                    }
                });
                // Loading without choosing a table gives the same counts, 3 and 5.
                Assert.Equal(new[] { 3.0, 5.0 }, new[] { first.SL, second.SL });
            }
            finally
            {
                System.IO.File.Delete(path);
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void HaulWindow_WorksOutTheSelectedRowsHaulFromTheTypedRadius_AndUndoPutsTheirValuesBack()
        {
            DocumentWorkspace workspace;
            HLItem pipe;
            PageOfPipes(out workspace, out pipe);
            try
            {
                // The first row of the document's ZpsClList gets ZDXZJ 10, RL1 50 and XZX 2 as the
                // window's inputs.
                ZpsClItem row = workspace.DocumentModel.ZpsClList.Cast<ZpsClItem>().First();
                row.ZDXZJ = 10;
                row.RL1 = 50;
                row.XZX = 2;
                // The window is built directly, with this row as the selection and the whole list
                // as AllItems.
                var window = new RaldaZa.QD2013.装材汇总.Forms.运距设置Form
                {
                    Workspace = workspace,
                    SelectItems = new System.Collections.Generic.List<ZpsClItem> { row },
                    AllItems = workspace.DocumentModel.ZpsClList
                };
                using (var timer = new Timer { Interval = 50 })
                {
                    timer.Tick += (sender, e) =>
                    {
                        if (!window.Visible) return;
                        // The timer stops at its first visible tick, so the window is answered
                        // only once.
                        timer.Stop();
                        window.Controls.Find("txtCb", true).Single().Text = "0.5";
                        window.Controls.Find("txtRl", true).Single().Text = "80";
                        window.Controls.Find("txtQc", true).Single().Text = "4";
                        // button1 applies the typed values and closes the window with OK.
                        window.Controls.Find("button1", true).OfType<Button>().Single().PerformClick();
                    };
                    timer.Start();
                    Assert.Equal(DialogResult.OK, window.ShowDialog());
                }

                // 0.5 (RL1 / 100) + (80 - 10 - 50) / 4 + 0.5
                Assert.Equal(6.0, row.RL, 3);
                Assert.Equal("导出文件\t", row.YSLB);
                Assert.True(row.ISCJPS);
                // Besides RL, the window also sets YSLB, ISCJPS, XZX (now 8) and ZDXZJ (now 90).
                Assert.Equal(8.0, row.XZX);
                Assert.Equal(90.0, row.ZDXZJ);

                // Undo puts RL back to 0, YSLB to null, XZX to 2 and ZDXZJ to 10.
                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.Equal(0.0, row.RL);
                Assert.Null(row.YSLB);
                Assert.Equal(2.0, row.XZX);
                Assert.Equal(10.0, row.ZDXZJ);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void TakeRationMaterialsWindow_AnsweredNotToTakeEquipment_GivesTheTickedItemsLinesWithTheEquipmentPriceCleared()
        {
            DocumentWorkspace workspace;
            HLItem pipe;
            PageOfPipes(out workspace, out pipe);
            try
            {
                // The pump item and its single equipment line get these field values before Init
                // is called. The window's DataItems must later hold only this line.
                XmItem pump = workspace.ActiveCatalog.XmItems.Single(x => x.BH == "030109001001");
                HLItem equipment = pump.HLItems.Cast<HLItem>().Single();
                equipment.CJLB = "1";
                equipment.ZCBH = "9";
                pump.ZCMXLB = "";
                pump.HZSBZCFileName = "离心泵.xls";
                pump.QZGCL = true;
                var window = new RaldaZa.QD2013.装材汇总.Forms.提取定额主材设备Form { Workspace = workspace };
                // Init runs before the window is shown.
                window.Init();
                using (var timer = new Timer { Interval = 50 })
                {
                    timer.Tick += (sender, e) =>
                    {
                        if (!window.Visible) return;
                        timer.Stop();
                        // rdbtnDelSb is chosen, the answer not to take equipment, and button1
                        // confirms it.
                        window.Controls.Find("rdbtnDelSb", true).OfType<RadioButton>().Single().Checked = true;
                        window.Controls.Find("button1", true).OfType<Button>().Single().PerformClick();
                    };
                    timer.Start();
                    Assert.Equal(DialogResult.OK, window.ShowDialog());
                }

                // Only the equipment line is handed out, tagged 设备, with its DJ cleared from 3000
                // to 0. The pipe's 8 is untouched, and the pump's QZGCL turns false.
                Assert.Equal(new[] { equipment }, window.DataItems.ToArray());
                Assert.Equal("设备", equipment.MXYSLB);
                Assert.Equal(0.0, equipment.DJ);
                Assert.Equal(8.0, pipe.DJ);
                Assert.False(pump.QZGCL);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        /// <summary>
        /// The installation-material workbook import (opened by nothing, so shown directly): a workbook chosen, its sheet
        /// picked (the configured 装材表 format), each column given its field, 取数 then 汇总 collect a material a row,
        /// and 确定 keeps the mapping as the format's template.
        /// </summary>
        [Fact]
        public void ExcelImportWindow_ChosenWorkbookMappedAndSummed_GivesAMaterialEachRow_AndOkKeepsTheMapping()
        {
            AppStart.Init(null);
            // The template goes under the application's base directory, in
            // SystemData/SystemConfig/ExcelConfig.
            string dir = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "SystemData", "SystemConfig", "ExcelConfig");
            string template = System.IO.Path.Combine(dir, "装材表.xls");
            string workbookPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "raldaza-zc-import-" + System.Guid.NewGuid().ToString("N") + ".xls");
            object[][] rows =
            {
                new object[] { "材料名称", "规格型号", "单位", "数量" },
                new object[] { "PPR给水管", "DN20", "m", 12.5 },
                new object[] { "闸阀", "DN50", "个", 3.0 },
            };
            foreach (string path in new[] { template, workbookPath })
            {
                var book = new NPOI.HSSF.UserModel.HSSFWorkbook();
                NPOI.SS.UserModel.ISheet sheet = book.CreateSheet("装材表");
                // The template gets only the header row. The chosen workbook gets the header and
                // both material rows.
                int count = path == template ? 1 : rows.Length;
                for (int i = 0; i < count; i++)
                {
                    NPOI.SS.UserModel.IRow row = sheet.CreateRow(i);
                    for (int j = 0; j < rows[i].Length; j++)
                    {
                        // Doubles become numeric cells and everything else becomes string cells.
                        if (rows[i][j] is double)
                            row.CreateCell(j).SetCellValue((double)rows[i][j]);
                        else
                            row.CreateCell(j).SetCellValue((string)rows[i][j]);
                    }
                }
                System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
                using (var file = System.IO.File.Create(path))
                    book.Write(file);
            }
            try
            {
                var form = new RaldaZa.QD2013.装材汇总.Forms.frm装材ExcelImport();
                string summed = null;
                DialogResult result = DialogResult.None;
                // RunAnswered shows the form modally and runs the callback on it. The dialog
                // result is kept for the assert.
                DialogJobsTests.RunAnswered<RaldaZa.QD2013.装材汇总.Forms.frm装材ExcelImport>(() => result = form.ShowDialog(), shown =>
                {
                    // The file dialog that button1 opens is answered with the workbook path.
                    using (MainWindowTests.AnswerFileDialog(workbookPath))
                        ((Button)shown.Controls.Find("button1", true).Single()).PerformClick();
                    ((ComboBox)shown.Controls.Find("cbbFileList", true).Single()).SelectedIndex = 0;
                    var mapping = (System.Data.DataTable)shown.treeList1.DataSource;
                    // The mapping table has one row per header column, with Match holding the
                    // header text.
                    Assert.Equal(new[] { "材料名称", "规格型号", "单位", "数量" }, mapping.Rows.Cast<System.Data.DataRow>().Select(r => (string)r["Match"]).ToArray());
                    string[] fields = { "clmc", "clgg", "cldw", "sl" };
                    for (int i = 0; i < fields.Length; i++)
                        mapping.Rows[i]["Name"] = fields[i];
                    ToolStrip strip = (ToolStrip)shown.Controls.Find("toolStrip1", true).Single();
                    strip.Items["toolStripButton4"].PerformClick();
                    using (var timer = new Timer { Interval = 50 })
                    {
                        timer.Tick += (sender, e) =>
                        {
                            Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                            if (box == null) return;
                            // The message box is recorded by its control text that contains
                            // 汇总材料条数, or by its title when no control has that text.
                            summed = box.Controls.Cast<Control>().Select(c => c.Text).FirstOrDefault(text => text.Contains("汇总材料条数")) ?? box.Text;
                            box.Close();
                        };
                        timer.Start();
                        // toolStripButton1 raises the message box that the timer reads and closes.
                        strip.Items["toolStripButton1"].PerformClick();
                    }
                    ((Button)shown.Controls.Find("button3", true).Single()).PerformClick();
                });

                Assert.Equal(DialogResult.OK, result);
                Assert.NotNull(summed);
                // One material per data row; the quantity 3.0 prints as "3".
                Assert.Equal(new[] { "PPR给水管|DN20|m|12.5", "闸阀|DN50|个|3" },
                    form.ZpsClList.Select(item => item.CLMC + "|" + item.CLGG + "|" + item.CLDW + "|" + item.ClSl).ToArray());
                // 确定 stores the mapping as the 装材表 template, its first column mapped to clmc.
                Assert.Equal("clmc", RaldaZa.UIControl.cxTreeList.Templetes["装材表"].Rows[0]["Name"]);
            }
            finally
            {
                System.IO.File.Delete(template);
                System.IO.File.Delete(workbookPath);
            }
        }

        /// <summary>
        /// The rows a 装材汇总 navigation panel shows (编号 of each).
        /// </summary>
        private static string[] NavigationRows(RaldaZa.QD2013.BaseNavigation.IBaseDataNavigation navigation)
        {
            // Each grid row becomes its 编号.
            return navigation.Grid.Rows.Select(row => row.编号).ToArray();
        }

        [Fact]
        public void 补充装材导航_ListsTheUnitsInstallationMaterials_AndShowsThemAgainWhenAsked()
        {
            DocumentWorkspace workspace;
            HLItem pipe;
            装材汇总Form page = PageOfPipes(out workspace, out pipe);
            // GenerateControl builds the panel, which is cast to its form type.
            var panel = (RaldaZa.QD2013.装材汇总.装材汇总扩展.补充装材导航.装材汇总补充装材导航Form)
                new RaldaZa.QD2013.装材汇总.装材汇总扩展.补充装材导航.补充装材导航().GenerateControl();
            try
            {
                // Init lists the pipe and the equipment line but not the cement.
                panel.Init(workspace);
                Assert.Equal(new[] { "1701001", "5001001" }, NavigationRows(panel.Navigation));
                Assert.Same(pipe, ((ZpsClItem)panel.Navigation.Grid.Rows[0].Item).CurClItem);

                // CreateView2 attaches the panel's navigation to the 装材汇总 page.
                panel.CreateView2();
                var navigation = (RaldaZa.QD2013.BaseNavigation.BaseDataNavigation)panel.Navigation;
                Assert.Same(page, navigation.Page.Form);
                Assert.Equal("zc_zhz_补充装材导航", navigation.HtmlDataModel.ViewHtmlId);

                XmItem ration = workspace.ActiveCatalog.XmItems[0].XmItems[0];
                // A new main line is added under the ration directly in the model. The panel shows
                // it only after RaiseInvokeData, listed after the pipe and before the pump's line.
                ration.HLItems.Add(new HLItem { BH = "1702001", MC = "PPR弯头", DW = "个", LB = "主", DJ = 2, SL = 4 });
                navigation.Content.RaiseInvokeData(new InvokeDataObj { 已装定额 = 311 });
                Assert.Equal(new[] { "1701001", "1702001", "5001001" }, NavigationRows(panel.Navigation));
            }
            finally
            {
                panel.Dispose();
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void 装材导航_ListsTheMaterials_AndShowsThemInTheFontSizeSet()
        {
            DocumentWorkspace workspace;
            HLItem pipe;
            PageOfPipes(out workspace, out pipe);
            var panel = new RaldaZa.QD2013.装材汇总.装材汇总扩展.装材导航.装材汇总装材导航Form();
            try
            {
                panel.Init(workspace);
                Assert.Equal(new[] { "1701001", "5001001" }, NavigationRows(panel.Navigation));
                // The font size set reaches the grid's first child control.
                panel.SetFontSize(12);
                Assert.Equal(12f, panel.Navigation.Grid.Controls[0].Font.Size);
                Assert.Same(workspace.ActiveCatalog, panel.ActiveCatalog);
            }
            finally
            {
                panel.Dispose();
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void 定额导航_ListsTheUnitsItems_AndKeepsItsAutoMoveDownChoice()
        {
            DocumentWorkspace workspace;
            HLItem pipe;
            PageOfPipes(out workspace, out pipe);
            var panel = (RaldaZa.QD2013.装材汇总.装材汇总扩展.定额导航.装材汇总定额导航Form)
                new RaldaZa.QD2013.装材汇总.装材汇总扩展.定额导航.定额导航().GenerateControl();
            try
            {
                panel.Init(workspace);
                Assert.Equal(new[] { "031001006001", "030109001001" }, NavigationRows(panel.Navigation));

                panel.CreateView2();
                Assert.Equal("zc_zhd_定额导航", ((RaldaZa.QD2013.BaseNavigation.BaseDataNavigation)panel.Navigation).HtmlDataModel.ViewHtmlId);

                var check = (CheckBox)panel.Controls.Find("chkAutoMoveDown", true).Single();
                // The checkbox is toggled, and a new instance built afterwards starts with the
                // same state, so the choice outlives the panel that made it.
                check.Checked = !check.Checked;
                bool chosen = check.Checked;
                using (var again = new RaldaZa.QD2013.装材汇总.装材汇总扩展.定额导航.装材汇总定额导航Form())
                    Assert.Equal(chosen, ((CheckBox)again.Controls.Find("chkAutoMoveDown", true).Single()).Checked);
            }
            finally
            {
                panel.Dispose();
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void 组件导航_TakesThePagesModel_WhenBuiltOnThe装材汇总Page()
        {
            DocumentWorkspace workspace;
            HLItem pipe;
            装材汇总Form page = PageOfPipes(out workspace, out pipe);
            var panel = (RaldaZa.QD2013.装材汇总.装材汇总扩展.组件导航.组件导航Form)
                new RaldaZa.QD2013.装材汇总.装材汇总扩展.组件导航.组件导航().GenerateControl();
            try
            {
                panel.Init(workspace);
                // With no prefab lists set up, the panel starts with no rows.
                Assert.Empty(panel.Navigation.Grid.Rows);
                panel.CreateView2();
                var navigation = (RaldaZa.QD2013.BaseNavigation.BaseDataNavigation)panel.Navigation;
                Assert.Same(page, navigation.Page.Form);
                // The breadcrumb names the page and the panel, and the URL points at the panel's
                // own HTML.
                Assert.Equal("装材汇总 组件导航", navigation.HtmlDataModel.BreadRoute);
                Assert.EndsWith("装材汇总组件导航.html", navigation.NavigateUrl);
            }
            finally
            {
                panel.Dispose();
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void InstallationMaterialsPage_OnAMenuProject_InsertOnTheRowItOpensOn_AndPasteOnAMaterialFocused_EachUndoneAndRedone()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            var item = new XmItem { BH = "031001006001", MC = "塑料给水管", DW = "m", SL = 120 };
            var ration = new XmItem { BH = "C10-1", MC = "给水管安装", DW = "10m", SL = 12 };
            ration.HLItems.Add(new HLItem { BH = "1701001", MC = "PPR给水管", GG = "DN20", DW = "m", LB = "主", DJ = 8, SL = 10.2 });
            ration.HLItems.Add(new HLItem { BH = "0401031", MC = "水泥", DW = "t", LB = "材", DJ = 450, SL = 0.01 });
            item.XmItems.Add(ration);
            // MenuProjectWith builds a project through the menus that holds this item.
            DocumentWorkspace workspace = ProjectPagesTests.MenuProjectWith(app, item);
            try
            {
                装材汇总Form page = ProjectPagesTests.ClickTab<装材汇总Form>(workspace, "装材汇总");
                ToolStrip strip = (ToolStrip)page.Controls.Find("toolStrip1", true).Single();
                System.Func<string, ToolStripItem> button = text => strip.Items.Cast<ToolStripItem>().Single(i => i.Text == text);
                // The page opens with the item row focused, so 插入 below targets the item.
                Assert.Equal("031001006001", ZpsClItem.FromNode(page.Tree.FocusedNode).BH);

                // 插入 gives the item one main-material line. Undo and redo then go through
                // app.InvokeAction.
                MainMenu.ClickItem(button("插入"));
                Assert.Equal("主", Assert.Single(item.HLItems).LB);
                Assert.True(app.InvokeAction("工程.撤销"));
                Assert.Empty(item.HLItems);
                Assert.True(app.InvokeAction("工程.重做"));
                Assert.Single(item.HLItems);
                // After redo the item row holds two rows: the pipe's and the new line's.
                Assert.Equal(2, page.Tree.Nodes[0].Nodes.Count);

                page.Tree.FocusedNode = RowOf(page, "1701001");
                MainMenu.ClickItem(button("粘贴"));
                Assert.Equal(new[] { "1701001", "1701001", "0401031" }, ration.HLItems.Select(l => l.BH));
                Assert.True(app.InvokeAction("工程.撤销"));
                Assert.Equal(new[] { "1701001", "0401031" }, ration.HLItems.Select(l => l.BH));
                Assert.True(app.InvokeAction("工程.重做"));
                Assert.Equal(new[] { "1701001", "1701001", "0401031" }, ration.HLItems.Select(l => l.BH));
                // After the paste is redone, the item row holds three rows.
                Assert.Equal(3, page.Tree.Nodes[0].Nodes.Count);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }
    }
}
