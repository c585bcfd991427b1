/*
 * Runs the fee-settings page's commands, 取费设置.* and 费率表.*, against projects built in memory or
 * from the menu, and checks fee lists, rates, undo and redo, and files. Page starts the app, adds
 * a workspace and lets a test change the new project before the workspace gets it. It then makes
 * the unit the active catalog and clicks the tab, so the page is built from the finished project.
 * Zhdj, Names, Focus and Button reach the 综合单价 fee list, its shown names, a fee's tree node and a
 * toolbar button. Commands run by name through InvokeAction or by button clicks, a UI-thread timer
 * answers message boxes, and each test closes its workspace, and deletes any files it wrote, in
 * finally.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013;
using RaldaZa.QD2013.FeeConfig;
using RaldaZa.QD2013.Business.DataService.DbLibraryServices;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.基础单价.右键菜单窗体;
using RaldaZa.QD2013.取费设置;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The fee-settings page (取费设置, FeeConfigForm) as the document workspace makes it from its plugin, on a project
    /// made by 新建工程, its commands (取费设置.*, 费率表.*) run from the page as the program runs them.
    /// </summary>
    public class FeeSettingsJobsTests
    {
        /// <summary>
        /// The 取费设置 page of a workspace on a new project (its template's 综合单价 table: 人工费, 材料费, 机械费,
        /// 综合单价) whose unit is the active catalog; arrange changes the project before the page is shown.
        /// </summary>
        private static FeeConfigForm Page(out DocumentWorkspace workspace, Action<Document, GcCatalog> arrange = null)
        {
            // Initialises the application so Global.AppWorkspace exists before a document
            // workspace is added to it.
            AppStart.Init(null);
            workspace = Global.AppWorkspace.AddNewDocumentWorkspace();
            Document document = TemplateProjectTests.NewProject();
            GcCatalog unit = document.Add().Add();
            unit.Name = "单位1";
            // arrange runs before the document is assigned, so its changes are in place when the
            // page is first built.
            if (arrange != null)
                arrange(document, unit);
            // Document first, then active catalog: the catalog belongs to this document.
            workspace.Document = document;
            workspace.ActiveCatalog = unit;
            // Clicking the tab is what makes the page; the assertion fails if the tab produced
            // another view.
            ProjectPagesTests.ClickTab<object>(workspace, "取费设置");
            return Assert.IsType<FeeConfigForm>(workspace.ActiveExpansionView);
        }

        private static FyList Zhdj(DocumentWorkspace workspace)
        {
            // Single throws unless the document has exactly one 综合单价 table.
            return workspace.Document.FyTables.Single(t => t.IsZhdjTable()).FyItems;
        }

        private static string[] Names(FyList list)
        {
            // Fees flagged NeedDelete are still in the list but not shown, so they are left out.
            return list.Where(p => !p.NeedDelete).Select(p => p.MC).ToArray();
        }

        /// <summary>
        /// Focuses the node of the fee in the page's fee tree, as a click on its row does.
        /// </summary>
        private static TreeListNode Focus(FeeConfigForm page, FyItem item)
        {
            // A fee may have no node of its own but only one for its child list; with neither, the
            // lookup is null and the assertion fails.
            TreeListNode node = page.ZhfyTreeList.GetNodeByElement(item) ?? page.ZhfyTreeList.GetNodeByElement(item.HasFyItems() ? item.FyItems : null);
            Assert.NotNull(node);
            page.ZhfyTreeList.FocusedNode = node;
            return node;
        }

        private static void Close(DocumentWorkspace workspace)
        {
            ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
        }

        [Fact]
        public void FeeSettingsPage_ShowsTheProjectsFeeTablesWithTheirFees()
        {
            DocumentWorkspace workspace;
            FeeConfigForm page = Page(out workspace);
            try
            {
                FyList zhdj = Zhdj(workspace);
                // The list's top node carries the list itself as Tag; its children are the fees in
                // order.
                TreeListNode listNode = page.ZhfyTreeList.Nodes.Cast<TreeListNode>().Single(n => n.Tag == zhdj);
                Assert.Equal(Names(zhdj), listNode.Nodes.Cast<TreeListNode>().Select(n => ((FyItem)n.Tag).MC));
                // The separate 综合单价 tree shows one top node per fee, including those flagged for
                // deletion.
                Assert.Equal(zhdj.Count, page.Zhdj_TreeList.Nodes.Count);
            }
            finally
            {
                Close(workspace);
            }
        }

        [Fact]
        public void Add_OnAFee_AddsACodedFeeToItsList_AndUndoTakesItAway()
        {
            DocumentWorkspace workspace;
            FeeConfigForm page = Page(out workspace);
            try
            {
                FyList zhdj = Zhdj(workspace);
                int count = zhdj.Count;
                // 增加 acts on the focused fee, so a fee must be focused first.
                Focus(page, zhdj[0]);

                Assert.True(page.InvokeAction("取费设置.增加"));

                Assert.Equal(count + 1, zhdj.Count);
                // The new fee is appended at the end and given the code FY1.
                Assert.Equal("FY1", zhdj[count].BL);
                // Undo is run as the workspace command, the same way the menu runs it.
                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.Equal(count, zhdj.Count);
            }
            finally
            {
                Close(workspace);
            }
        }

        [Fact]
        public void AddSubItem_OnAFeeWithSubItems_AddsOneToThem()
        {
            DocumentWorkspace workspace;
            FeeConfigForm page = Page(out workspace, (document, unit) =>
                document.FyTables.Single(t => t.IsZhdjTable()).FyItems.Last().FyItems.Insert().MC = "人工");
            try
            {
                FyItem total = Zhdj(workspace).Last();
                Focus(page, total);

                Assert.True(page.InvokeAction("取费设置.增加子项"));

                Assert.Equal(2, total.FyItems.Count);
                // The new sub-fee goes after the existing one: 人工 stays first and the count
                // becomes two.
                Assert.Equal("人工", total.FyItems[0].MC);
            }
            finally
            {
                Close(workspace);
            }
        }

        [Fact]
        public void MoveUp_PutsTheFocusedFeeBeforeTheOneAboveIt()
        {
            DocumentWorkspace workspace;
            FeeConfigForm page = Page(out workspace);
            try
            {
                FyList zhdj = Zhdj(workspace);
                FyItem first = zhdj[0], second = zhdj[1];
                // 上移 moves the focused fee, so the second fee is focused.
                Focus(page, second);

                Assert.True(page.InvokeAction("取费设置.上移"));

                Assert.Same(second, zhdj[0]);
                Assert.Same(first, zhdj[1]);
            }
            finally
            {
                Close(workspace);
            }
        }

        [Fact]
        public void ImportCloudTemplate_ListsNothingWhileTheCloudDoesNotAnswer_AndCancelLeavesTheTemplate()
        {
            DocumentWorkspace workspace;
            FeeConfigForm page = Page(out workspace);
            try
            {
                string[] before = Names(Zhdj(workspace));
                string said = null;
                // RunAnswered runs the command and hands the dialog it opens to the callback. With
                // no answer from the cloud, the label reports that and the list stays empty, and
                // button2 cancels.
                DialogJobsTests.RunAnswered<ImportCloudTemplate>(() => Assert.True(page.InvokeAction("取费设置.导入云模板")), form =>
                {
                    said = form.Controls.Find("label1", true).Single().Text;
                    Assert.Empty(((ListBox)form.Controls.Find("listBox1", true).Single()).Items);
                    ((Button)form.Controls.Find("button2", true).Single()).PerformClick();
                });

                Assert.StartsWith("云平台没有应答", said);
                // Cancelling leaves the project's fee names as they were.
                Assert.Equal(before, Names(Zhdj(workspace)));
            }
            finally
            {
                Close(workspace);
            }
        }

        [Fact]
        public void ExportToCloud_ShowsTheTemplatesListsToUpload()
        {
            DocumentWorkspace workspace;
            FeeConfigForm page = Page(out workspace);
            try
            {
                string[] shown = null;
                DialogJobsTests.RunAnswered<ExportCloudTemplatForm>(() => Assert.True(page.InvokeAction("取费设置.导出到云平台")), form =>
                {
                    shown = ((ListBox)form.Controls.Find("lstLists", true).Single()).Items.Cast<string>().ToArray();
                    ((Button)form.Controls.Find("btnCancel", true).Single()).PerformClick();
                });

                // Each entry ends with its fee count in full-width brackets; one of them matches
                // the 综合单价 list.
                Assert.Contains(shown, s => s.EndsWith("（" + Zhdj(workspace).Count + "项）"));
            }
            finally
            {
                Close(workspace);
            }
        }

        [Fact]
        public void UnifyUnitPrice_FixesEachRateRowsUnitPrice_AfterTheWarningIsAnsweredYes()
        {
            DocumentWorkspace workspace;
            FeeConfigForm page = Page(out workspace);
            try
            {
                // A rate row with a unit price is put under the first fee so that the command has
                // a row to fix.
                var row = new FlItem { UnitPrice = 12.5m };
                Zhdj(workspace)[0].FlList.AllArrays[0].DataList.Add(row);
                var asked = new System.Collections.Generic.List<string>();
                using (var timer = new Timer { Interval = 50 })
                {
                    timer.Tick += (sender, e) =>
                    {
                        Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
                        // The first box is a warning answered Yes, and the second a notice
                        // answered OK; both are recorded in order.
                        Button answer = box == null ? null : box.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Yes" || b.Text == "OK");
                        if (answer == null) return;
                        asked.Add(answer.Text);
                        answer.PerformClick();
                    };
                    timer.Start();
                    Assert.True(page.InvokeAction("取费设置.统一综合单价"));
                }

                Assert.Equal(new[] { "Yes", "OK" }, asked);
                // After Yes, the row's 综合单价 takes its UnitPrice, 12.5.
                Assert.Equal(12.5m, row.综合单价);
            }
            finally
            {
                Close(workspace);
            }
        }

        [Fact]
        public void TemplateDetails_HandsThePageTheTemplatesDetails()
        {
            DocumentWorkspace workspace;
            FeeConfigForm page = Page(out workspace);
            try
            {
                Assert.True(page.InvokeAction("取费设置.模板详细"));

                // templeteInfo holds the count of the template's 综合单价 fees, written as a
                // full-width colon, the number and 项.
                Assert.Contains("：" + Zhdj(workspace).Count + "项", page.templeteInfo);
            }
            finally
            {
                Close(workspace);
            }
        }

        /// <summary>
        /// The page of a project whose unit has a rate table with a 管理费 row (Glf) of the rate and system rate
        /// given, and whose unit-price table's first fee is coded Glf.
        /// </summary>
        private static FeeConfigForm PageWithManagementFee(out DocumentWorkspace workspace, double fl, double xtFl)
        {
            // The unit gets its own rate table with one Glf row; the first 综合单价 fee is coded Glf,
            // so commands that match fees to rate rows by code reach it.
            return Page(out workspace, (document, unit) =>
            {
                unit.FlTable = new FlTable();
                ((FlList)unit.FlTable.GetChildElementList()).Add(new FlItem { Mc = "Glf", Fl = fl, XtFl = xtFl });
                document.FyTables.Single(t => t.IsZhdjTable()).FyItems[0].BL = "Glf";
            });
        }

        [Fact]
        public void ManagementFeeAdjustment_ForAChosenFeeCategory_GivesTheGlfFeeTheRateTablesRate()
        {
            DocumentWorkspace workspace;
            FeeConfigForm page = PageWithManagementFee(out workspace, 8, 0);
            try
            {
                FyItem glf = Zhdj(workspace)[0];
                // With no fee category chosen yet, the command does not give the fee the table's
                // 8.
                Assert.True(page.InvokeAction("费率表.管理费调整"));
                Assert.NotEqual(8, glf.FL);

                ((ComboBox)page.Controls.Find("cbbZjMb", true).Single()).SelectedItem = "51-2013";
                Assert.True(page.InvokeAction("费率表.管理费调整"));

                Assert.Equal(8, glf.FL);
            }
            finally
            {
                Close(workspace);
            }
        }

        [Fact]
        public void UseSystemRates_GivesTheFeeAndTheRateRowTheSystemRate()
        {
            DocumentWorkspace workspace;
            FeeConfigForm page = PageWithManagementFee(out workspace, 8, 9);
            try
            {
                // With rate 8 and system rate 9, the system rate is written to both the fee and
                // the rate row.
                Assert.True(page.InvokeAction("费率表.使用系统费率"));

                Assert.Equal(9, Zhdj(workspace)[0].FL);
                // GetDetailsWf lists the rate rows; the table holds only the Glf row.
                Assert.Equal(9, page.Store.FlTable.GetDetailsWf().Single().Fl);
            }
            finally
            {
                Close(workspace);
            }
        }

        [Fact]
        public void ApplyToThisUnit_GivesTheFeeTheRateTablesRate()
        {
            DocumentWorkspace workspace;
            FeeConfigForm page = PageWithManagementFee(out workspace, 7, 9);
            try
            {
                // The rate row's own rate, 7, is applied, not its system rate, 9.
                Assert.True(page.InvokeAction("费率表.应用于本单位工程"));

                Assert.Equal(7, Zhdj(workspace)[0].FL);
            }
            finally
            {
                Close(workspace);
            }
        }

        [Fact]
        public void RenamingAFeeOnThePage_EmptiesItsRateRows()
        {
            DocumentWorkspace workspace;
            FeeConfigForm page = Page(out workspace);
            try
            {
                FyItem fee = Zhdj(workspace)[0];
                // A rate row is put under the fee so that its removal on rename can be seen.
                fee.FlList.AllArrays[0].DataList.Add(new FlItem { UnitPrice = 3 });
                TreeListNode node = Focus(page, fee);

                // Setting the MC cell on the fee's node is the edit a user makes on the page.
                node.SetValue(page.ZhfyTreeList.Columns["MC"], "人工费（调整）");

                Assert.Equal("人工费（调整）", fee.MC);
                Assert.Empty(fee.FlList.AllArrays[0].DataList);
            }
            finally
            {
                Close(workspace);
            }
        }

        [Fact]
        public void ManagementFeeWindow_SetsTheProjectRateOfThePagesRateTable_AndUndoPutsItBack()
        {
            DocumentWorkspace workspace;
            FeeConfigForm page = PageWithManagementFee(out workspace, 8, 0);
            try
            {
                // The 管理费管理 button on the third toolbar opens the management-fee window as a
                // separate form.
                var button = ((ToolStrip)page.Controls.Find("toolStrip3", true).Single()).Items.Cast<ToolStripItem>().Single(i => i.Text == "管理费管理");
                button.PerformClick();
                GlfManagerForm form = Application.OpenForms.OfType<GlfManagerForm>().Single(f => f.Visible);
                // The page's own rate list is the one the window changes.
                FlList rates = (FlList)page.Store.FlTable.GetChildElementList();

                // The box applies a value as it changes (its 确定 applies it again).
                ((NumericUpDown)form.Controls.Find("numericUpDown1", true).Single()).Value = 5;

                // The project rate is written at once, before any 确定; undo brings back its earlier
                // 0.
                Assert.Equal(5, rates.xmfl.Value);
                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.Equal(0, rates.xmfl.Value);
                // 取费依据 set to the project rate is applied too.
                ((NumericUpDown)form.Controls.Find("numericUpDown1", true).Single()).Value = 6;
                ((NumericUpDown)form.Controls.Find("numericUpDown3", true).Single()).Value = 6;
                // Setting 取费依据 to the same value as the project rate writes 6 to gclType.
                Assert.Equal(6, rates.gclType.Value);
                form.Close();
                Assert.False(form.Visible);
            }
            finally
            {
                Close(workspace);
                // The window is a shared instance; disposing it keeps the next test from reusing a
                // window bound to this page.
                GlfManagerForm.GetInstance().Dispose();
            }
        }

        [Fact]
        public void AnotherActiveCatalogWithItsOwnFeeTables_IsShownOnThePage()
        {
            DocumentWorkspace workspace;
            FeeConfigForm page = Page(out workspace);
            try
            {
                // A second unit with a 综合单价 table of its own, holding one fee.
                GcCatalog other = workspace.Document.Add().Add();
                other.FyTables = new FyTableList(other);
                FyTable own = other.FyTables.FindOrCreateTable(FyTableType.FyZhdj);
                own.FyItems.Insert().MC = "本单位人工费";

                // Switching the active catalog rebuilds the page from the new unit's tables.
                workspace.ActiveCatalog = other;

                // The unit has only its own table, so there is a single top node, tagged with its
                // fee list.
                TreeListNode root = page.ZhfyTreeList.Nodes.Cast<TreeListNode>().Single();
                Assert.Same(own.FyItems, root.Tag);
                Assert.Equal("本单位人工费", ((FyItem)root.Nodes[0].Tag).MC);
            }
            finally
            {
                Close(workspace);
            }
        }

        [Fact]
        public void RateRowSetOnThePage_IsInTheProjectSavedAndOpenedAgain()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            // A unique temp path, deleted in finally whether or not the project was saved.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + FileExtension.Document_Ex);
            DocumentWorkspace made = MainMenu.NewProject(app);
            DocumentWorkspace opened = null;
            try
            {
                made.ActiveCatalog = made.Document.Add().Add();
                ProjectPagesTests.ClickTab<object>(made, "取费设置");
                var page = Assert.IsType<FeeConfigForm>(made.ActiveExpansionView);
                FyItem fee = Zhdj(made)[0];
                // The rate row is added through the page's store, to the array owned by the first
                // fee, as the page adds it.
                page.Store.config.AllArrays.Single(a => a.OwnerItem == fee).DataList.Add(new FlItem { Mc = "Rgf", Fl = 12 });

                // Saves the project to the path and opens it again into a new workspace.
                opened = ConsumptionJobsTests.SavedAndOpened(app, made, path);

                // The reopened project's first fee has exactly that row, with its code and rate.
                FlItem row = Zhdj(opened)[0].FlList.AllArrays[0].DataList.Single();
                Assert.Equal("Rgf", row.Mc);
                Assert.Equal(12, row.Fl);
            }
            finally
            {
                if (opened != null)
                    Close(opened);
                File.Delete(path);
            }
        }

        [Fact]
        public void ApplyToThisUnit_GivesTheUnitsSubItemWorksFeesTheRateTablesRate()
        {
            FyItem workFee = null;
            DocumentWorkspace workspace;
            FeeConfigForm page = Page(out workspace, (document, unit) =>
            {
                unit.FlTable = new FlTable();
                ((FlList)unit.FlTable.GetChildElementList()).Add(new FlItem { Mc = "Glf", Fl = 7, XtFl = 9 });
                // The unit's first child is a sub-item work; it gets its own 综合单价 table, with one
                // Glf fee at rate 3.
                var work = Assert.IsType<Fxgc>(unit.Add());
                work.FyTables = new FyTableList(work);
                workFee = work.FyTables.FindOrCreateTable(FyTableType.FyZhdj).FyItems.Insert();
                workFee.BL = "Glf";
                workFee.FL = 3;
            });
            try
            {
                Assert.True(page.InvokeAction("费率表.应用于本单位工程"));

                // Applying to the unit reaches the work's fee too, giving it the rate table's 7,
                // not its system 9.
                Assert.Equal(7, workFee.FL);
            }
            finally
            {
                Close(workspace);
            }
        }
        [Fact]
        public void FeeItemViewModel_Qf_ResetsTheCatalogsSafetyRateToItsSystemRate_AndMarksItChanged()
        {
            AppStart.Init(null);
            DocumentWorkspace workspace = Global.AppWorkspace.AddNewDocumentWorkspace();
            try
            {
                Document document = TemplateProjectTests.NewProject();
                var fxgc = (Fxgc)document.Add().Add().Add();
                fxgc.Name = "分项1";
                workspace.Document = document;
                // The view model is used with the workspace in this fee mode.
                workspace.QfMode = QfMode.thoseMode;
                var table = new FlTable(fxgc);
                table.FlItems = new FlList(table);
                fxgc.FlTable = table;
                fxgc.FyTables = new FyTableList();
                // Rate 2 with system rate 3, so a reset to the system rate is seen as 2 turning
                // into 3.
                var aqwmf = new FlItem { Name = "aqwmf", Ltype = "安全文明施工费", Fl = 2, XtFl = 3 };
                table.FlItems.Add(aqwmf);
                // Two more rows, of other types, sit in the table beside the safety row.
                table.FlItems.Add(new FlItem { Name = "qtzygcfl", Ltype = "aqwmf" });
                table.FlItems.Add(new FlItem { Name = "dxgcchengbaofl", Ltype = "dxgcchengbaofl" });
                var model = new FeeItemViewModel(fxgc);
                // The model's FeeItems list holds the model itself, as the only item.
                model.FeeItems = new System.Collections.Generic.List<FeeItemViewModel> { model };

                // DoApplyChange runs before Qf, the order the model's users call them in.
                model.DoApplyChange();
                model.Qf();

                // Qf puts the safety row back to its system rate, 3.
                Assert.Equal(3, aqwmf.Fl);
                // The model's single rate entry is flagged changed, so the reset is seen as an
                // edit.
                Assert.True(model.FlList.Values.Single().IsChanged);
            }
            finally
            {
                Close(workspace);
            }
        }

        /// <summary>
        /// Clicks the button, answering with its first button each message the click shows.
        /// </summary>
        private static void ClickAnsweringMessages(Button button)
        {
            // The timer answers each box with its first button, whatever its text, until the click
            // returns.
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                    Button ok = box == null ? null : box.Controls.OfType<Button>().FirstOrDefault();
                    if (ok != null) ok.PerformClick();
                };
                timer.Start();
                button.PerformClick();
            }
        }

        /// <summary>
        /// 批量更新综合价组成 (opened directly: no command opens it) on a new project, with a 综合单价组成 template in the
        /// library: 应用 with no fee checked changes nothing; after 全选 it gives the project's 综合单价 fee of the
        /// template's 费用代号 the template's 计算式 and adds the template's other fee.
        /// </summary>
        [Fact]
        public void BatchUpdateUnitPriceComposition_AppliesTheChosenTemplatesFeesToTheProjectsUnitPriceTable_OnlyWithFeesChecked()
        {
            string folder = DbLibraryService.TemplateFolder;
            // Remembers whether the template folder already existed, so that only a folder made
            // here is deleted.
            bool made = !Directory.Exists(folder);
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "t-zhdj-" + Guid.NewGuid().ToString("N") + ".xml");
            DocumentWorkspace workspace;
            // The first fee is coded RGF, so that the template's first fee, which carries the same
            // code, matches it.
            Page(out workspace, (document, unit) => document.FyTables.Single(t => t.IsZhdjTable()).FyItems.First().BL = "RGF");
            try
            {
                FyList zhdj = Zhdj(workspace);
                FyItem fee = zhdj.First();
                string oldExpr = fee.Expr;
                // A template file with two fees: one with the fee's own code and the new
                // expression RGF*1.1, and one new fee TSGLF with RGF*0.2.
                new XDocument(new XElement("Root", new XAttribute("ID", "Z1"), new XAttribute("Name", "分部分项工程量清单综合单价组成(2013标准)"),
                    new XElement("FyItem", new XAttribute("BL", fee.BL), new XAttribute("MC", fee.MC ?? ""), new XAttribute("Expr", "RGF*1.1")),
                    new XElement("FyItem", new XAttribute("BL", "TSGLF"), new XAttribute("MC", "管理费"), new XAttribute("Expr", "RGF*0.2")))).Save(file);
                using (var form = new 批量更新综合价组成窗体 { WorkSpace = workspace })
                {
                    form.Init();
                    form.Show();
                    var templates = (ListBox)form.Controls.Find("lbTemplateCatalog", true).Single();
                    // The template is chosen by its file path among those the form lists from the
                    // folder.
                    templates.SelectedItem = templates.Items.Cast<RaldaZa.QD2013.TemplateCenter.TemplateInfoItem>().Single(t => t.Path == file);
                    var composition = (RaldaZa.UIControl.cxTreeList)form.Controls.Find("tlIntegratedUnitPrice", true).Single();
                    // Choosing the template shows its fees by code, in file order.
                    Assert.Equal(new[] { fee.BL, "TSGLF" }, composition.Nodes.Cast<TreeListNode>().Select(n => n.GetValue("BL")));
                    var fees = (RaldaZa.UIControl.cxTreeList)form.Controls.Find("tlXmItem", true).Single();
                    // The project's fee tree lists one row for each 综合单价 fee.
                    Assert.Equal(zhdj.Count, fees.Nodes.Count);
                    var apply = (Button)form.Controls.Find("btnApply", true).Single();

                    // Applying with no fee checked leaves the expression unchanged and adds no
                    // TSGLF fee.
                    ClickAnsweringMessages(apply);
                    Assert.Equal(oldExpr, fee.Expr);
                    Assert.DoesNotContain(zhdj, f => f.BL == "TSGLF");

                    ((ToolStrip)form.Controls.Find("toolStrip1", true).Single()).Items["tsrCheckedAll"].PerformClick();
                    ClickAnsweringMessages(apply);
                }
                // After the form is disposed, the matched fee has the template's expression and
                // the new fee has been added with its own.
                Assert.Equal("RGF*1.1", fee.Expr);
                Assert.Equal("RGF*0.2", zhdj.Single(f => f.BL == "TSGLF").Expr);
            }
            finally
            {
                Close(workspace);
                File.Delete(file);
                if (made) Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void ApplyToOtherWorksWindow_CopiesTheTickedFeesRatesIntoTheCheckedWork_UndoPutsThemBack()
        {
            AppStart.Init(null);
            DocumentWorkspace workspace = Global.AppWorkspace.AddNewDocumentWorkspace();
            try
            {
                Document document = TemplateProjectTests.NewProject();
                GcCatalog unit = document.Add().Add();
                var work = (Fxgc)unit.Add();
                work.Name = "分项1";
                // Gives a catalog its own 综合单价 table with a GLF fee and an LR fee at the given
                // rates.
                Func<GcCatalog, double, double, FyList> fees = (catalog, glf, lr) =>
                {
                    catalog.FyTables = new FyTableList(catalog);
                    FyList list = catalog.FyTables.FindOrCreateTable(FyTableType.FyZhdj).FyItems;
                    FyItem a = list.Insert(); a.MC = "企业管理费"; a.BL = "GLF"; a.FL = glf;
                    FyItem b = list.Insert(); b.MC = "利润"; b.BL = "LR"; b.FL = lr;
                    return list;
                };
                // The unit at 8 and 5 is the source; the work at 3 and 2 is the target.
                fees(unit, 8, 5);
                FyList own = fees(work, 3, 2);
                workspace.Document = document;
                workspace.ActiveCatalog = unit;

                using (var form = new RaldaZa.QD2013.取费设置.应用于其他工程窗体 { Workspace = workspace })
                {
                    form.Init();
                    form.Show();
                    // The window lists the unit's work by name; checking its node selects it as a
                    // target.
                    Assert.Equal(new[] { "分项1" }, form.tvCatalogs.Nodes.Cast<TreeNode>().Select(n => n.Text));
                    form.tvCatalogs.Nodes[0].Checked = true;
                    ((DevExpress.XtraEditors.CheckEdit)form.Controls.Find("chkGLF", true).Single()).Checked = true;
                    ((Button)form.Controls.Find("button1", true).Single()).PerformClick();
                }
                // Only the ticked GLF rate is copied, 3 becoming 8; LR keeps 2.
                Assert.Equal(new[] { 8.0, 2.0 }, own.Select(f => f.FL));

                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                // One undo restores the work's GLF rate to 3.
                Assert.Equal(new[] { 3.0, 2.0 }, own.Select(f => f.FL));
            }
            finally
            {
                Close(workspace);
            }
        }

        [Fact]
        public void LockSafetyFeeWindow_ListsTheFirstSingleProjectsCatalogs_LockOnTheFocusedUnitMarksTheProjectChanged()
        {
            var workspace = CatalogCommandsTests.NewWorkspace();
            workspace.ActiveCatalog = CatalogCommandsTests.Find(workspace, "单位1");
            using (var form = new RaldaZa.QD2013.费用编辑.Forms.措施费.LockAqwmsgfFrm(workspace, "锁定安全文明措施费"))
            {
                form.Show();
                // The catalogs of the first single project are listed depth first, its units
                // followed by their works.
                Assert.Equal(new[] { "单项", "单位1", "分项1", "分项2", "单位2" },
                    form.tlCatalog.GetNodeList().Select(n => ((GcCatalog)n.Tag).Name));
                form.tlCatalog.FocusedNode = form.tlCatalog.GetNodeList().Single(n => ((GcCatalog)n.Tag).Name == "单位1");
                // Cleared so that the lock's change to the document can be seen.
                workspace.Document.DirtyFlags.DocDataChanged = false;
                ((Button)form.Controls.Find("btnLock", true).Single()).PerformClick();
                Assert.True(workspace.Document.DirtyFlags.DocDataChanged);
            }
        }

        /// <summary>
        /// 取费设置 of a project made from the menu whose unit holds two priced items, shown by its tab (it shows the
        /// project's fee tables: the unit has no unit-price table of its own).
        /// </summary>
        private static FeeConfigForm MenuProjectPage(AppWorkspace app, out DocumentWorkspace workspace)
        {
            // The unit holds two priced items; the unit has no unit-price table of its own, so the
            // page edits the project's tables.
            workspace = ProjectPagesTests.MenuProjectWith(app, ProjectPagesTests.PricedItem("010101001001", "平整场地", 10, 100),
                ProjectPagesTests.PricedItem("010401003001", "实心砖墙", 5, 200));
            return ProjectPagesTests.ClickTab<FeeConfigForm>(workspace, "取费设置");
        }

        internal static ToolStripItem Button(FeeConfigForm page, string text)
        {
            // Finds a toolbar button by its text; Single fails if none or several match.
            return ((ToolStrip)page.Controls.Find("toolStrip1", true).Single()).Items.Cast<ToolStripItem>().Single(i => i.Text == text);
        }

        [Fact]
        public void FeeSettingsPage_AddInsertAndAddSubItem_OnTheTopRowItOpensOn_EachUndoneAndRedone_TheAmountsKept()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace;
            FeeConfigForm page = MenuProjectPage(app, out workspace);
            try
            {
                FyList zhdj = Zhdj(workspace);
                // The last fee of the summary table holds the project total, which must be nonzero
                // for the amount checks to mean anything.
                FyItem total = workspace.Document.FyTables.Single(t => t.FyType == FyTableType.FyZjhz).FyItems.Last();
                Assert.NotEqual(0, total.HJ);
                int count = zhdj.Count;
                foreach (string text in new[] { "增加", "插入", "增加子项" })
                {
                    // Each undo gives back the amounts of before its step.
                    double amount = total.HJ;
                    // Each command acts on the top row, which is the 综合单价 list itself.
                    page.ZhfyTreeList.FocusedNode = page.ZhfyTreeList.Nodes[0];
                    Assert.Same(zhdj, page.ZhfyTreeList.FocusedNode.Tag);

                    // ClickItem returns any messages shown; none are expected.
                    Assert.Empty(MainMenu.ClickItem(Button(page, text)));

                    Assert.Equal(count + 1, zhdj.Count);
                    Assert.True(app.InvokeAction("工程.撤销"));
                    Assert.Equal(count, zhdj.Count);
                    // The amounts are the calculation's, not those of when the page was made.
                    Assert.Equal(amount, total.HJ);
                    Assert.True(app.InvokeAction("工程.重做"));
                    Assert.Equal(count + 1, zhdj.Count);
                    // After redo the step's fee stays, so the next step starts from one more fee.
                    count++;
                }
                // The tree shows every fee the three redone steps left in the list.
                Assert.Equal(count, page.ZhfyTreeList.Nodes[0].Nodes.Count);
            }
            finally
            {
                Close(workspace);
            }
        }

        [Fact]
        public void FeeSettingsPage_MoveDownCopyPasteDeleteAndReset_OfAFeeRow_EachUndoneAndRedone()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace;
            FeeConfigForm page = MenuProjectPage(app, out workspace);
            try
            {
                FyList zhdj = Zhdj(workspace);
                string[] template = Names(zhdj);
                FyItem labour = zhdj[0], material = zhdj[1], machine = zhdj[2];
                // Runs a command on a fee, checks its result, undoes and checks the earlier state,
                // then redoes and checks the result again.
                Action<FyItem, string, Action, Action> step = (fee, text, done, undone) =>
                {
                    Focus(page, fee);
                    Assert.Empty(MainMenu.ClickItem(Button(page, text)));
                    done();
                    Assert.True(app.InvokeAction("工程.撤销"));
                    undone();
                    Assert.True(app.InvokeAction("工程.重做"));
                    done();
                };

                // A top row shows a table's list: the tables keep their order.
                page.ZhfyTreeList.FocusedNode = page.ZhfyTreeList.Nodes[0];
                Assert.Empty(MainMenu.ClickItem(Button(page, "下移")));
                Assert.Same(zhdj, page.ZhfyTreeList.Nodes[0].Tag);

                // The labour fee moves below material: 材料费, 人工费, 机械费, ...
                step(labour, "下移", () => Assert.Equal(new[] { material, labour }, zhdj.Take(2)), () => Assert.Equal(new[] { labour, material }, zhdj.Take(2)));
                // 复制 gives the fee a copy of the first list's fees.
                string[] listed = Names(zhdj);
                // 复制 gives labour sub-fees named like the list's fees but not the same objects;
                // undo empties them.
                step(labour, "复制", () =>
                {
                    Assert.Equal(listed, labour.FyItems.Select(f => f.MC));
                    Assert.DoesNotContain(labour.FyItems, f => zhdj.Contains(f));
                }, () => Assert.Empty(labour.FyItems));
                // 粘帖 puts the clipboard's fee after the focused fee.
                Clipboard.SetText("AQF\t安全费\tRGF\t2");
                // The machine fee is third after the move, so the pasted 安全费 becomes the fourth
                // fee.
                step(machine, "粘帖", () =>
                {
                    Assert.Equal(new[] { "材料费", "人工费", "机械费", "安全费", "综合单价" }, Names(zhdj));
                    Assert.Equal(new object[] { "AQF", "RGF", 2.0 }, new object[] { zhdj[3].BL, zhdj[3].Jsjg, zhdj[3].FL });
                }, () => Assert.Equal(new[] { "材料费", "人工费", "机械费", "综合单价" }, Names(zhdj)));
                step(machine, "删除", () => Assert.DoesNotContain("机械费", Names(zhdj)), () => Assert.Contains("机械费", Names(zhdj)));
                // 重置 brings back the template's fee names and the first fee's 计算基础 RGF; undo
                // restores the pasted and moved state without the deleted machine fee.
                step(material, "重置", () =>
                {
                    Assert.Equal(template, Names(zhdj));
                    Assert.Equal("RGF", zhdj[0].Jsjg);
                }, () => Assert.Equal(new[] { "材料费", "人工费", "安全费", "综合单价" }, Names(zhdj)));
                // The tree also shows the reset template's fees.
                Assert.Equal(template, page.ZhfyTreeList.Nodes[0].Nodes.Cast<TreeListNode>().Select(n => ((FyItem)n.Tag).MC));
            }
            finally
            {
                Close(workspace);
            }
        }

        [Fact]
        public void FeeSettingsPage_InsertOnAFee_PutsAnUncodedFeeBeforeIt_AndANameTypedIsAStep_EachUndone()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace;
            FeeConfigForm page = MenuProjectPage(app, out workspace);
            try
            {
                FyList zhdj = Zhdj(workspace);
                FyItem labour = zhdj[0], material = zhdj[1];
                // 插入 acts on the focused fee, putting the new fee before it.
                Focus(page, material);

                Assert.Empty(MainMenu.ClickItem(Button(page, "插入")));

                FyItem added = zhdj[1];
                Assert.Equal(new[] { labour, added, material }, zhdj.Take(3));
                // The inserted fee has an empty code.
                Assert.Equal("", added.费用代码);
                // The tree is rebuilt to follow the list, and focus moves to the new fee.
                Assert.Equal(zhdj.Cast<object>(), page.ZhfyTreeList.Nodes[0].Nodes.Cast<TreeListNode>().Select(n => n.Tag));
                Assert.Same(added, page.ZhfyTreeList.FocusedNode.Tag);
                Assert.True(app.InvokeAction("工程.撤销"));
                Assert.Equal(new[] { labour, material }, zhdj.Take(2));

                // Typing a name in the MC cell is its own undo step, undone and redone like a
                // command.
                ConsumptionJobsTests.Type(page.ZhfyTreeList, Focus(page, labour), "MC", "人工");

                Assert.Equal("人工", labour.MC);
                Assert.True(app.InvokeAction("工程.撤销"));
                Assert.Equal("人工费", labour.MC);
                Assert.True(app.InvokeAction("工程.重做"));
                Assert.Equal("人工", labour.MC);
            }
            finally
            {
                Close(workspace);
            }
        }

        [Fact]
        public void FeeSettingsPage_TablesExportedAndImportedBack_AreUnchangedAndKeepTheTotal_AndAFileThatIsNoTemplateIsRefusedWithAMessage()
        {
            string path = Path.Combine(Path.GetTempPath(), "raldaza-fee-template-" + Guid.NewGuid().ToString("N") + ".cxjfmb");
            string other = Path.Combine(Path.GetTempPath(), "raldaza-fee-template-" + Guid.NewGuid().ToString("N") + ".cxjfmb");
            // A file that exists but is not a template, for the import to refuse.
            File.WriteAllText(other, "这不是取费模板");
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace;
            FeeConfigForm page = MenuProjectPage(app, out workspace);
            try
            {
                // A row per fee across all tables: number, code, name, 计算基础 and rate, compared
                // before and after the round trip.
                Func<string[]> rows = () => workspace.Document.FyTables.SelectMany(t => t.FyItems).Select(f => f.Xh + "/" + f.BL + "/" + f.MC + "/" + f.Jsjg + "/" + f.FL).ToArray();
                string[] before = rows();
                FyList summary = workspace.Document.FyTables.Single(t => t.FyType == FyTableType.FyZjhz).FyItems;
                // The summary total of the two items is 300; it must survive the export and
                // import.
                Assert.Equal(300, summary.Last().HJ);
                // Export and import are split buttons; their file items sit in the drop-downs.
                Func<string, string, ToolStripItem> item = (button, text) =>
                    ((ToolStripSplitButton)Button(page, button)).DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == text);

                using (MainWindowTests.AnswerFileDialog(path))
                    item("导出", "导出模板文件").PerformClick();
                // Importing the file just exported must leave every fee row and the total as they
                // were.
                using (MainWindowTests.AnswerFileDialog(path))
                    item("导入", "导入模板文件").PerformClick();

                Assert.Equal(300, summary.Last().HJ);
                Assert.Equal(before, rows());
                System.Collections.Generic.List<string> said;
                using (MainWindowTests.AnswerFileDialog(other))
                    said = MainMenu.ClickItem(item("导入", "导入模板文件"), form => { });
                // Exactly one message is shown, naming the refused file, and nothing is changed.
                Assert.Equal(new[] { "导入: 所选文件不是取费模板文件：" + other }, said);
                Assert.Equal(before, rows());
            }
            finally
            {
                Close(workspace);
                File.Delete(path);
                File.Delete(other);
            }
        }
    }
}
