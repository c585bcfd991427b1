/*
 * Drives the valuation-centre settings window as a user would: each test builds two projects with
 * Projects, fills the window with RefreshData, shows it, then sets combo boxes and clicks buttons
 * found by their designer names. The asserts read the window's DialogResult, its
 * _projectListModels and the very list passed to the constructor, so changes the window makes to
 * the caller's objects are seen directly. Message boxes raised during a click are answered by
 * RunClosingMessages, whose timer closes them while the click's modal loop runs. The last test
 * writes a SQLite file under the resource path and deletes it again in every outcome.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using GcZjZbApp.AnalyzeReport.Forms;
using RaldaZa.QD2013.Model.Analyze;
using RaldaZa.UIControl;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The window that sets the valuation-centre information of the projects read from a tender file (SetJzzForm):
    /// its project list filled, answered as a user does, and what OK leaves in the projects.
    /// </summary>
    public class ValuationCenterSettingsFormTests
    {
        /// <summary>
        /// Searches every nested control, not just direct children; Single throws when the name is
        /// missing or occurs twice, so a renamed or duplicated designer control fails the test
        /// here, and the cast throws when the control has another type.
        /// </summary>
        private static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Both projects share category, use and an empty QDYJ but differ in name, speciality
        /// (安装/土建) and budget type (概算/预算). secondRegion sets only the second project's GCSZD: "南京"
        /// makes the regions match, any other value gives the mixed-region case.
        /// </summary>
        private static List<ProjectListModel> Projects(string secondRegion)
        {
            return new List<ProjectListModel>
            {
                new ProjectListModel { GCMC = "1#住宅楼", GCZY = "安装", BZLX = "概算", JZLB = "市政工程", JZYT = "道路", GCSZD = "南京", QDYJ = "" },
                new ProjectListModel { GCMC = "2#住宅楼", GCZY = "土建", BZLX = "预算", JZLB = "市政工程", JZYT = "道路", GCSZD = secondRegion, QDYJ = "" },
            };
        }

        /// <summary>Clicks the OK of each message box shown while the action runs; the texts shown are returned.</summary>
        private static List<string> RunClosingMessages(System.Action run)
        {
            // Filled from the timer's ticks and returned once run has finished, in the order the
            // boxes appeared.
            var texts = new List<string>();
            // A Windows Forms timer ticks on the UI thread and keeps ticking while a modal message
            // box pumps messages, which is the only time such a box exists; the using ends it as
            // soon as run returns, so no later box is answered.
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    // Message boxes are recognised by the type name "MessageBoxForm" and
                    // visibility; any other open form is ignored.
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                    if (box == null) return;
                    // The shown text is read from the box's non-public instance field msgbox_text
                    // through reflection.
                    texts.Add((string)box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(box));
                    // Clicks the first button in the box's control collection, which for a
                    // one-button box is its OK.
                    box.Controls.OfType<Button>().First().PerformClick();
                };
                timer.Start();
                run();
            }
            return texts;
        }

        [Fact]
        public void SetForAll_ThenOK_GivesEveryProjectTheChosenSpecialityCategoryAndBudgetType_AndTheDialogAnswersOK()
        {
            var projects = Projects("南京");
            using (var form = new SetJzzForm(@"C:\模板\城市道路工程.xml", projects))
            {
                // The list given to the constructor is given again here; only after RefreshData
                // does the tree show the projects.
                form.RefreshData(projects);
                form.Show();
                var tree = Find<cxTreeListPlus>(form, "tlErrorInfo");
                // treeListColumn3 shows the project names, in the order of the list.
                Assert.Equal(new[] { "1#住宅楼", "2#住宅楼" }, tree.Nodes.Cast<TreeListNode>().Select(n => n.GetDisplayText(tree.Columns["treeListColumn3"])));

                Find<ComboBox>(form, "Gczy").Text = "建筑工程";
                Find<ComboBox>(form, "Jjms").Text = "房屋建筑与装饰工程";
                Find<ComboBox>(form, "Bzlx").Text = "预算";
                // button2 puts the three chosen values on every project; button1 is OK.
                Find<Button>(form, "button2").PerformClick();
                Find<Button>(form, "button1").PerformClick();

                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal(new[] { "1#住宅楼", "2#住宅楼" }, form._projectListModels.Select(p => p.GCMC));
                Assert.All(form._projectListModels, p =>
                {
                    Assert.Equal("建筑工程", p.GCZY);
                    Assert.Equal("房屋建筑与装饰工程", p.JZLB);
                    Assert.Equal("预算", p.BZLX);
                    // After OK every project's JZYT holds the path given to the constructor,
                    // replacing the "道路" it started with.
                    Assert.Equal(@"C:\模板\城市道路工程.xml", p.JZYT);
                });
                // The first project started with 概算, so this shows the window writes the chosen
                // budget type into the caller's own project objects, down to MainObject.
                Assert.Equal("预算", (string)projects[0].MainObject["BZLX"]);
            }
        }

        [Fact]
        public void OK_WithProjectsOfDifferentRegions_IsRefusedWithAMessage_AndTheWindowStaysOpen()
        {
            // "苏州" makes the two projects' regions differ while their specialities differ too.
            var projects = Projects("苏州");
            using (var form = new SetJzzForm(@"C:\模板\道路.xml", projects))
            {
                form.RefreshData(projects);
                form.Show();
                // The first OK is refused for the differing specialities (安装 against 土建) before
                // the region is looked at.
                List<string> shown = RunClosingMessages(() => Find<Button>(form, "button1").PerformClick());

                Assert.Contains("专业名称不相同，无法继续操作！", shown);
                Assert.Equal(DialogResult.None, form.DialogResult);
                Assert.True(form.Visible);

                // Once button2 has given both projects the same speciality and budget type, the
                // next OK is refused for the regions instead, so the checks run in that order.
                Find<ComboBox>(form, "Gczy").Text = "建筑工程";
                Find<ComboBox>(form, "Bzlx").Text = "预算";
                Find<Button>(form, "button2").PerformClick();
                shown = RunClosingMessages(() => Find<Button>(form, "button1").PerformClick());
                Assert.Contains("计价地区不相同，无法继续操作！", shown);
                Assert.Equal(DialogResult.None, form.DialogResult);
            }
        }

        [Fact]
        public void FeatureFilter_OnTheFocusedProject_CancelChangesNothing_OKWritesTheEnteredRuleIntoTheFocusedCell()
        {
            var projects = Projects("南京");
            using (var form = new SetJzzForm(@"C:\模板\道路.xml", projects))
            {
                form.RefreshData(projects);
                form.Show();
                var tree = Find<cxTreeListPlus>(form, "tlErrorInfo");
                // The filter writes into the focused cell, so the second project's row and
                // treeListColumn1 are focused first.
                tree.FocusedNode = tree.Nodes[1];
                tree.FocusedColumn = tree.Columns["treeListColumn1"];

                // button5 opens a QDFilterForm; the callback types a rule into txt7 and answers
                // Cancel.
                DialogJobsTests.RunAnswered<QDFilterForm>(() => Find<Button>(form, "button5").PerformClick(), filter =>
                {
                    filter.Controls["txt7"].Text = "GB50500-2013";
                    ((Button)filter.Controls["btnCancel"]).PerformClick();
                });
                Assert.Equal("2#住宅楼", projects[1].GCMC);
                // After Cancel the focused cell is still empty and the project's name is
                // unchanged.
                Assert.Null(tree.Nodes[1].GetValue(tree.Columns["treeListColumn1"]));

                DialogJobsTests.RunAnswered<QDFilterForm>(() => Find<Button>(form, "button5").PerformClick(), filter =>
                {
                    filter.Controls["txt7"].Text = "GB50500-2013";
                    ((Button)filter.Controls["btnOK"]).PerformClick();
                });
                // After OK the typed rule is in the focused cell only; the first row's cell stays
                // null.
                Assert.Equal("GB50500-2013", tree.Nodes[1].GetValue(tree.Columns["treeListColumn1"]));
                Assert.Null(tree.Nodes[0].GetValue(tree.Columns["treeListColumn1"]));
            }
        }

        [Fact]
        public void BatchPage_OKKeepsTheEnteredLimitsForTheNextTime_CancelKeepsTheOldOnes()
        {
            using (var form = new SetJzzForm(@"C:\模板\道路.xml", Projects("南京")))
            {
                form.Show();
                // button3 opens a SetJzpcForm; the callback enters both limits and confirms with
                // its button1.
                DialogJobsTests.RunAnswered<SetJzpcForm>(() => Find<Button>(form, "button3").PerformClick(), page =>
                {
                    page.Controls.Find("pcup", true).Single().Text = "1.5";
                    page.Controls.Find("pcdown", true).Single().Text = "0.5";
                    ((Button)page.Controls.Find("button1", true).Single()).PerformClick();
                });
                // The confirmed limits are kept in the static CommonBaseMethods.PczUp and PczDown,
                // so they persist for the rest of the test process.
                Assert.Equal(new[] { 1.5, 0.5 }, new[] { CommonBaseMethods.PczUp, CommonBaseMethods.PczDown });

                DialogJobsTests.RunAnswered<SetJzpcForm>(() => Find<Button>(form, "button3").PerformClick(), page =>
                {
                    // Reopening the page shows the kept upper limit, which shows the page loads
                    // from those statics.
                    Assert.Equal("1.5", page.Controls.Find("pcup", true).Single().Text);
                    page.Controls.Find("pcup", true).Single().Text = "9";
                    ((Button)page.Controls.Find("btnAutoCheck", true).Single()).PerformClick();
                });
                // Closing through btnAutoCheck drops the typed 9 and leaves the kept 1.5.
                Assert.Equal(1.5, CommonBaseMethods.PczUp);
            }
        }

        [Fact]
        public void ProjectList_WithTheSpecialtyDataInstalled_MakesTheCategoryColumnEditable_WithoutItLeavesItAsDesigned()
        {
            // The data file the window looks for: data/sys/Specialty.db under the resource path.
            string folder = System.IO.Path.Combine(CommonBaseMethods.ResourcePath(), "data", "sys");
            string file = System.IO.Path.Combine(folder, "Specialty.db");
            var projects = Projects("南京");
            using (var form = new SetJzzForm(@"C:\模板\道路.xml", projects))
            {
                form.RefreshData(projects);
                // Before the file is written the category column has no editor; this holds only
                // while no Specialty.db exists there.
                Assert.Null(Find<cxTreeListPlus>(form, "tlErrorInfo").Columns["treeListColumn7"].ColumnEdit);
            }

            // CreateDirectory does nothing when the folder exists; the folder is left behind
            // afterwards, only the file is removed.
            System.IO.Directory.CreateDirectory(folder);
            try
            {
                System.Data.SQLite.SQLiteConnection.CreateFile(file);
                using (var connection = new System.Data.SQLite.SQLiteConnection("Data Source=" + file))
                {
                    connection.Open();
                    // One table qd_zgzdsfytlx with three rows, where each row's f_kindid is the
                    // F_ID of the row before (0, 1, 2) and f_type rises 2, 3, 4.
                    using (var command = new System.Data.SQLite.SQLiteCommand("create table qd_zgzdsfytlx (F_ID integer, F_Code text, F_KindName text, f_type integer, f_kindid integer, F_order integer);" +
                        "insert into qd_zgzdsfytlx values (1, '01', '居住建筑', 2, 0, 1);" +
                        "insert into qd_zgzdsfytlx values (2, '0101', '住宅', 3, 1, 1);" +
                        "insert into qd_zgzdsfytlx values (3, '010101', '建筑工程', 4, 2, 1);", connection))
                    {
                        command.ExecuteNonQuery();
                    }
                }
                // Pooled connections can keep the file open after the using ends; clearing the
                // pools releases it before the window reads the file.
                System.Data.SQLite.SQLiteConnection.ClearAllPools();

                using (var form = new SetJzzForm(@"C:\模板\道路.xml", projects))
                {
                    form.RefreshData(projects);
                    var editor = Find<cxTreeListPlus>(form, "tlErrorInfo").Columns["treeListColumn7"].ColumnEdit;
                    // With the data present the column gets a text editor that is not read-only.
                    Assert.IsType<DevExpress.XtraEditors.Repository.RepositoryItemTextEdit>(editor);
                    Assert.False(editor.ReadOnly);
                }
            }
            finally
            {
                // Cleared again so the connections the window opened let go of the file before
                // File.Delete.
                System.Data.SQLite.SQLiteConnection.ClearAllPools();
                System.IO.File.Delete(file);
            }
        }
    }
}
