/*
 * Runs 工程.问题分析 and its per-problem mends, plus the main menu's 一键检查, against small projects. Each
 * test creates the state that makes one kind of problem appear: items, paths in
 * CSettings.AddinSetting, a standards workbook, info price files or template lists. It then runs
 * the analysis through RunAnswered and reads the grid rows. A mend is triggered by calling
 * DataGridView's protected OnCellContentClick by reflection on the first row's colOperate cell.
 * The options form that opens is answered by a delegate, and the analysis window's title after the
 * mend shows whether the project was looked at again. Global settings and shared lists outlive a
 * test, so finally blocks reset them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QdViewShare.问题分析.Actions;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// 工程.问题分析: the kinds of problem look at the project, the window lists what they find, a
    /// problem's operation mends it and the project is looked at again.
    /// </summary>
    public class ProblemAnalysisCommandsTests
    {
        /// <summary>
        /// A kind of problem as the analysis finds them (a DocumentError with a static CheckAndCrate):
        /// bill items without a quantity; its mend gives them 1.
        /// </summary>
        public class NoQuantityError : DocumentError
        {
            /// <summary>
            /// Holds the items found at check time; Operation changes those same objects.
            /// </summary>
            private List<XmItem> _items;

            /// <summary>
            /// Returns null when nothing matches, so no row is added for this kind.
            /// </summary>
            public static NoQuantityError CheckAndCrate(CheckArg arg)
            {
                // Only items named 实心砖墙 with quantity 0 are taken.
                List<XmItem> items = arg.Document.GetXmItems(false, true).Where(item => item.MC == "实心砖墙" && item.SL == 0).ToList();
                if (items.Count == 0)
                    return null;
                // The grid shows ItemName, ErrType, ErrorContent and SetContent after its first
                // column, as checked in the first test.
                return new NoQuantityError { _items = items, ItemName = "工程量为零的清单", ErrType = 1, ErrorContent = items.Count + " 条清单没有工程量", ShowSetButton = true, SetContent = "设为1" };
            }

            public override bool Operation()
            {
                // Every item found gets quantity 1. Returning true counts the mend as done.
                _items.ForEach(item => item.SL = 1);
                return true;
            }

            /// <summary>
            /// There are no parameters to ask for, so the options step always succeeds.
            /// </summary>
            public override bool GetParams() { return true; }

            public override void DefaultSet() { }

            /// <summary>
            /// Nothing is done here, since the finding happens in CheckAndCrate.
            /// </summary>
            public override void Check() { }
        }

        [Fact]
        public void ProblemAnalysis_ListsTheProblemFound_ItsOperationMendsIt_AndTheProjectIsLookedAtAgain()
        {
            DocumentWorkspace workspace = WorkspaceRunnerTests.NewWorkspace();
            var wall = new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 0 };
            CatalogCommandsTests.Find(workspace, "分项1").XmItems.Add(wall);
            var rows = new List<string>();
            string after = null;
            WorkspaceCommandsTests.RunAnswered(() => WorkspaceRunnerTests.Run("工程.问题分析", workspace), form =>
            {
                // The grid is looked up by name among the form's top-level controls.
                var grid = (DataGridView)form.Controls["dataGridView1"];
                rows.Add(form.Text);
                // The first cell of each row is skipped. The remaining cells are joined with "|".
                rows.AddRange(grid.Rows.Cast<DataGridViewRow>().Select(row => string.Join("|", row.Cells.Cast<DataGridViewCell>().Skip(1).Select(cell => cell.Value))));
                // CellContentClick is raised as if the user had clicked the operation cell of row
                // 0.
                typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.Columns["colOperate"].Index, 0) });
                // Read after the mend, the same window shows the fresh analysis: the title says
                // nothing was found and no rows remain.
                after = form.Text + " " + grid.Rows.Count;
                form.Close();
            });
            Assert.Equal(new[] { "问题分析：发现 1 个问题", "工程量为零的清单|1|1 条清单没有工程量|设为1" }, rows);
            Assert.Equal(1, wall.SL);
            // The mend changes the document, so it is marked dirty.
            Assert.True(workspace.Document.DirtyFlags.Dirty);
            Assert.Equal("问题分析：没有发现问题 0", after);
        }

        /// <summary>
        /// The problems 工程.问题分析 lists for the project: the window's title and its rows (name, type).
        /// </summary>
        private static List<string> AnalysisRows(DocumentWorkspace workspace)
        {
            var rows = new List<string>();
            WorkspaceCommandsTests.RunAnswered(() => WorkspaceRunnerTests.Run("工程.问题分析", workspace), form =>
            {
                var grid = (DataGridView)form.Controls["dataGridView1"];
                rows.Add(form.Text);
                // Take(2) keeps only the name and type columns, so a row reads "name|type".
                rows.AddRange(grid.Rows.Cast<DataGridViewRow>().Select(row => string.Join("|", row.Cells.Cast<DataGridViewCell>().Skip(1).Take(2).Select(cell => cell.Value))));
                form.Close();
            });
            return rows;
        }

        [Fact]
        public void KeyEquipmentRationItemWithoutRations_IsReportedWhileARationTemplateIsSet_AndNotOnceItHasARation()
        {
            DocumentWorkspace workspace = WorkspaceRunnerTests.NewWorkspace();
            var pump = new XmItem { BH = "030109001001", MC = "离心式泵", Func = "中文要求", Func2 = "重点设备定额" };
            CatalogCommandsTests.Find(workspace, "单位1").XmItems.Add(pump);
            try
            {
                // Only while a ration template path is set are key equipment items needing rations
                // checked. The row has an empty name and type 4.
                CSettings.AddinSetting.DemxmbPath = "定额模板.xml";
                Assert.Equal(new[] { "问题分析：发现 1 个问题", "|4" }, AnalysisRows(workspace));
                // One DeItem child is enough to clear the problem.
                pump.XmItems.Add(new DeItem { BH = "A1-1", MC = "泵安装" });
                Assert.Equal(new[] { "问题分析：没有发现问题" }, AnalysisRows(workspace));
                pump.XmItems.Clear();
                // With the path cleared, the item is not reported even without a ration.
                CSettings.AddinSetting.DemxmbPath = null;
                Assert.Equal(new[] { "问题分析：没有发现问题" }, AnalysisRows(workspace));
            }
            finally
            {
                // Cleared again here, since the setting is global and shared by other tests.
                CSettings.AddinSetting.DemxmbPath = null;
            }
        }

        [Fact]
        public void KeyEquipmentBillItemWithoutBills_IsReportedWhileAFeatureTemplateIsSet_AndNotOnceItHasABill()
        {
            DocumentWorkspace workspace = WorkspaceRunnerTests.NewWorkspace();
            var boiler = new XmItem { BH = "030201001001", MC = "锅炉", Func = "中文要求", Func2 = "重点设备清单" };
            CatalogCommandsTests.Find(workspace, "单位1").XmItems.Add(boiler);
            try
            {
                CSettings.AddinSetting.QdtzmbPath = "清单特征模板.xml";
                Assert.Equal(new[] { "问题分析：发现 1 个问题", "|4" }, AnalysisRows(workspace));
                // A ration child does not satisfy a key equipment bill item; only a bill (XmItem)
                // child clears it.
                boiler.XmItems.Add(new DeItem { BH = "A1-1", MC = "锅炉安装" });
                Assert.Equal(new[] { "问题分析：发现 1 个问题", "|4" }, AnalysisRows(workspace));
                boiler.XmItems.Add(new XmItem { BH = "030201001002", MC = "锅炉本体" });
                Assert.Equal(new[] { "问题分析：没有发现问题" }, AnalysisRows(workspace));
            }
            finally
            {
                CSettings.AddinSetting.QdtzmbPath = null;
            }
        }

        /// <summary>
        /// Clicks the mend of the analysis window's first row while each options form it opens is answered.
        /// </summary>
        private static List<string> MendFirstRow(DocumentWorkspace workspace, Action<Form> answerOptions)
        {
            // titles receives each options form's title as it is answered, then the analysis title
            // as read after the mend.
            var titles = new List<string>();
            WorkspaceCommandsTests.RunAnswered(() => WorkspaceRunnerTests.Run("工程.问题分析", workspace), form =>
            {
                // The analysis window is the form holding dataGridView1. Any other form handed
                // over is an options form opened by the mend.
                if (form.Controls["dataGridView1"] != null)
                {
                    // Clicked once the answer returns, so the options form it opens is answered in turn.
                    form.BeginInvoke(new Action(() =>
                    {
                        var grid = (DataGridView)form.Controls["dataGridView1"];
                        typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.Instance | BindingFlags.NonPublic)
                            .Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.Columns["colOperate"].Index, 0) });
                        // Recorded after the click, so it shows the result of looking at the
                        // project again.
                        titles.Add(form.Text);
                        form.Close();
                    }));
                    // The analysis window itself is not passed to answerOptions.
                    return;
                }
                titles.Add(form.Text);
                answerOptions(form);
            });
            return titles;
        }

        [Fact]
        public void KeyEquipmentRationMend_AsksTheRationInItsForm_CancelKeepsTheItem_OkGivesItTheRation()
        {
            DocumentWorkspace workspace = WorkspaceRunnerTests.NewWorkspace();
            var pump = new XmItem { BH = "030109001001", MC = "离心式泵", Func = "中文要求", Func2 = "重点设备定额" };
            CatalogCommandsTests.Find(workspace, "单位1").XmItems.Add(pump);
            try
            {
                CSettings.AddinSetting.DemxmbPath = "定额模板.xml";
                // Cancelling the ration form adds nothing, and the problem is still found.
                Assert.Equal(new[] { "重点设备定额", "问题分析：发现 1 个问题" }, MendFirstRow(workspace, form => ((Button)form.Controls["btnCancel"]).PerformClick()));
                Assert.Empty(pump.XmItems);
                Assert.Equal(new[] { "重点设备定额", "问题分析：没有发现问题" }, MendFirstRow(workspace, form =>
                {
                    // The chosen ration code is typed straight into cbxRation.
                    form.Controls["cbxRation"].Text = "A1-1";
                    ((Button)form.Controls["btnOK"]).PerformClick();
                }));
                // OK adds a DeItem with that code under the pump.
                Assert.Equal(new[] { "A1-1" }, pump.XmItems.OfType<DeItem>().Select(de => de.BH));
                Assert.True(workspace.Document.DirtyFlags.Dirty);
            }
            finally
            {
                CSettings.AddinSetting.DemxmbPath = null;
            }
        }

        [Fact]
        public void KeyEquipmentBillMend_AsksTheBillInItsForm_OkGivesTheItemTheBill()
        {
            DocumentWorkspace workspace = WorkspaceRunnerTests.NewWorkspace();
            var boiler = new XmItem { BH = "030201001001", MC = "锅炉", DW = "台", Func = "中文要求", Func2 = "重点设备清单" };
            CatalogCommandsTests.Find(workspace, "单位1").XmItems.Add(boiler);
            try
            {
                CSettings.AddinSetting.QdtzmbPath = "清单特征模板.xml";
                Assert.Equal(new[] { "重点设备清单", "问题分析：没有发现问题" }, MendFirstRow(workspace, form =>
                {
                    form.Controls["textBox1"].Text = "030201001002";
                    ((Button)form.Controls["btnOK"]).PerformClick();
                }));
                // The new bill takes the typed code, and the parent's name and unit. Rations are
                // filtered out so only bills are compared.
                Assert.Equal(new[] { "030201001002|锅炉|台" }, boiler.XmItems.Where(item => !(item is DeItem)).Select(item => item.BH + "|" + item.MC + "|" + item.DW));
            }
            finally
            {
                CSettings.AddinSetting.QdtzmbPath = null;
            }
        }

        [Fact]
        public void CheckProject_RunsTheTickedCheckItems_ListsTheBillsTheyFind_AndSaysSoWhenNoneIsFound()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            XmItem wall;
            DocumentWorkspace workspace = ProjectPagesTests.ShownProjectWithWall(app, "分项1", out wall);
            // This bill has an empty name and quantity 0. With only 数量为零 ticked, only its zero
            // quantity is reported.
            var door = new XmItem { BH = "010801001001", MC = "", SL = 0 };
            CatalogCommandsTests.Find(workspace, "分项1").XmItems.Add(door);
            IDocumentWorkspace shown = null;
            try
            {
                // The project, the only one open, shows its bill page.
                workspace.CatalogTreeView.tlCatalogs.FocusedNode = workspace.CatalogTreeView.tlCatalogs.FindNodeByTag(CatalogCommandsTests.Find(workspace, "分项1"));
                // The bill page must be showing for the check to run on this project.
                ProjectPagesTests.ClickTab<RaldaZa.QD2013.CalculateDetail.CalculateDetailView>(workspace, "分部分项");
                // Every item except 数量为零 is unticked. MainMenu.Click returns the messages shown as
                // "caption: text".
                List<string> said = MainMenu.Click(app, "一键检查ToolStripMenuItem", form =>
                {
                    var items = (CheckedListBox)form.Controls["clbItems"];
                    for (int i = 0; i < items.Items.Count; i++)
                        items.SetItemChecked(i, (string)items.Items[i] == "数量为零");
                    ((Button)form.Controls["btnOK"]).PerformClick();
                });
                Assert.Equal(new[] { "检查结果: 010801001001 : 数量为零" }, said);

                // With a quantity of 2 the same ticked items find nothing. The second form is only
                // OK'd, so the earlier choice of ticks applies.
                door.SL = 2;
                said = MainMenu.Click(app, "一键检查ToolStripMenuItem", form =>
                    ((Button)form.Controls["btnOK"]).PerformClick());
                Assert.Equal(new[] { ": " + Constants.RESULT_CHECK_SUCCESS }, said);
                // After this check the project's window is replaced. The old workspace is gone
                // from the provider, and the new one holds the same Document.
                shown = app.GetActiveDocumentWorkspace();
                Assert.DoesNotContain(workspace, app.DataProvider.DocumentWorkspaces.Values);
                Assert.Same(workspace.Document, shown.Document);
                // The new window is the active project, in the old one's place.
                Assert.Same(shown, app.ActiveDocumentWorkspace);
                Assert.Same(shown, app.DataProvider.CurrentDocumentWorkspace);
                // Only one MDI child remains: the new window.
                Assert.Same(shown.WorkForm, Assert.Single(app.MdiChildren));
            }
            finally
            {
                // DocumentCheck.CheckItems is static, so every item's key is put back for later
                // tests.
                RaldaZa.QD2013.QdViewShare.Check.DocumentCheck.CheckItems = RaldaZa.QD2013.QdViewShare.Check.DocumentCheck.Items.Select(p => p.Key).ToList();
                ProjectFileJobsTests.CloseView(app, workspace);
                // The new window is closed too when it differs from the old one.
                if (shown != null && shown != workspace)
                    ProjectFileJobsTests.CloseView(app, shown);
            }
        }

        [Fact]
        public void CheckProject_CancelledInTheCheckItemsForm_RunsNoCheck_AndKeepsTheProjectsWindowAndChoice()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            XmItem wall;
            DocumentWorkspace workspace = ProjectPagesTests.ShownProjectWithWall(app, "分项1", out wall);
            wall.SL = 0;
            try
            {
                List<string> said = MainMenu.Click(app, "一键检查ToolStripMenuItem", form =>
                {
                    var items = (CheckedListBox)form.Controls["clbItems"];
                    // The tick removed here is not kept, because the form is cancelled.
                    items.SetItemChecked(0, false);
                    ((Button)form.Controls["btnCancel"]).PerformClick();
                });
                // Cancelling runs no check and shows no message.
                Assert.Empty(said);
                Assert.False(workspace.IsDisposed);
                // The static choice still holds the item unticked before cancel.
                Assert.Contains("清单名称为空", RaldaZa.QD2013.QdViewShare.Check.DocumentCheck.CheckItems);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void BillStandardMend_IsOfferedWhileTheProjectsStandardIsNotListed_AndSetsTheStandardChosenInItsForm()
        {
            DocumentWorkspace workspace = WorkspaceRunnerTests.NewWorkspace();
            // A new project's standard is not among the two listed, so the analysis reports it.
            string path = WriteBillStandards("GB50500-2013", "GB50854-2013");
            try
            {
                Assert.Equal(new[] { "问题分析：发现 1 个问题", "清单执行标准|1" }, AnalysisRows(workspace));
                Assert.Equal(new[] { "清单执行标准", "问题分析：没有发现问题" }, MendFirstRow(workspace, form =>
                {
                    form.Controls["cmbQd"].Text = "GB50854-2013";
                    ((Button)form.Controls["btnOK"]).PerformClick();
                }));
                // OK stores the chosen standard in Document.StandardType.
                Assert.Equal("GB50854-2013", workspace.Document.StandardType);
                Assert.True(workspace.Document.DirtyFlags.Dirty);
            }
            finally
            {
                RemoveBillStandards(path);
            }
        }

        [Fact]
        public void BillStandardForm_RefusesAStandardOtherThanTheLockedOne_AndCancelKeepsTheProjectsStandard()
        {
            DocumentWorkspace workspace = WorkspaceRunnerTests.NewWorkspace();
            // FileManage locks the project to the first standard listed.
            workspace.Document.Info = new TempleteInfo { FileManage = "GB50500-2013" };
            string path = WriteBillStandards("GB50500-2013", "GB50854-2013");
            try
            {
                bool stayedOpen = false;
                Assert.Equal(new[] { "清单执行标准", "问题分析：发现 1 个问题" }, MendFirstRow(workspace, form =>
                {
                    form.Controls["cmbQd"].Text = "GB50854-2013";
                    // Clicked once the answer returns, so the message OK shows is closed in turn.
                    form.BeginInvoke(new Action(() =>
                    {
                        ((Button)form.Controls["btnOK"]).PerformClick();
                        // The form stays open after OK, because the other standard is refused.
                        stayedOpen = form.Visible;
                        ((Button)form.Controls["btnCancel"]).PerformClick();
                    }));
                }));
                Assert.True(stayedOpen);
                // Cancel leaves StandardType null, as it was in the new project.
                Assert.Null(workspace.Document.StandardType);
            }
            finally
            {
                RemoveBillStandards(path);
            }
        }

        /// <summary>
        /// The bill standards file beside the program, listing the standards given (for every file type).
        /// </summary>
        private static string WriteBillStandards(params string[] names)
        {
            // The file goes where the analysis reads the standards from, Utils.qdStandard2Path.
            // Its folder is created if missing.
            string path = RaldaZa.QD2013.QdViewShare.问题分析.Utils.qdStandard2Path;
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
            // NPOI's HSSF writes a legacy Excel workbook with one sheet named 清单执行标准, holding one
            // standard per row in the first column.
            var book = new NPOI.HSSF.UserModel.HSSFWorkbook();
            var sheet = book.CreateSheet("清单执行标准");
            for (int i = 0; i < names.Length; i++)
                sheet.CreateRow(i).CreateCell(0).SetCellValue(names[i]);
            // File.Create overwrites any file already there.
            using (var stream = System.IO.File.Create(path))
                book.Write(stream);
            return path;
        }

        private static void RemoveBillStandards(string path)
        {
            System.IO.File.Delete(path);
            // The folder is removed only when nothing else is left in it.
            if (!System.IO.Directory.EnumerateFileSystemEntries(System.IO.Path.GetDirectoryName(path)).Any())
                System.IO.Directory.Delete(System.IO.Path.GetDirectoryName(path));
        }

        [Fact]
        public void FileAdjustmentMend_ExecutesTheWaitingFeeRateAdjustmentOnTheProject_WhenExecuteIsChosenInItsForm()
        {
            DocumentWorkspace workspace = WorkspaceRunnerTests.NewWorkspace();
            var processed = new List<Document>();
            // ProcessFileAdjustment records each document it is run on, so the test can see
            // whether and where the adjustment ran.
            var adjustment = new RaldaZa.QD2013.QDBusiness.WjtzXm { Name = "2024年人工费调整", ProcessFileAdjustment = doc => processed.Add(doc) };
            // XGTZXMLB is a global list. An adjustment waiting in it is reported as a problem
            // until it is decided.
            CSettings.AddinSetting.XGTZXMLB.Add(adjustment);
            try
            {
                Assert.Equal(new[] { "问题分析：发现 1 个问题", "费率取定调整文件|1" }, AnalysisRows(workspace));
                Assert.Equal(new[] { "费率取定调整文件", "问题分析：没有发现问题" }, MendFirstRow(workspace, form =>
                {
                    // The form names the adjustment it asks about.
                    Assert.Contains("2024年人工费调整", form.Controls["label1"].Text);
                    ((RadioButton)form.Controls["rbExe"]).Checked = true;
                    ((Button)form.Controls["btnOK"]).PerformClick();
                }));
                // Choosing rbExe runs the adjustment once on this project's document and marks it
                // executed.
                Assert.Equal(new[] { workspace.Document }, processed);
                Assert.True(adjustment.IsExec);
                Assert.True(workspace.Document.DirtyFlags.Dirty);
            }
            finally
            {
                // Emptied, since the global list outlives the test.
                CSettings.AddinSetting.XGTZXMLB.Clear();
            }
        }

        [Fact]
        public void FileAdjustmentMend_TurnsTheAdjustmentDown_WhenDoNotExecuteIsChosen_AndCancelLeavesItWaiting()
        {
            DocumentWorkspace workspace = WorkspaceRunnerTests.NewWorkspace();
            var processed = new List<Document>();
            var adjustment = new RaldaZa.QD2013.QDBusiness.WjtzXm { Name = "2024年人工费调整", ProcessFileAdjustment = doc => processed.Add(doc) };
            CSettings.AddinSetting.XGTZXMLB.Add(adjustment);
            try
            {
                // Cancel leaves the adjustment waiting, so the analysis still finds it.
                Assert.Equal(new[] { "费率取定调整文件", "问题分析：发现 1 个问题" }, MendFirstRow(workspace, form => ((Button)form.Controls["btnCancel"]).PerformClick()));
                Assert.Equal(new[] { "费率取定调整文件", "问题分析：没有发现问题" }, MendFirstRow(workspace, form =>
                {
                    ((RadioButton)form.Controls["rbNoExe"]).Checked = true;
                    ((Button)form.Controls["btnOK"]).PerformClick();
                }));
                // rbNoExe settles the adjustment without running it. It stays unexecuted and its
                // callback is cleared to null.
                Assert.Empty(processed);
                Assert.False(adjustment.IsExec);
                Assert.Null(adjustment.ProcessFileAdjustment);
            }
            finally
            {
                CSettings.AddinSetting.XGTZXMLB.Clear();
            }
        }

        [Fact]
        public void InfoPriceFileMend_AsksTheFilesInItsForm_CancelKeepsTheProject_OkLoadsTheChosenFile()
        {
            DocumentWorkspace workspace = WorkspaceRunnerTests.NewWorkspace();
            // Once the project has a FileType, a missing info price file is reported.
            workspace.Document.Info = new TempleteInfo { FileType = "福州" };
            // A Guid in the name keeps this temp file from clashing with any other.
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "raldaza-xxj-" + Guid.NewGuid().ToString("N") + ".xml");
            // The file holds one InfoPrice element and one MachineSet element.
            System.IO.File.WriteAllText(file, "<Xxj><InfoPrice Bh=\"0401031\" Mc=\"水泥\" Dw=\"t\" Price=\"420.5\"/><MachineSet Bh=\"990101\" Mc=\"挖掘机\" Dw=\"台班\" Price=\"800\"/></Xxj>");
            try
            {
                Assert.Equal(new[] { "问题分析：发现 1 个问题", "信息价文件|1" }, AnalysisRows(workspace));
                Assert.Equal(new[] { "信息价文件", "问题分析：发现 1 个问题" }, MendFirstRow(workspace, form => ((Button)form.Controls["btnCancel"]).PerformClick()));
                // Cancel sets no information file.
                Assert.Null(workspace.Document.Info.InformationFile);
                Assert.Equal(new[] { "信息价文件", "问题分析：没有发现问题" }, MendFirstRow(workspace, form =>
                {
                    form.Controls["cbxInfoPrice"].Text = file;
                    ((Button)form.Controls["btnOK"]).PerformClick();
                }));
                // OK records the path typed and loads the file.
                Assert.Equal(file, workspace.Document.Info.InformationFile);
                // The InfoPrice element fills ListInfoPrice; ListMachineSet stays empty.
                Assert.Equal(new[] { "0401031|水泥|420.5" }, workspace.Document.ListInfoPrice.Select(p => p.Bh + "|" + p.Mc + "|" + p.Price));
                Assert.Empty(workspace.Document.ListMachineSet);
                Assert.True(workspace.Document.DirtyFlags.Dirty);
            }
            finally
            {
                System.IO.File.Delete(file);
            }
        }

        [Fact]
        public void InfoPriceForm_OffersTheCataloguesFilesOfTheProjectsRegionAndCountyInTheLocalStore_OkLoadsThePickedOne()
        {
            DocumentWorkspace workspace = WorkspaceRunnerTests.NewWorkspace();
            // FileType, Jsdw and Jd select the city, county and the Jd value used to find
            // catalogue entries.
            workspace.Document.Info = new TempleteInfo { FileType = "福州", Jsdw = "鼓楼区", Jd = "1" };
            // RootTemp is the local store. Only the first entry's file is written into it; the
            // catalogue lists all three.
            string store = RaldaZa.QD2013.QDCommon.DataPath.RootTemp;
            System.IO.Directory.CreateDirectory(store);
            string file = System.IO.Path.Combine(store, "fz-gl-1.xml");
            System.IO.File.WriteAllText(file, "<Xxj><InfoPrice Bh=\"0401031\" Mc=\"水泥\" Dw=\"t\" Price=\"410\"/></Xxj>");
            System.IO.File.WriteAllText(System.IO.Path.Combine(store, "XxjCatalog.xml"), "<Catalog><City Name=\"福州\"><County Name=\"台江区\"/><County Name=\"鼓楼区\"/></City>"
                + "<Xxj FileName=\"fz-gl-1.xml\" Area=\"福州\" County=\"鼓楼区\" Jd=\"1\" FileType=\"福州\" CreateTime=\"2024-01-05 08:00\"/>"
                + "<Xxj FileName=\"fz-gl-2.xml\" Area=\"福州\" County=\"鼓楼区\" Jd=\"2\" FileType=\"福州\" CreateTime=\"2024-04-05 08:00\"/>"
                + "<Xxj FileName=\"fz-tj-1.xml\" Area=\"福州\" County=\"台江区\" Jd=\"1\" FileType=\"福州\" CreateTime=\"2024-01-05 08:00\"/></Catalog>");
            try
            {
                var offered = new List<string>();
                MendFirstRow(workspace, form =>
                {
                    var infoPrice = (ComboBox)form.Controls["cbxInfoPrice"];
                    // The city and county boxes start on the project's values.
                    offered.Add(form.Controls["cbxCity"].Text + "|" + form.Controls["cbxCounty"].Text);
                    offered.AddRange(infoPrice.Items.Cast<object>().Select(item => item.ToString()));
                    infoPrice.SelectedItem = file;
                    ((Button)form.Controls["btnOK"]).PerformClick();
                });
                // The combo lists two 无需下载 entries and then the written file's full path.
                Assert.Equal(new[] { "福州|鼓楼区", "无需下载", "无需下载", file }, offered);
                Assert.Equal(file, workspace.Document.Info.InformationFile);
                Assert.Equal(new[] { "0401031|410" }, workspace.Document.ListInfoPrice.Select(p => p.Bh + "|" + p.Price));
            }
            finally
            {
                // The whole store folder is deleted along with the catalogue and the file.
                System.IO.Directory.Delete(store, true);
            }
        }

        [Fact]
        public void TemplatesMend_MarksTheSavedTemplateOfTheRationsCodeAsSavedOver_TheOthersNot_AndRefreshesTheProjectsFees()
        {
            DocumentWorkspace workspace = WorkspaceRunnerTests.NewWorkspace();
            // A system-function item whose Func is template, with one chosen ration, A1-1.
            var system = new XmItem { BH = "TEMPLATE", MC = "模板", FunctionType = "系统功能", Func = "template", IsSelected = 1 };
            system.XmItems.Add(new DeItem { BH = "A1-1", MC = "挖土方", IsSelected = 1 });
            CatalogCommandsTests.Find(workspace, "单位1").XmItems.Add(system);
            // own matches the ration's code and starts not saved over. other starts saved over.
            var own = new RaldaZa.QD2013.TemplateCenter.TemplateInfoItem { ID = "A1-1", Name = "挖土方模板", IsSaveOver = false };
            var other = new RaldaZa.QD2013.TemplateCenter.TemplateInfoItem { ID = "B2-1", Name = "砌筑模板", IsSaveOver = true };
            // SaveMbItems belongs to a shared instance, so both entries are removed in finally.
            TemplateCate.Instance.SaveMbItems.AddRange(new[] { own, other });
            try
            {
                // Operation is called directly, without the analysis window.
                var error = new TemplatesError { Document = workspace.Document, Workspace = workspace, ErrType = 3, TempInfo = own, Ration = "A1-1" };
                Assert.True(error.Operation());
                Assert.True(own.IsSaveOver);
                // The mend leaves only the ration's template marked, so other's earlier mark is
                // cleared.
                Assert.False(other.IsSaveOver);
                Assert.True(error.IsSucess);
                // A successful mend sets ErrType to 0 and records success.
                Assert.Equal(0, error.ErrType);
                // The mend refreshes the project's fees, and the work log shows the refresh
                // message.
                Assert.True(error.Work.HasErrorOverProcess);
                Assert.Contains("开始刷新费用!", error.Work.Messages);
                Assert.True(workspace.Document.DirtyFlags.Dirty);
                // The mend finds the template item from the document.
                Assert.Same(system, error.XmItem);
            }
            finally
            {
                TemplateCate.Instance.SaveMbItems.Remove(own);
                TemplateCate.Instance.SaveMbItems.Remove(other);
            }
        }

        [Fact]
        public void TemplatesForm_ListsTheLibrarysTemplatesOfTheChosenRationAndPriceModel_OkRecordsSuccess_CancelCancle()
        {
            DocumentWorkspace workspace = WorkspaceRunnerTests.NewWorkspace();
            workspace.Document.Info = new TempleteInfo { FileType = "1", Year = "2024" };
            workspace.Document.DoubleStr = "";
            // AllTemplate is a shared list, so the two entries added here are removed in finally.
            var library = RaldaZa.QD2013.TemplateCenter.TemplateDataUtils.AllTemplate;
            var building = new RaldaZa.QD2013.TemplateCenter.TemplateInfoItem { Name = "房建-整体模板", Ration = "房屋建筑与装饰工程", Jsms = "整体建设", Jjlx = "一般计价" };
            var road = new RaldaZa.QD2013.TemplateCenter.TemplateInfoItem { Name = "市政模板", Ration = "市政工程", Jsms = "政府监管", Jjlx = "一般计价" };
            library.AddRange(new[] { building, road });
            try
            {
                using (var form = new RaldaZa.QD2013.QdViewShare.问题分析.NoTemplates { Document = workspace.Document })
                {
                    form.Init();
                    form.Show();
                    var templates = (ComboBox)form.Controls["cbxTemplates"];
                    // No template is offered until a price model is chosen.
                    Assert.Empty(templates.Items);
                    form.Controls["cbxPriceModel"].Text = "一般计价";
                    // Only the building template matches the chosen ration and price model, and it
                    // is listed and selected as 整体模板. The road template is left out.
                    Assert.Equal(new object[] { "整体模板" }, templates.Items.Cast<object>());
                    Assert.Equal("整体模板", templates.SelectedItem);
                    ((Button)form.Controls["btnOK"]).PerformClick();
                    // OK with a template selected sets the shared Success value.
                    Assert.Same(TemplatesError.Success, form.TemplatesError);
                }
                using (var form = new RaldaZa.QD2013.QdViewShare.问题分析.NoTemplates { Document = workspace.Document })
                {
                    form.Init();
                    form.Show();
                    ((Button)form.Controls["btnCancel"]).PerformClick();
                    // Cancel sets the shared Cancle value.
                    Assert.Same(TemplatesError.Cancle, form.TemplatesError);
                }
            }
            finally
            {
                library.Remove(building);
                library.Remove(road);
            }
        }

        [Fact]
        public void TemplateCheck_RunsInTheAnalysisOverTheChosenRationsOfATemplateItem_AndReportsNoneWhileNoneHasAProblemType()
        {
            DocumentWorkspace workspace = WorkspaceRunnerTests.NewWorkspace();
            var system = new XmItem { BH = "TEMPLATE", MC = "模板", FunctionType = "系统功能", Func = "template", IsSelected = 1 };
            system.XmItems.Add(new DeItem { BH = "A1-1", MC = "挖土方", IsSelected = 1 });
            CatalogCommandsTests.Find(workspace, "单位1").XmItems.Add(system);
            try
            {
                // Setting the calculation mode path turns on the template check inside the
                // analysis.
                CSettings.AddinSetting.QdtJsmsl = "清单计算模式.xml";
                Assert.Equal(new[] { "问题分析：没有发现问题" }, AnalysisRows(workspace));
                // The check leaves the template item's chosen ration A1-1 still marked selected
                // (1).
                Assert.Equal(new[] { "A1-1|1" }, system.XmChildren.Rations.Select(r => r.RationNO + "|" + r.IsSelected));
            }
            finally
            {
                CSettings.AddinSetting.QdtJsmsl = null;
            }
        }
    }
}
