/*
 * Drives the 造价汇总 page through the document workspace on new projects and checks it against the
 * model. Each test builds a project, shows the page through its tab, and acts as a user would by
 * typing, clicking, choosing from lists or answering notices. It then reads the sub-project's or
 * unit's FyTable to see what changed. NewProjectOnASubProject and OnThePage give most tests the
 * same worked-out sub-project of 1000, and they always close its window in a finally block,
 * because all tests share the app workspace. Undo and redo go through the workspace's 工程.撤销 and
 * 工程.重做 actions, which must return true when a step was recorded.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013;
using RaldaZa.QD2013.CostSummary.Forms;
using RaldaZa.QD2013.Model;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The 造价汇总 page (CostSummaryFrm) as the document workspace makes it from its plugin, on a project made by 新建工程:
    /// the active catalog's cost summary rows as the calculation works them out, and the jobs the page does on them.
    /// </summary>
    public class CostSummaryPageTests
    {
        /// <summary>
        /// A 新建工程 project with a sub-project (分项1) holding one bill item of 1000 (its ration's material line), worked out and active in its document window of the main window.
        /// </summary>
        private static DocumentWorkspace NewProjectOnASubProject(out Fxgc fxgc)
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = MainMenu.NewProject(app);
            Document document = workspace.Document;
            // Three Add calls go down the new document's tree, and the third level is cast to
            // Fxgc, so the cast fails here unless that level is a sub-project.
            fxgc = (Fxgc)document.Add().Add().Add();
            fxgc.Name = "分项1";
            // A sub-project's bill items are worked out with their unit's lists; its amount (FBFXGCZJ) is what the
            // summary reads.
            ProjectCalculationTests.Item(fxgc, "010401003001", 10, 10, "材料", 1.0, 100.0);
            // CalcElement runs over the whole document after the item is in, so fxgc.HJ and the
            // summary rows already hold 1000 before any page is shown.
            workspace.ActiveCatalog = fxgc;
            workspace.CalcElement(document);
            return workspace;
        }

        private static CostSummaryFrm ShowPage(DocumentWorkspace workspace)
        {
            // ClickTab switches pages by tab caption; the view that becomes the workspace's active
            // expansion view must be a CostSummaryFrm or the test fails here.
            ProjectPagesTests.ClickTab<object>(workspace, "造价汇总");
            return Assert.IsType<CostSummaryFrm>(workspace.ActiveExpansionView);
        }

        private static IEnumerable<FyItem> Rows(CostSummaryFrm page)
        {
            // Every node of the tree, nested ones included, carries the FyItem it shows in its
            // Tag, so the rows come out in AllNodes order.
            return page.tlCostSummary.AllNodes().Select(n => n.Tag).Cast<FyItem>();
        }

        [Fact]
        public void CostSummaryPage_OnANewProjectsSubProject_ShowsTheRowsTheCalculationWorkedOut()
        {
            Fxgc fxgc;
            DocumentWorkspace workspace = NewProjectOnASubProject(out fxgc);
            try
            {
                CostSummaryFrm page = ShowPage(workspace);

                // ZjHz gives the table the page must be bound to, and it must not be empty, or the
                // row checks below would pass over nothing.
                FyTable table = fxgc.FyTables.ZjHz();
                Assert.NotEmpty(table.FyItems);
                Assert.Same(table, page.FyTable);
                // The tree may show more nodes than the table's own rows, so only the nodes that
                // are rows of the table are kept and compared with it in order.
                Assert.Equal(table.FyItems.Cast<FyItem>(), Rows(page).Where(r => table.FyItems.Contains(r)));
                Assert.Equal(1000, fxgc.HJ);
                // With a single item, every summary row carries the sub-project's whole 1000.
                Assert.All(table.FyItems.Cast<FyItem>(), r => Assert.Equal(1000, r.HJ));
                FyItem first = table.FyItems.Cast<FyItem>().First();
                // The row's MC must reach the MC column's display text, which shows the columns
                // are bound to the row's fields.
                TreeListNode node = page.tlCostSummary.AllNodes().First(n => n.Tag == first);
                Assert.Equal(first.MC, node.GetDisplayText(page.tlCostSummary.Columns["MC"]));
            }
            finally
            {
                // The window is closed even when an assertion fails, so the shared app workspace
                // does not keep this document for later tests.
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        /// <summary>
        /// Runs the job on the shown page of a fresh project's sub-project, closing the window after.
        /// </summary>
        private static void OnThePage(System.Action<CostSummaryFrm, Fxgc, DocumentWorkspace> job)
        {
            Fxgc fxgc;
            DocumentWorkspace workspace = NewProjectOnASubProject(out fxgc);
            try
            {
                job(ShowPage(workspace), fxgc, workspace);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void ContractPriceFactor_ConfirmedWithEnter_GivesTheSubProjectItsContractPrice()
        {
            OnThePage((page, fxgc, workspace) =>
            {
                // 0.95 of the sub-project's 1000 gives the 950 checked below, stored as text both
                // on fxgc and on its gczj. OnKeyDown is protected, so it is reached through
                // reflection on the inner TextBox.
                page.edt发包价系数.Text = "0.95";
                // Enter in the box, as the user presses it.
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(page.edt发包价系数.TextBox, new object[] { new KeyEventArgs(Keys.Enter) });

                Assert.Equal("950", fxgc.Fbj);
                Assert.Equal("950", fxgc.gczj.fbj);
            });
        }

        [Fact]
        public void OnlyThisUnit_CheckedAndUnchecked_SendsNoShareOfAnyRow_AndKeepsTheAmountsWithoutRate()
        {
            OnThePage((page, fxgc, workspace) =>
            {
                FyItem first = fxgc.FyTable.FyItems.Cast<FyItem>().First();
                // A share set on one row beforehand shows that checking the button clears it
                // rather than only hiding it.
                first.sqbl = 0.5;

                page.btn仅应用本单位工程.PerformClick();

                Assert.True(page.btn仅应用本单位工程.Checked);
                // Once checked, every row's sqbl is 0, each Amount stays the whole 1000, and the
                // 非均匀系数 column is hidden.
                Assert.All(fxgc.FyTable.FyItems.Cast<FyItem>(), r => Assert.Equal(0, r.sqbl));
                Assert.All(fxgc.FyTable.FyItems.Cast<FyItem>(), r => Assert.Equal("1000", r.Amount));
                Assert.False(page.tlCostSummary.Columns["非均匀系数"].Visible);

                // The share is set again so the uncheck can be seen to clear it too; sqbl is 0
                // after both clicks.
                first.sqbl = 0.5;
                page.btn仅应用本单位工程.PerformClick();

                Assert.False(page.btn仅应用本单位工程.Checked);
                Assert.Equal(0, first.sqbl);
            });
        }

        [Fact]
        public void FeeTemplate_ChangedToTheExportOne_TakesItsTaxCodes_AndBackToTheGeneralOne()
        {
            OnThePage((page, fxgc, workspace) =>
            {
                try
                {
                    // Choosing the template by its text applies it at once. Its tax codes land on
                    // the shared WjtzXmCalc2.Obj, which is why the general template is chosen
                    // again in finally.
                    page.FymbItems.SelectedItem = "限额内出口货物、劳务和服务";

                    Assert.Equal("0103", RaldaZa.QD2013.QDBusiness.WjtzXmCalc2.Obj.LinshuiBm);
                    Assert.Equal("0107", RaldaZa.QD2013.QDBusiness.WjtzXmCalc2.Obj.LinFeiBm);
                    Assert.Equal("0119", RaldaZa.QD2013.QDBusiness.WjtzXmCalc2.Obj.LinjiaoshuifujiaBm);
                    // A template change leaves every summary row at 1000.
                    Assert.All(fxgc.FyTable.FyItems.Cast<FyItem>(), r => Assert.Equal(1000, r.HJ));
                }
                finally
                {
                    page.FymbItems.SelectedItem = "一般计税模板";
                }
                // Back on the general template LinshuiBm changes again, so the switch works in
                // both directions.
                Assert.Equal("0104", RaldaZa.QD2013.QDBusiness.WjtzXmCalc2.Obj.LinshuiBm);
            });
        }

        [Fact]
        public void ServiceFeeTemplate_ItsNoticeAnsweredOk_ClearsTheSupplementaryTaxRows()
        {
            OnThePage((page, fxgc, workspace) =>
            {
                // A supplementary tax row with an amount is added, and the table is put on the
                // 应税服务模板 template before the change, so the notice has something to clear.
                FyItem tax = fxgc.FyTable.FyItems.Insert();
                tax.MC = "补征附加费";
                tax.Amount = "12";
                fxgc.FyTable.XtmbNoXz = "应税服务模板";
                try
                {
                    // RunAnswered runs the choice, waits for the FrmMsgLable2 notice it raises and
                    // clicks that notice's btnOk, found by name anywhere among the notice's
                    // controls.
                    DialogJobsTests.RunAnswered<FrmMsgLable2>(() => page.FymbItems.SelectedItem = "服务等相关费用",
                        notice => ((Button)notice.Controls.Find("btnOk", true).Single()).PerformClick());

                    // Answering OK empties the tax row to 0.00 and leaves HtIsWzsbxt false.
                    Assert.Equal("0.00", tax.Amount);
                    Assert.False(page.HtIsWzsbxt);
                }
                finally
                {
                    page.FymbItems.SelectedItem = "一般计税模板";
                }
            });
        }

        [Fact]
        public void ServiceFeeTemplate_ItsNoticeCancelled_PutsBackTheChoiceBefore()
        {
            OnThePage((page, fxgc, workspace) =>
            {
                // before is read first, since the cancelled choice must leave the list on it.
                object before = page.FymbItems.SelectedItem;
                // The list opened, as the user opens it to choose.
                typeof(ToolStripComboBox).GetMethod("OnDropDown", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(page.FymbItems, new object[] { System.EventArgs.Empty });
                try
                {
                    DialogJobsTests.RunAnswered<FrmMsgLable2>(() => page.FymbItems.SelectedItem = "服务等相关费用",
                        notice => ((Button)notice.Controls.Find("btnCancel", true).Single()).PerformClick());

                    // Cancelling the notice must put the list back on the choice it had before it
                    // was opened.
                    Assert.Equal(before, page.FymbItems.SelectedItem);
                }
                finally
                {
                    // The general template is chosen again in every case, so the next test starts
                    // from it.
                    page.FymbItems.SelectedItem = "一般计税模板";
                }
            });
        }

        [Fact]
        public void FeeBase_EditedInTheVariablePanel_BecomesTheRowsBase_AndTheRowIsWorkedOutAgain()
        {
            OnThePage((page, fxgc, workspace) =>
            {
                FyItem first = fxgc.FyTable.FyItems.Cast<FyItem>().First();
                // Focusing the first row's Jsjg cell and calling ShowEditor opens that cell's
                // editor, which must be a PopupContainerEdit; ShowPopup then shows the variable
                // panel, page.PopControl.
                page.tlCostSummary.FocusedNode = page.tlCostSummary.AllNodes().First(n => n.Tag == first);
                page.tlCostSummary.FocusedColumn = page.tlCostSummary.Columns["Jsjg"];
                page.tlCostSummary.ShowEditor();
                var editor = Assert.IsType<DevExpress.XtraEditors.PopupContainerEdit>(page.tlCostSummary.ActiveEditor);
                editor.ShowPopup();

                // Descendants searches the whole panel because the expression box can sit at any
                // depth, and exactly one RichTextBox is expected.
                RichTextBox expression = Descendants(page.PopControl).OfType<RichTextBox>().Single();
                expression.Text = "FBFXGCZJ*0.5";
                // Closing the popup writes the expression to the row and works it out again: half
                // of 1000 is 500.
                editor.ClosePopup();

                Assert.Equal("FBFXGCZJ*0.5", first.Jsjg);
                Assert.Equal(500, first.HJ);
                // The user leaves the cell (its value is the row's already) and undoes the step.
                page.tlCostSummary.CloseEditor();
                // The edit must be one undo step, so 撤销 puts back FBFXGCZJ and the 1000 it gives.
                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.Equal("FBFXGCZJ", first.Jsjg);
                Assert.Equal(1000, first.HJ);
            });
        }

        [Fact]
        public void RateTypedIntoARow_WorksTheRowOut_AndIsAStepOfTheHistory()
        {
            OnThePage((page, fxgc, workspace) =>
            {
                FyItem first = fxgc.FyTable.FyItems.Cast<FyItem>().First();
                // The old rate is kept to check that undo brings it back exactly.
                string rate = first.FLBL;

                // Typing 50 into the first row's FLBL cell works the row out at once to 500, half
                // of 1000.
                ConsumptionJobsTests.Type(page.tlCostSummary, page.tlCostSummary.AllNodes().First(n => n.Tag == first), "FLBL", "50");

                Assert.Equal(500, first.HJ);
                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.Equal(rate, first.FLBL);
                Assert.Equal(1000, first.HJ);
                // Redo puts the typed rate back, so the row is 500 again.
                Assert.True(WorkspaceRunnerTests.Run("工程.重做", workspace));
                Assert.Equal(500, first.HJ);
            });
        }

        /// <summary>
        /// Walks the control tree depth first, yielding each control before its own children; the
        /// recursion adds one lazy iterator per level.
        /// </summary>
        private static IEnumerable<Control> Descendants(Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (Control inner in Descendants(child))
                    yield return inner;
            }
        }

        [Fact]
        public void CostSummaryAdd_FromThePagesMenu_AddsARowToTheSubProjectsTable()
        {
            OnThePage((page, fxgc, workspace) =>
            {
                int count = fxgc.FyTable.FyItems.Count;
                // No row is focused, the item is found by its Tag and not its text, and the table
                // must grow by exactly one row.
                page.tlCostSummary.FocusedNode = null;
                ToolStripItem add = page.tlCostSummary.ContextMenuStrip.Items.Cast<ToolStripItem>()
                    .Single(item => (item.Tag as string) == "造价汇总_增加");

                add.PerformClick();

                Assert.Equal(count + 1, fxgc.FyTable.FyItems.Count);
            });
        }

        [Fact]
        public void AnotherSubProjectChosen_WhileThePageIsShown_ShowsItsRows()
        {
            OnThePage((page, fxgc, workspace) =>
            {
                // The unit holding fxgc is the last catalog of the document's last catalog; the
                // Contains check makes sure the new sub-project goes beside fxgc.
                GcCatalog unit = workspace.Document.Catalogs.Last().Catalogs.Last();
                Assert.Contains(fxgc, unit.Catalogs);
                var other = (Fxgc)unit.Add();
                other.Name = "分项2";
                // Another item with other numbers gives rows of 400, which tells them from 分项1's
                // 1000, and the whole document is worked out again after it.
                ProjectCalculationTests.Item(other, "011101001001", 80, 80, "材料", 1.0, 5.0);
                workspace.CalcElement(workspace.Document);

                // Changing the active catalog while the page is shown must rebind the same page to
                // the new sub-project's FyTable rather than open another view.
                workspace.ActiveCatalog = other;

                Assert.Same(page, workspace.ActiveExpansionView);
                Assert.Equal(other.FyTable.FyItems.Cast<FyItem>(), Rows(page));
                Assert.All(Rows(page), r => Assert.Equal(400, r.HJ));
            });
        }

        [Fact]
        public void ContractPriceTemplate_OnAContractPriceSummary_ShowsItsRows_OnAnotherSaysItIsOnlyForThem()
        {
            OnThePage((page, fxgc, workspace) =>
            {
                FyItem first = fxgc.FyTable.FyItems.Cast<FyItem>().First();
                // Hiding a row makes the template's effect visible: the row stays hidden while the
                // table is not a contract price summary.
                first.Visible = false;

                // The texts of every message shown during the click are collected, and the answer
                // callback does nothing.
                List<string> shown = WorkspaceCommandsTests.RunAnswered(() => page.btn执行发包价.PerformClick(), form => { });

                Assert.Contains(shown, text => text.Contains("仅发包类汇总表可以应用二次费用模板"));
                Assert.False(first.Visible);

                // Once the table is named 发包价汇总表, the same button applies the template and the row
                // is shown again.
                fxgc.FyTable.Name = "发包价汇总表";
                page.btn执行发包价.PerformClick();

                Assert.True(first.Visible);
            });
        }

        [Fact]
        public void CostSummaryPage_OnANewProjectsUnit_ShowsTheRowsWorkedOutFromItsRationsLines()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = MainMenu.NewProject(app);
            try
            {
                // A single project is added through the catalog command, and the unit goes under
                // whatever catalog is active after it.
                CatalogCommandsTests.Run("目录.增加单项工程", workspace);
                GcCatalog unit = workspace.ActiveCatalog.Add();
                unit.Name = "土建";
                var item = new XmItem { BH = "010101001001", MC = "平整场地", SL = 10 };
                var ration = new XmItem { BH = "A1-1", MC = "人工平整场地", DW = "m2", SL = 2 };
                // Per unit of the ration its lines cost 0.5×100 + 0.25×400 + 0.1×800 = 230; with
                // the ration's quantity 2 this gives 460, the item's HJ and each summary row's
                // amount asserted below.
                ration.HLItems.Add(new HLItem { BH = "0001", MC = "人工", LB = "人工", SL = 0.5, DJ = 100 });
                ration.HLItems.Add(new HLItem { BH = "0002", MC = "材料", LB = "材料", SL = 0.25, DJ = 400 });
                ration.HLItems.Add(new HLItem { BH = "0003", MC = "机械", LB = "机械", SL = 0.1, DJ = 800 });
                item.XmItems.Add(ration);
                unit.XmItems.Add(item);
                workspace.ActiveCatalog = unit;
                // DoCalcDocumentEx works the whole document out before the page is shown, so the
                // page opens on worked rows.
                Global.AppWorkspace.DataProvider.DoCalcDocumentEx(workspace.Document);

                CostSummaryFrm page = ShowPage(workspace);

                Assert.Equal(460, item.HJ);
                Assert.Equal(unit.FyTables.ZjHz().FyItems.Cast<FyItem>(), Rows(page));
                Assert.All(Rows(page), r => Assert.Equal(460, r.HJ));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void CostSummaryPage_RightClickAddInsertAddSubItemAndDelete_OnAMenuProject_EachUndoneAndRedone()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            // MenuProjectWith builds a project with two priced items, and its summary table starts
            // with two rows, both shown as nodes.
            DocumentWorkspace workspace = ProjectPagesTests.MenuProjectWith(app, ProjectPagesTests.PricedItem("010101001001", "平整场地", 10, 100),
                ProjectPagesTests.PricedItem("010401003001", "实心砖墙", 5, 200));
            try
            {
                CostSummaryFrm page = ProjectPagesTests.ClickTab<CostSummaryFrm>(workspace, "造价汇总");
                FyList rows = page.FyTable.FyItems;
                FyItem first = rows[0];
                Assert.Equal(2, page.tlCostSummary.AllNodes().Count());
                // all counts each top-level row plus its direct children, which matches the tree's
                // node count as long as rows go at most one level deep.
                System.Func<int> all = () => rows.Sum(r => 1 + (r.HasFyItems() ? r.FyItems.Count : 0));
                // Each item clicked on a row, its question answered; the rows the page shows follow the table.
                System.Action<FyItem, string, DialogResult, int> step = (row, tag, answer, count) =>
                {
                    // The row is focused, the menu item with that tag is clicked and its question
                    // is answered with answer; afterwards the table and the tree must both hold
                    // count rows.
                    page.tlCostSummary.FocusedNode = page.tlCostSummary.AllNodes().Single(n => n.Tag == row);
                    MainMenu.ClickItem(page.tlCostSummary.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => (i.Tag as string) == tag), null, answer);
                    Assert.Equal(count, all());
                    Assert.Equal(count, page.tlCostSummary.AllNodes().Count());
                    // Undo moves one row back: a delete had one row more before it, and every
                    // other step had one row fewer. For example, adding to 2 rows gives count 3,
                    // and undo gives 2.
                    int before = tag == "费用编辑.造价汇总_删除" ? count + 1 : count - 1;
                    Assert.True(app.InvokeAction("工程.撤销"));
                    Assert.Equal(before, all());
                    Assert.Equal(before, page.tlCostSummary.AllNodes().Count());
                    // Redo must bring back the step's count in both the table and the tree.
                    Assert.True(app.InvokeAction("工程.重做"));
                    Assert.Equal(count, all());
                    Assert.Equal(count, page.tlCostSummary.AllNodes().Count());
                };

                // 增加 answered 否 (not beside the row): a row at the table's end.
                step(first, "造价汇总_增加", DialogResult.No, 3);
                // Answered 否, 增加 puts the new row at the table's end, so the last row is the added
                // one.
                FyItem added = rows.Last();
                Assert.NotSame(first, added);
                // 插入 answered 是 (beside the row): a row before it.
                step(first, "费用编辑.造价汇总_插入", DialogResult.Yes, 4);
                // Answered 是, 插入 puts the new row before the focused one, which pushes first to
                // index 1.
                Assert.Same(first, rows[1]);
                // 增加子项 gives first a child row, counted by all, which makes 5.
                step(first, "费用编辑.造价汇总_增加子项", DialogResult.OK, 5);
                Assert.Single(first.FyItems);
                // Deleting the added row takes the count back to 4 and removes that very object.
                step(added, "费用编辑.造价汇总_删除", DialogResult.OK, 4);
                Assert.DoesNotContain(rows, r => ReferenceEquals(r, added));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }
    }
}
