/*
 * Drives the audit tools end to end through the main window. The 审核报告 menu item opens the
 * GcshFrmV2 window. Its start button reads a saved sent project and compares it, bill item by bill
 * item, with the open audited project. GenerateAuditReportFrm writes a Word report from the sent
 * and audited totals kept in each item. The tests reach the window's controls through its instance
 * fields by reflection and answer file dialogs and message boxes through shared helpers. Each test
 * closes the projects and deletes the files it made in finally blocks, so the shared app is left
 * as it was found.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.WorkSpace.Forms;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// 审核报告: the audit window (GcshFrmV2) over the open project, the audited one, compares it with
    /// the sent project's file the user picks, bill item by bill item.
    /// </summary>
    public class AuditReportTests
    {
        /// <summary>
        /// Reads an instance field of owner by name, public or not, and casts it to T. GetField
        /// returns null for an unknown name, so a renamed field surfaces here as a
        /// NullReferenceException. Private fields declared on a base type are not found this way.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        [Fact]
        public void AuditReport_ComparesTheSentProjectsFileWithTheOpenProject_AndShowsWhatTheAuditChanged()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            string sentPath = TemplateProjectTests.NewPath("sent");
            // The sent project is built and saved first, so its file exists on disk before the
            // audit window asks for it.
            DocumentWorkspace sent = ProjectCalculationTests.NewProjectWithItems(out GcCatalog sentUnit);
            DocumentWorkspace audited = null;
            try
            {
                ProjectCalculationTests.Item(sentUnit, "010101001001", 10, 2, "人工", 0.5, 100.0);
                ProjectCalculationTests.Item(sentUnit, "010101002001", 4, 4, "人工", 1.0, 120.0);
                // The save dialog is answered with sentPath. DoSave must report success, or the
                // comparison later would have no sent file to read.
                using (MainWindowTests.AnswerFileDialog(sentPath))
                    Assert.True(sent.DoSave(true));

                // The audit: the first item's quantity up by 2, the second dropped, a third added.
                audited = ProjectCalculationTests.NewProjectWithItems(out GcCatalog unit);
                // Against the sent project, this item goes from quantity 10 to 12 and from total
                // 100 to 120. 010101002001 is left out, so it counts as deleted. 010101003001 is
                // new, with a total of 30.
                ProjectCalculationTests.Item(unit, "010101001001", 12, 2.4, "人工", 0.5, 100.0);
                ProjectCalculationTests.Item(unit, "010101003001", 1, 1, "人工", 1.0, 30.0);
                // The audited document is calculated before the window opens, so the totals it
                // compares are current.
                app.DataProvider.DoCalcDocumentEx(audited.Document);

                var rows = new List<string>();
                var cards = new List<string>();
                // Click passes each form the menu item opens to the callback and returns the
                // messages shown meanwhile; the second test reads its 请先打开工程 message from the same
                // list.
                List<string> shown = MainMenu.Click(app, "审核报告toolStripMenuItem7", form =>
                {
                    // Other forms opened on the way are left alone; only the audit window is
                    // driven.
                    if (form.GetType().Name != "GcshFrmV2")
                        return;
                    // The start button asks for the sent file, and the dialog is answered with the
                    // saved path while the click runs.
                    using (MainWindowTests.AnswerFileDialog(sentPath))
                        Field<Button>(form, "_btnStartCheck").PerformClick();
                    var view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(form, "_gridView");
                    // Rows are read in grid order, so the expected order below (raised, new,
                    // deleted) is the order the grid holds them in.
                    for (int i = 0; i < view.RowCount; i++)
                    {
                        var row = (SmartAuditProjectCheckItem)view.GetRow(i);
                        rows.Add(string.Join(" ", row.QDBH, row.SQGCL, row.GCL, row.QtyDiff, row.SQHJ, row.SHHJ, row.SHZJ, row.Result));
                    }
                    // Only cards 1, 3, 4 and 5 are read. Each card's Value carries its label
                    // together with its figure, as the expected strings show.
                    foreach (string card in new[] { "_metricCard1", "_metricCard3", "_metricCard4", "_metricCard5" })
                        cards.Add(Field<MetricCard>(form, card).Value);
                    form.Close();
                });

                // A successful comparison must raise no message box.
                Assert.Empty(shown);
                // Each row joins QDBH, SQGCL, GCL, QtyDiff, SQHJ, SHHJ, SHZJ and Result in turn.
                // For the raised item, 12 − 10 = 2 and 120 − 100 = 20. The new one runs 0 → 1 and
                // 0 → 30. The dropped one runs 4 → 0 and 480 → 0, giving −4 and −480.
                Assert.Equal(new[]
                {
                    "010101001001 10 12 2 100 120 20 核增",
                    "010101003001 0 1 1 0 30 30 审定新增",
                    "010101002001 4 0 -4 480 0 -480 审定删除",
                }, rows);
                // 送审金额 580 is the sent totals, 100 + 480. 增减金额 −430 is 20 + 30 − 480. 核增 counts
                // the raised and the new item, and 核减 counts the deleted one.
                Assert.Equal(new[] { "送审金额 580", "增减金额 -430", "核增 2 项", "核减 1 项" }, cards);
            }
            finally
            {
                // Both projects are closed even when an assertion fails. audited stays null if
                // building it threw, hence the check.
                ProjectFileJobsTests.CloseView(app, sent);
                if (audited != null)
                    ProjectFileJobsTests.CloseView(app, audited);
                File.Delete(sentPath);
            }
        }

        [Fact]
        public void AuditReport_TellsTheUserThatASentFileIsNoProject_AndAsksForAProjectWhenNoneIsOpen()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            string notProject = TemplateProjectTests.NewPath("not-a-project");
            // The file exists but holds plain text, so reading it as a sent project has to fail
            // with a message.
            File.WriteAllText(notProject, "送审工程");
            DocumentWorkspace workspace = MainMenu.NewProject(app);
            try
            {
                var told = new List<string>();
                MainMenu.Click(app, "审核报告toolStripMenuItem7", form =>
                {
                    using (MainWindowTests.AnswerFileDialog(notProject))
                        told.AddRange(WorkspaceCommandsTests.RunAnswered(() => Field<Button>(form, "_btnStartCheck").PerformClick(), f => f.Close()));
                    form.Close();
                });
                // The single expected message starts with 审核报告: and names the rejected path.
                Assert.Equal(new[] { "审核报告: 送审工程无法打开：" + notProject + " 不是工程文件" }, told);

                // The save prompt on close is answered No, so nothing is written and the app is
                // left with no open document.
                MainMenu.Click(app, "miClose", box: DialogResult.No);
                Assert.Empty(app.Cast<IDocumentWorkspace>());
                // With nothing open, the menu item only shows a message. No callback is given,
                // since no form is expected.
                Assert.Equal(new[] { "审核报告: 请先打开工程。" }, MainMenu.Click(app, "审核报告toolStripMenuItem7"));
            }
            finally
            {
                // After miClose the workspace has no document, so null is passed to CloseView
                // instead of the already closed view.
                ProjectFileJobsTests.CloseView(app, workspace.Document == null ? null : workspace);
                File.Delete(notProject);
            }
        }

        [Fact]
        public void GenerateAuditReport_WritesTheProjectsSentAndAuditedTotalsIntoTheReport()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = ProjectCalculationTests.NewProjectWithItems(out GcCatalog unit);
            // A fresh folder name under the temp path. The test never creates it; the report step
            // makes reportTmp inside it.
            string folder = Path.Combine(Path.GetTempPath(), "auditreport" + System.Guid.NewGuid().ToString("N"));
            try
            {
                XmItem first = ProjectCalculationTests.Item(unit, "010101001001", 12, 2.4, "人工", 0.5, 100.0);
                XmItem second = ProjectCalculationTests.Item(unit, "010101002001", 4, 4, "人工", 1.0, 120.0);
                app.DataProvider.DoCalcDocumentEx(workspace.Document);
                // The sent amounts (送审) kept in each item's 审前 store: 100 and 520 against the audited 120 and 480.
                first.UseSQ().HJ = 100;
                second.UseSQ().HJ = 520;
                // The report's location follows the project's file name, so pointing that name
                // into folder keeps the output where the test can find and delete it.
                workspace.Document.FileName = Path.Combine(folder, "工程" + FileExtension.Document_Ex);

                // The dialog is shown modally. While it is up, the callback ticks chkShowJeDw and
                // presses OK.
                DialogJobsTests.RunAnswered<RaldaZa.QD2013.编制说明.GenerateAuditReportFrm>(
                    () => new RaldaZa.QD2013.编制说明.GenerateAuditReportFrm(workspace).ShowDialog(),
                    form =>
                    {
                        ((CheckBox)form.Controls.Find("chkShowJeDw", true)[0]).Checked = true;
                        ((Button)form.Controls.Find("btnOk", true)[0]).PerformClick();
                    });

                string report = Path.Combine(folder, "reportTmp", "审核报告.docx");
                string text;
                // Tables and paragraphs are flattened to text, one element per line, so the
                // assertions can search the whole report at once.
                using (var stream = File.OpenRead(report))
                    text = string.Join("\n", new NPOI.XWPF.UserModel.XWPFDocument(stream).BodyElements.Select(e =>
                        e is NPOI.XWPF.UserModel.XWPFTable t ? t.Text : ((NPOI.XWPF.UserModel.XWPFParagraph)e).Text));
                // Producing the report must leave the items' audited totals as they were.
                Assert.Equal(new double[] { 120, 480 }, new[] { first.HJ, second.HJ });
                // Traced: 100 + 520 = 620 sent and 120 + 480 = 600 audited. The first item gives
                // 120 − 100 = 20 核增, and the second gives 520 − 480 = 40 核减.
                Assert.Contains("送审金额 620.00，审定金额 600.00，核增 20.00，核减 40.00", text);
                Assert.Contains("清单010101001001", text);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
                // folder exists only if the report was written, hence the check.
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
            }
        }
    }
}
