/*
 * Drives the main window's 项目, 工具 and 审核 jobs the way a user reaches them. MainMenu.Click and
 * MainMenu.Invoke click an item or run a command, and they hand each form the job shows to a
 * callback. app.InvokeAction runs a command by its name and reports whether it ran. Each test that
 * needs a project builds it through NewProjectWithTwoItems, which also calculates it, so the
 * prices are in place before any job runs. MainMenu.Click returns what the job said as strings,
 * which the tests compare whole. Every test that opens a project closes its view and deletes its
 * temporary files in a finally block, so a failed assertion leaves no window or file behind.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The 项目, 工具 and 审核 jobs run as the main window runs them (its menu item, or for a command whose item
    /// the lock licenses, the command the item's click runs) on a project made by 新建工程 holding two bill items.
    /// </summary>
    public class ProjectAndToolsMenuTests
    {
        /// <summary>
        /// 文件 > 新建工程, then a sub-item work holding the wall (its cement under its ration A3-1) and the floor
        /// (its tiles its own line).
        /// </summary>
        private static DocumentWorkspace NewProjectWithTwoItems(AppWorkspace app, out XmItem wall, out XmItem floor)
        {
            DocumentWorkspace workspace = MainMenu.NewProject(app);
            // Each Add goes one level further down from the document; the catalog from the third
            // Add is the sub-item work that holds both bill items.
            GcCatalog fxgc = workspace.Document.Add().Add().Add();
            fxgc.Name = "分项1";
            // The wall has quantity 12 and its ration has quantity 12, with cement at 0.31 t and
            // 450. Per unit that is 0.31 × 450 = 139.5, the price the bid check later reports as
            // the exported one.
            wall = new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 12 };
            var ration = new DeItem { BH = "A3-1", MC = "砖墙 M5", SL = 12 };
            ration.HLItems.Add(new HLItem { BH = "0401031", MC = "水泥", DW = "t", DJ = 450, SL = 0.31, LB = "材料" });
            wall.XmItems.Add(ration);
            fxgc.XmItems.Add(wall);
            // The floor holds its line directly, with no ration: 1.02 × 60 = 61.2 per unit, or 612
            // for quantity 10.
            floor = new XmItem { BH = "011101001001", MC = "水泥砂浆楼地面", SL = 10 };
            floor.HLItems.Add(new HLItem { BH = "0501001", MC = "地砖", DW = "m2", DJ = 60, SL = 1.02, LB = "材料" });
            fxgc.XmItems.Add(floor);
            // The project is calculated here so that every test starts from priced items: the wall
            // is 1674 (12 × 139.5) and the floor 612, 2286 in all.
            workspace.CalcElement(workspace.Document);
            return workspace;
        }

        private static string TempPath(string name, string extension)
        {
            // The GUID, formatted "N" as 32 hex digits without hyphens, gives each call its own
            // file under the temp folder, so repeated or concurrent runs never share one.
            return Path.Combine(Path.GetTempPath(), "raldaza-" + name + "-" + Guid.NewGuid().ToString("N") + extension);
        }

        [Fact]
        public void BidCheck_ListsWhereTheOpenProjectDiffersFromTheSourceFile_AndAFileThatIsNoExchangeFileGetsAMessage()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            XmItem wall, floor;
            DocumentWorkspace workspace = NewProjectWithTwoItems(app, out wall, out floor);
            string source = TempPath("qb-source", ".xml");
            string wrong = TempPath("qb-wrong", ".xml");
            // This file is well-formed XML but not an exchange file; the second check reads it.
            File.WriteAllText(wrong, "<清单>no exchange file</清单>");
            Form form = null;
            try
            {
                // The source cost file is the project exported with the wall at 139.5 (导出业绩备案导则, whose item the lock hides); the
                // project then prices its cement at 430, the wall at 133.3.
                MainMenu.Invoke(app, "工程.导出业绩备案导则", f => ExchangeFileExportTests.AnswerOptions(f, source));
                ((HLItem)wall.XmItems[0].HLItems[0]).DJ = 430;
                // 清标检查 (项目 menu, toolbar): bound only when the lock licenses it; its click runs the command.
                Assert.True(app.InvokeAction("tsrBtnCheckProjectByQb1"));
                // The check window stays open after the command returns, so it is looked up among
                // the open forms; Single fails if it opened none or more than one.
                form = Application.OpenForms.Cast<Form>().Single(f => f is RaldaZa.QD2013.QDBusiness.投标检测.CheckProjectByQbForm);
                Assert.True(form.Visible);
                // Find with true searches nested containers as well, and Single makes a name that
                // is absent or repeated fail at once.
                Func<string, Control> control = name => form.Controls.Find(name, true).Single();
                // check loads one file through the form's open button, with the file dialog
                // answered. It then starts the check and returns the messages the check raised,
                // each closed as it appears.
                Func<string, List<string>> check = file =>
                {
                    using (MainWindowTests.AnswerFileDialog(file))
                        ((Button)control("btnOpenKzjXML")).PerformClick();
                    return WorkspaceCommandsTests.RunAnswered(() =>
                    {
                        ((Button)control("btnCheck")).PerformClick();
                        DateTime until = DateTime.Now.AddSeconds(20);
                        // The check is finished when the button reads 开始检测 again. DoEvents keeps
                        // the form's messages flowing meanwhile, and the 20-second limit ends the
                        // wait if that never happens.
                        while (control("btnCheck").Text != "开始检测" && DateTime.Now < until)
                            Application.DoEvents();
                    }, f => f.Close());
                };

                // Against its own export the project raises no message, and the result list holds
                // a single line, for the wall, carrying both prices.
                Assert.Empty(check(source));
                string line = Assert.Single(((ListBox)control("Word_chart")).Items.Cast<string>());
                Assert.True(line.Contains("综合单价不一致") && line.Contains("010401003001") && line.Contains("139.5") && line.Contains("133.3"), line);

                // A file that can't be read as an exchange file yields this one message, and the
                // earlier result line is cleared rather than kept.
                Assert.Equal(new[] { "提示 **: 检测失败：无法读取电子标书文件：" + wrong }, check(wrong));
                Assert.Empty(((ListBox)control("Word_chart")).Items);
            }
            finally
            {
                // form stays null when the check window never opened; closing it before the view
                // lets the project view close cleanly.
                if (form != null)
                    form.Close();
                ProjectFileJobsTests.CloseView(app, workspace);
                File.Delete(source);
                File.Delete(wrong);
            }
        }

        [Fact]
        public void Conversions_EachTurnsTheProjectOneWay_AndControlPriceMakesTheTenderCapCopy()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            XmItem wall, floor;
            DocumentWorkspace workspace = NewProjectWithTwoItems(app, out wall, out floor);
            string path = TempPath("convert", FileExtension.Document_Ex);
            Document document = workspace.Document;
            try
            {
                // Saving through miSave with the dialog answered gives the document a file name,
                // and 控制价 builds its copy's name from that name.
                using (MainWindowTests.AnswerFileDialog(path))
                    MainMenu.Click(app, "miSave", form => { });
                // The saved new project reports IsSqGc.
                Assert.True(document.IsSqGc());
                // No menu item names these commands; the command a bound item's click runs is run by name.
                var states = new List<bool>();
                // Each command runs twice. The second run of 编制转审核 leaves IsCheck true and the
                // second of 审核转编制 leaves it false, so each command goes one way instead of
                // toggling.
                foreach (string command in new[] { "工程.编制转审核", "工程.编制转审核", "工程.审核转编制", "工程.审核转编制" })
                {
                    Assert.True(app.InvokeAction(command));
                    states.Add(document.IsCheck);
                }
                Assert.Equal(new[] { true, true, false, false }, states);

                // 控制价 writes a copy at the saved path with "k" appended; the open document then
                // names that copy and reports IsKzjGc.
                Assert.True(app.InvokeAction("工程.控制价"));
                Assert.Equal(path + "k", document.FileName);
                Assert.True(document.IsKzjGc());
                Assert.True(File.Exists(path + "k"));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
                File.Delete(path);
                File.Delete(path + "k");
            }
        }

        [Fact]
        public void ProblemAnalysis_FindsThatTheNewProjectHasNoInformationPriceFile()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            XmItem wall, floor;
            DocumentWorkspace workspace = NewProjectWithTwoItems(app, out wall, out floor);
            try
            {
                var rows = new List<string>();
                // The job shows one form. The callback takes its title and each grid row, then
                // closes it so Click can return.
                MainMenu.Click(app, "tsmiWTFX", form =>
                {
                    rows.Add(form.Text);
                    // Skip(1) leaves out the first cell of each row, and the remaining cells are
                    // joined with "|".
                    rows.AddRange(((DataGridView)form.Controls["dataGridView1"]).Rows.Cast<DataGridViewRow>()
                        .Select(row => string.Join("|", row.Cells.Cast<DataGridViewCell>().Skip(1).Select(cell => cell.Value))));
                    form.Close();
                });
                // A fresh project has exactly one problem: no information price and machine-shift
                // file has been chosen.
                Assert.Equal(new[] { "问题分析：发现 1 个问题", "信息价文件|1|工程没有选择信息价与机械台班文件|处理" }, rows);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void CheckProject_OnTwoBillItemsAndTheirRationsTypedOnTheBillPage_TakesNoRationForABill_AndFindsTheRationAtMinusOne()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace;
            GcCatalog work;
            // The bill page of a new work, typed into as a user would type; each TypedBill call
            // adds a bill item together with its ration.
            var bill = ProjectWindowJobsTests.BillPageOfNewWork(app, out workspace, out work);
            IDocumentWorkspace shown = null;
            try
            {
                ProjectWindowJobsTests.TypedBill(bill, "010401003001", "实心砖墙", "12", "A4-1");
                XmItem floor = ProjectWindowJobsTests.TypedBill(bill, "011101001001", "水泥砂浆楼地面", "80", "A9-1");
                // The floor's ration quantity is typed as -1 in the SL column of the item tree.
                ConsumptionJobsTests.Type(bill.tlItems, bill.tlItems.FindNodeByTag(floor.XmItems.Single()), "SL", "-1");

                // The check's form is accepted with its OK button, and said holds every message
                // the job raised.
                List<string> said = MainMenu.Click(app, "一键检查ToolStripMenuItem", form => ((Button)form.Controls["btnOK"]).PerformClick());
                // The check may leave another document workspace active; if it differs from this
                // one, finally closes it too.
                shown = app.GetActiveDocumentWorkspace();

                // The wall's ration, with quantity 12, raises nothing, so A9-1 alone is reported,
                // for its negative quantity.
                Assert.Equal(new[] { "检查结果: A9-1 : 定额工程量为负" }, said);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
                if (shown != null && shown != workspace)
                    ProjectFileJobsTests.CloseView(app, shown);
            }
        }

        [Fact]
        public void AutoAdjust_MovesEveryItem_AndListsNothingAsNotAdjusted_WhereTheLinesSitUnderARation()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            XmItem wall, floor;
            DocumentWorkspace workspace = NewProjectWithTwoItems(app, out wall, out floor);
            try
            {
                // 12 × 0.31 × 450 + 10 × 1.02 × 60 = 2286, doubled.
                var shown = new List<string>();
                MainMenu.Click(app, "tsmiAutoAdjust", form =>
                {
                    shown.Add(form.GetType().Name);
                    if (form is RaldaZa.Framework.Common.InputBoxFrm)
                    {
                        // 4572 is 2 × 2286, the project's current total, so every line's price
                        // should double.
                        form.Controls.Find("txtValue", true).Single().Text = "4572";
                        var ok = (Button)form.Controls.Find("btnOK", true).Single();
                        // The click is posted to the input box's message queue, so it runs after
                        // the callback returns, once the box is waiting modally.
                        form.BeginInvoke(new MethodInvoker(ok.PerformClick));
                    }
                    else if (form is RaldaZa.QD2013.WorkSpace.Forms.AdjustResultSummaryForm)
                        ((Button)form.Controls.Find("btnApply", true).Single()).PerformClick();
                    else
                        form.Close();
                });
                // Exactly these two forms appear, in this order.
                Assert.Equal(new[] { "InputBoxFrm", "AdjustResultSummaryForm" }, shown);
                // Rounding to six places absorbs floating error from the scaling: 450 × 2 = 900
                // and 60 × 2 = 120. Both lines move, whether they sit under a ration or directly
                // on the item.
                Assert.Equal(900.0, Math.Round(((HLItem)((XmItem)wall.XmItems[0]).HLItems[0]).DJ, 6));
                Assert.Equal(120.0, Math.Round(((HLItem)floor.HLItems[0]).DJ, 6));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void ProjectInformationReport_SaysWhyNotWithoutInvestmentAmounts_AndReportsTheAmountOverThem()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            XmItem wall, floor;
            DocumentWorkspace workspace = NewProjectWithTwoItems(app, out wall, out floor);
            // The report goes to a fixed path under the program's folder, so it is deleted both
            // before and after the test.
            string report = Path.Combine(Application.StartupPath, "SystemData", "ProjectChg", "Dzzb");
            File.Delete(report);
            try
            {
                // Without Tzje on the bill items, the job says why it can't proceed and writes no
                // file.
                Assert.Equal(new[] { "提示: 工程的清单没有投资金额（Tzje），无法生成工程信息报告。" }, MainMenu.Click(app, "工程信息报告ToolStripMenuItem"));
                Assert.False(File.Exists(report));

                // Investment amounts come with a project file that carries them: the project's amount over their sum.
                wall.SetField("Tzje", 1000);
                floor.SetField("Tzje", 500);
                // Once 1000 and 500 are set, the job writes the report and names its path.
                Assert.Equal(new[] { "提示: 工程信息报告已生成：" + report }, MainMenu.Click(app, "工程信息报告ToolStripMenuItem"));
                // 2286 (the wall 1674, the floor 612) over 1500.
                Assert.Contains("日期p1.52Drawing", File.ReadAllText(report));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
                File.Delete(report);
            }
        }

        [Fact]
        public void Calculator_FromTheToolsMenu_WorksOutTheExpressionTyped()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            string result = null;
            MainMenu.Click(app, "miSystemCalc", form =>
            {
                // The × sign is read as multiplication: 12 × 0.31 + 2 = 5.72.
                form.Controls["txtExpression"].Text = "12×0.31+2";
                ((Button)form.Controls["btnCalc"]).PerformClick();
                result = form.Controls["lblResult"].Text;
                form.Close();
            });
            // Contains is used because the label may hold text around the result.
            Assert.Contains("5.72", result);
        }
    }
}
