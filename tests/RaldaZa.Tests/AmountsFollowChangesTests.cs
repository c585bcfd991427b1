/*
 * Drives the shown application through its menus, tabs and typed cells, and checks that each
 * change reaches the stored line prices, the 单价/合价 on the 分部分项 page and the 造价汇总 total. It also
 * checks that 工程.撤销 and 工程.重做 bring the amounts back along with the change. Most tests start from
 * ProjectWithTwoItems, whose uncalculated items work out at 46/460 and 240/960 for a total of
 * 1420, and every expected number below is traced from these. Bill, Total and CostSummary switch
 * the active tab, so a page is clicked again before its tree is used after them. Each test closes
 * its workspace in finally, so a failing assertion does not leave a project open for the next
 * test.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013;
using RaldaZa.QD2013.CalculateDetail;
using RaldaZa.QD2013.CostSummary.Forms;
using RaldaZa.QD2013.FeeConfig;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.WorkSpace.Forms;
using RaldaZa.QD2013.材料汇总;
using RaldaZa.UIControl;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The project's amounts follow each change: a command that records a step, a value typed into a page, the save
    /// and 工程.撤销 are followed by the project's calculation; a command that says so ([DisableAutoCalc]) is not.
    /// </summary>
    public class AmountsFollowChangesTests
    {
        /// <summary>
        /// A project made from the main menu whose unit 土建, added from the catalog tree's menu and chosen in the tree,
        /// holds two bill items, each with a ration of labour, material and machine lines (none with an original code): not
        /// yet calculated, worked out they are 46/460 and 240/960.
        /// </summary>
        private static DocumentWorkspace ProjectWithTwoItems(AppWorkspace app, out XmItem dig, out XmItem wall)
        {
            DocumentWorkspace workspace = ProjectPagesTests.MenuProjectWith(app);
            GcCatalog unit = workspace.ActiveCatalog;
            unit.Name = "土建";
            // The dig item's amounts agree with (0.5 × 100 + 0.25 × 400 + 0.1 × 800) × 2 / 10.
            // That is 10 labour, 20 material and 16 machine, 46 a unit and 460 for 10 units, the
            // parts that the fee rows below name RGF, CLF and JXF.
            dig = ProjectCalculationTests.Item(unit, "010101002001", 10, 2, "人工", 0.5, 100.0, "材料", 0.25, 400.0, "机械", 0.1, 800.0);
            // The wall item is 1 × 120 + 2 × 35 + 0.5 × 100 = 120 + 70 + 50 = 240 a unit and 960
            // for 4 units, so the two items together give 460 + 960 = 1420.
            wall = ProjectCalculationTests.Item(unit, "010401003001", 4, 4, "人工", 1.0, 120.0, "材料", 2.0, 35.0, "机械", 0.5, 100.0);
            cxTreeList tree = workspace.CatalogTreeView.tlCatalogs;
            // Focusing the parent first makes the next line a real change of the focused node,
            // even if the unit was already focused.
            tree.FocusedNode = tree.FindNodeByTag(unit).ParentNode;
            tree.FocusedNode = tree.FindNodeByTag(unit);
            return workspace;
        }

        /// <summary>
        /// 单价/合价 of each bill item as the 分部分项 page shows them.
        /// </summary>
        private static string[] Bill(DocumentWorkspace workspace)
        {
            ProjectPagesTests.ClickTab<object>(workspace, "分部分项");
            var bill = (CalculateDetailView)workspace.ActiveExpansionView;
            // Only top-level nodes are read, so the rations under each item are left out, and the
            // display text is compared as the page formats it.
            return bill.tlItems.Nodes.Cast<TreeListNode>().Select(node => node.GetDisplayText("DJ") + "/" + node.GetDisplayText("HJ")).ToArray();
        }

        /// <summary>
        /// The 造价汇总 page of the active catalog.
        /// </summary>
        private static CostSummaryFrm CostSummary(DocumentWorkspace workspace)
        {
            ProjectPagesTests.ClickTab<object>(workspace, "造价汇总");
            return (CostSummaryFrm)workspace.ActiveExpansionView;
        }

        /// <summary>
        /// 金额 of the total (the last row) as the 造价汇总 page shows it.
        /// </summary>
        private static string Total(DocumentWorkspace workspace)
        {
            // AllNodes walks every level, so this is the last row of the whole tree, not just of
            // its top level.
            return CostSummary(workspace).tlCostSummary.AllNodes().Last().GetDisplayText("HJ");
        }

        [Fact]
        public void MarketPriceAdjustedOnTheMaterialSummary_ReachesTheLines_TheBillAndTheTotal_UndoBringsTheOldAmountsBack()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = ProjectWithTwoItems(app, out XmItem dig, out XmItem wall);
            try
            {
                ProjectPagesTests.ClickTab<object>(workspace, "材料汇总");
                var summary = (MaterialSummaryForm)workspace.ActiveExpansionView;
                // The callback answers the dialog that the menu item opens: it types 10 into
                // txtRate and presses OK.
                MainMenu.ClickItem(ProjectWindowJobsTests.MenuItem(summary.OperatingTreeList.ContextMenuStrip.Items, "材料汇总.市场价调整"), window =>
                {
                    window.Controls.Find("txtRate", true).Single().Text = "10";
                    ((Button)window.Controls.Find("btnOK", true).Single()).PerformClick();
                });

                // This is dig's material row: 400 × 1.1 = 440, and 0.5 × 440 = 220.
                Assert.Contains(new[] { "010101002001-3", "材料3", "", "", "0.5", "440", "220" }, MaterialSummaryJobsTests.Rows(summary));
                // All three lines rise by 10 %, so 100, 400 and 800 become 110, 440 and 880.
                Assert.Equal(new double[] { 110, 440, 880 }, dig.XmItems[0].HLItems.Cast<HLItem>().Select(line => line.DJ));
                // Each item rises by 10 %: 46 × 1.1 = 50.6 (506 for 10 units) and 240 × 1.1 = 264
                // (1056 for 4 units), so the total is 506 + 1056 = 1562.
                Assert.Equal(new[] { "50.6/506", "264/1056" }, Bill(workspace));
                Assert.Equal("1562", Total(workspace));

                // A single undo takes back the whole adjustment, the line prices and the amounts
                // together.
                Assert.True(app.InvokeAction("工程.撤销"));

                Assert.Equal(new double[] { 100, 400, 800 }, dig.XmItems[0].HLItems.Cast<HLItem>().Select(line => line.DJ));
                Assert.Equal(new[] { "46/460", "240/960" }, Bill(workspace));
                Assert.Equal("1420", Total(workspace));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void PriceTypedOnTheMaterialSummary_ReachesTheLines_TheBillAndTheTotal_AsOneStep()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = ProjectWithTwoItems(app, out XmItem dig, out XmItem wall);
            try
            {
                var summary = ProjectPagesTests.ClickTab<MaterialSummaryForm>(workspace, "材料汇总");
                cxTreeList rows = summary.OperatingTreeList;
                // The undo stack is counted before typing, so the check below shows that the edit
                // and the calculation it starts add exactly one step.
                int steps = workspace.History.UndoStack.Count;

                // The row is found by dig's material code, so only that price changes, to 440.
                ConsumptionJobsTests.Type(rows, rows.Nodes.Cast<TreeListNode>().Single(node => (string)node.GetValue("BH") == "010101002001-3"), "DJ", "440");

                Assert.Contains(new[] { "010101002001-3", "材料3", "", "", "0.5", "440", "220" }, MaterialSummaryJobsTests.Rows(summary));
                // Only the material line changes; labour and machine keep 100 and 800.
                Assert.Equal(new double[] { 100, 440, 800 }, dig.XmItems[0].HLItems.Cast<HLItem>().Select(line => line.DJ));
                Assert.Equal(steps + 1, workspace.History.UndoStack.Count);
                Assert.Equal("单价", workspace.History.UndoStack.Last().Name);
                // dig's material part goes from 20 to 20 × 440 / 400 = 22, giving 10 + 22 + 16 =
                // 48 a unit and 480 in all; wall is unchanged, so the total is 480 + 960 = 1440.
                Assert.Equal(new[] { "48/480", "240/960" }, Bill(workspace));
                Assert.Equal("1440", Total(workspace));

                Assert.True(app.InvokeAction("工程.撤销"));

                Assert.Equal(new[] { "46/460", "240/960" }, Bill(workspace));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void PriceTypedOnTheConsumptionPage_OfALineWithoutAnOriginalCode_ShowsTheNewAmountsOnTheBillAndTheTotal()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = ProjectWithTwoItems(app, out XmItem dig, out XmItem wall);
            try
            {
                ProjectPagesTests.ClickTab<object>(workspace, "分部分项");
                var bill = (CalculateDetailView)workspace.ActiveExpansionView;
                bill.tlItems.FindNodeByTag(dig).Expanded = true;
                // Focusing dig's ration chooses which lines the consumption tree below shows.
                bill.tlItems.FocusedNode = bill.tlItems.FindNodeByTag(dig.XmItems[0]);
                var lines = (cxTreeList)bill.Controls.Find("gridViewEngineeringConsumption", true).Single();
                // The consumption tree sits two levels under its tab page; that page is selected,
                // and DoEvents lets the lines appear before a value is typed.
                var page = (XtraTabPage)lines.Parent.Parent;
                ((XtraTabControl)page.Parent).SelectedTabPage = page;
                Application.DoEvents();

                // Nodes[1] is the material line, 400 before. At 500 dig's material part becomes 20
                // × 500 / 400 = 25, giving 10 + 25 + 16 = 51 and 510, and a total of 510 + 960 =
                // 1470.
                ConsumptionJobsTests.Type(lines, lines.Nodes[1], "DJ", "500");

                Assert.Equal(new[] { "51/510", "240/960" }, Bill(workspace));
                Assert.Equal("1470", Total(workspace));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void RateTypedOnTheCostSummary_ShowsTheNewTotal_UpdatingTheFeeRationVersionPutsTheRateBack()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = ProjectWithTwoItems(app, out XmItem dig, out XmItem wall);
            try
            {
                // The cost summary is opened with the tree's first top-level node focused instead
                // of the unit.
                workspace.CatalogTreeView.tlCatalogs.FocusedNode = workspace.CatalogTreeView.tlCatalogs.Nodes[0];
                CostSummaryFrm page = CostSummary(workspace);
                // The total row's rate FLBL is typed as 20, and 20 % of 1420 = 284.
                ConsumptionJobsTests.Type(page.tlCostSummary, page.tlCostSummary.AllNodes().Last(), "FLBL", "20");

                Assert.Equal("284", Total(workspace));

                // The menu item asks for confirmation, and box answers Yes; afterwards the row's
                // rate reads 0 and the total is back at 1420.
                MainMenu.Click(app, "miUpdateFydeVer", box: DialogResult.Yes);

                Assert.Equal("0", ((FyItem)page.tlCostSummary.AllNodes().Last().Tag).FLBL);
                Assert.Equal("1420", Total(workspace));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void RateAndBaseTypedOnTheFeeSettings_ReachEveryItemAtOnce_TheBaseShownAsTyped_TheRateUndoneAndRedone()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = ProjectWithTwoItems(app, out XmItem dig, out XmItem wall);
            try
            {
                // The items priced before the fees change.
                app.DataProvider.DoCalcDocumentEx(workspace.Document);
                Assert.Equal(new[] { "46/460", "240/960" }, Bill(workspace));
                var page = ProjectPagesTests.ClickTab<FeeConfigForm>(workspace, "取费设置");
                // The last row of the table picked by IsZhdjTable is the row whose base and rate
                // the test types; its base starts as the sum of the three parts.
                FyItem total = workspace.Document.FyTables.Single(t => t.IsZhdjTable()).FyItems.Last();
                TreeListNode row = page.ZhfyTreeList.GetNodeByElement(total);
                Assert.Equal("RGF+CLF+JXF", row.GetDisplayText("Jsjg"));

                // With a rate of 120 on RGF+CLF+JXF, 46 × 1.2 = 55.2 (552) and 240 × 1.2 = 288
                // (1152), 1704 in all.
                ConsumptionJobsTests.Type(page.ZhfyTreeList, row, "FL", "120");

                Assert.Equal(new[] { "55.2/552", "288/1152" }, Bill(workspace));
                Assert.Equal("1704", Total(workspace));

                // 撤销 puts back the rate the row had (0) with its amounts, 重做 the typed rate.
                Func<string> rate = () => ProjectPagesTests.ClickTab<FeeConfigForm>(workspace, "取费设置").ZhfyTreeList.GetNodeByElement(total).GetDisplayText("FL");
                Assert.True(app.InvokeAction("工程.撤销"));
                Assert.Equal("0", rate());
                Assert.Equal(new[] { "46/460", "240/960" }, Bill(workspace));
                Assert.Equal("1420", Total(workspace));
                Assert.True(app.InvokeAction("工程.重做"));
                Assert.Equal("120", rate());
                Assert.Equal(new[] { "55.2/552", "288/1152" }, Bill(workspace));
                Assert.Equal("1704", Total(workspace));

                // Bill left the 分部分项 page active, so the fee page is chosen again and the row is
                // looked up again before typing.
                ProjectPagesTests.ClickTab<FeeConfigForm>(workspace, "取费设置");
                row = page.ZhfyTreeList.GetNodeByElement(total);
                // The rate stays at 120 and JXF leaves the base: (10 + 20) × 1.2 = 36 (360) and
                // (120 + 70) × 1.2 = 228 (912), 1272 in all.
                ConsumptionJobsTests.Type(page.ZhfyTreeList, row, "Jsjg", "RGF+CLF");

                // The cell keeps the formula text as it was typed, not the number it gives.
                Assert.Equal("RGF+CLF", row.GetDisplayText("Jsjg"));
                Assert.Equal(new[] { "36/360", "228/912" }, Bill(workspace));
                Assert.Equal("1272", Total(workspace));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void FeeAddedOnTheFeeSettings_ChangesNoAmount_AndTypedAndNamedInTheUnitPrice_PricesEveryItem_WhereverItStands()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = ProjectWithTwoItems(app, out XmItem dig, out XmItem wall);
            try
            {
                app.DataProvider.DoCalcDocumentEx(workspace.Document);
                var page = ProjectPagesTests.ClickTab<FeeConfigForm>(workspace, "取费设置");
                FyList zhdj = workspace.Document.FyTables.Single(t => t.IsZhdjTable()).FyItems;
                FyItem total = zhdj.Last();
                // The third row is focused, yet the new fee is still added at the end of the
                // table.
                page.ZhfyTreeList.FocusedNode = page.ZhfyTreeList.GetNodeByElement(zhdj[2]);

                MainMenu.ClickItem(FeeSettingsJobsTests.Button(page, "增加"));

                // The new fee stands last, after 综合单价 (the row whose amount is the unit price).
                FyItem fee = zhdj.Last();
                Assert.Equal(new[] { total, fee }, zhdj.Skip(3));
                // A new fee that no formula names leaves every amount as it was.
                Assert.Equal(new[] { "46/460", "240/960" }, Bill(workspace));
                Assert.Equal("1420", Total(workspace));

                ProjectPagesTests.ClickTab<FeeConfigForm>(workspace, "取费设置");
                // The name, the base RGF+JXF and the rate 20 are typed in turn. The unit-price
                // row's base is then extended with the fee's code BL, so the fee counts in every
                // item's unit price.
                ConsumptionJobsTests.Type(page.ZhfyTreeList, page.ZhfyTreeList.GetNodeByElement(fee), "MC", "管理费");
                ConsumptionJobsTests.Type(page.ZhfyTreeList, page.ZhfyTreeList.GetNodeByElement(fee), "Jsjg", "RGF+JXF");
                ConsumptionJobsTests.Type(page.ZhfyTreeList, page.ZhfyTreeList.GetNodeByElement(fee), "FL", "20");
                ConsumptionJobsTests.Type(page.ZhfyTreeList, page.ZhfyTreeList.GetNodeByElement(total), "Jsjg", "RGF+CLF+JXF+" + fee.BL);

                // 46 + (10 + 16) x 20 % = 51.2 and 240 + (120 + 50) x 20 % = 274 a unit.
                Assert.Equal(new[] { "51.2/512", "274/1096" }, Bill(workspace));
                // Ten units at 51.2 and four units at 274 give 512 + 1096 = 1608.
                Assert.Equal("1608", Total(workspace));

                ProjectPagesTests.ClickTab<FeeConfigForm>(workspace, "取费设置");
                page.ZhfyTreeList.FocusedNode = page.ZhfyTreeList.GetNodeByElement(fee);
                // 上移 puts the fee above the unit-price row. The amounts stay the same, because the
                // unit price names the fee by its code and not by its position, and it already
                // counted the fee when the fee stood after it.
                MainMenu.ClickItem(FeeSettingsJobsTests.Button(page, "上移"));

                Assert.Same(fee, zhdj[3]);
                Assert.Equal(new[] { "51.2/512", "274/1096" }, Bill(workspace));
                Assert.Equal("1608", Total(workspace));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void OnlyRationOfABillItemDeletedOnTheBillPage_LeavesTheItemItsWorkAndTheTotalWithoutItsAmount_UndoBringsItBack()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            // BillPageOfNewWork gives a fresh project's bill page and its work catalog, whose HJ
            // is checked below.
            CalculateDetailView bill = ProjectWindowJobsTests.BillPageOfNewWork(app, out DocumentWorkspace workspace, out GcCatalog work);
            try
            {
                // Each bill gets one priced line: 0.05 × 120 = 6 a unit, and 6 × 200 = 1200; 0.25
                // × 460 = 115 a unit, and 115 × 10 = 1150; 2350 in all.
                ProjectWindowJobsTests.TypedBill(bill, "010101001001", "平整场地", "200", "A1-4");
                ProjectWindowJobsTests.PricedLine(bill, new XXJMaterial { BH = "0001001", MC = "综合工日", DW = "工日", LB = "人" }, "0.05", "120");
                XmItem wall = ProjectWindowJobsTests.TypedBill(bill, "010401003001", "实心砖墙", "10", "A4-1");
                ProjectWindowJobsTests.PricedLine(bill, new XXJMaterial { BH = "0401031", MC = "水泥", DW = "t", LB = "材" }, "0.25", "460");
                Assert.Equal(new[] { "6/1200", "115/1150" }, Bill(workspace));
                Assert.Equal("2350", Total(workspace));

                ProjectPagesTests.ClickTab<CalculateDetailView>(workspace, "分部分项");
                // The wall item's only ration is focused and then deleted from the tree's context
                // menu.
                bill.tlItems.FocusedNode = bill.tlItems.FindNodeByTag(wall.XmItems[0]);
                ProjectWindowJobsTests.MenuItem(bill.tlItems.ContextMenuStrip.Items, "删除").PerformClick();

                // The bill item stays with no ration and shows 0/0, and both work.HJ and the page
                // total drop to the first item's 1200.
                Assert.Empty(wall.XmItems.Cast<XmItem>());
                Assert.Equal(new[] { "6/1200", "0/0" }, Bill(workspace));
                Assert.Equal(1200, work.HJ);
                Assert.Equal("1200", Total(workspace));

                // Undo restores the ration together with its amounts.
                Assert.True(app.InvokeAction("工程.撤销"));

                Assert.Equal(new[] { "6/1200", "115/1150" }, Bill(workspace));
                Assert.Equal(2350, work.HJ);
                Assert.Equal("2350", Total(workspace));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void CommandThatDisablesTheCalculation_CatalogStructureAdjustment_CalculatesNothing()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = ProjectWithTwoItems(app, out XmItem dig, out XmItem wall);
            try
            {
                bool shown = false;
                // The menu opens the structure adjustment form; the callback notes the form's type
                // and closes it at once.
                MainMenu.Click(app, "项目结构调整ToolStripMenuItem", form => { shown = form is CatalogStructAdjuctFrm; form.Close(); });

                Assert.True(shown);
                // The items were never calculated, so HJ still reads 0 only if the command ran no
                // calculation; a calculation would give 460 and 960.
                Assert.Equal(new double[] { 0, 0 }, new[] { dig.HJ, wall.HJ });
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void SaveFromTheFileMenu_CalculatesTheProject_AndTheProjectOpenedAgainShowsTheSameAmounts()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            // The project is saved to this path, and the file is deleted in finally.
            string path = TemplateProjectTests.NewPath("amounts");
            DocumentWorkspace workspace = ProjectWithTwoItems(app, out XmItem dig, out XmItem wall);
            IDocumentWorkspace opened = null;
            try
            {
                // The file dialog is left to the answer (the menu's own answering closes other windows).
                using (MainWindowTests.AnswerFileDialog(path))
                    MainMenu.Click(app, "miSave", form => { });
                // The items had no worked amounts before the save, so these amounts show that the
                // save ran the calculation.
                Assert.Equal(new[] { "46/460", "240/960" }, Bill(workspace));
                // The workspace is closed first, so the amounts checked below come from opening
                // the saved file.
                ProjectFileJobsTests.CloseView(app, workspace);

                using (MainWindowTests.AnswerFileDialog(path))
                    MainMenu.Click(app, "miOpenProjectFile", form => { });
                // Opening is not finished when the menu click returns, so the test waits for the
                // workspace of that path.
                opened = MainWindowTests.WaitForWorkspace(app, path);

                // Only items that hold rations are kept, which leaves the two bill items, dig and
                // then wall.
                XmItem[] items = opened.Document.GetXmItems(true, true).Where(x => x.XmItems.Count > 0).ToArray();
                Assert.Equal(new double[] { 46, 460, 240, 960 }, items.SelectMany(x => new[] { x.DJ, x.HJ }));
            }
            finally
            {
                // Both workspaces are closed before the file they used is deleted.
                ProjectFileJobsTests.CloseView(app, workspace);
                ProjectFileJobsTests.CloseView(app, opened);
                File.Delete(path);
            }
        }
    }
}
