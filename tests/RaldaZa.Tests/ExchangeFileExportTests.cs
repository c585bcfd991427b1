/*
 * Drives the main window's export commands on a small project holding a wall bill item and checks
 * the files they write. Each test answers the 导出选项 dialog with a fresh temp path and any other
 * dialog with OK or Cancel, collects the messages the command shows, then reads the file back
 * through QB's ParseService or as raw XML. AnswerOptions, RunExport and ClickExport share one way
 * of answering, and NewPath gives each export its own file. Every finally block closes the
 * project's view and deletes the written file and its .xls workbook, so tests do not see each
 * other's output.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using QB.Model.FJ;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The exchange-file exports (工程.导出业绩备案导则 ...) run on a project open in the main window:
    /// the options dialog is answered with the file, and the file written is read back as the bid
    /// evaluation reads exchange files (ParseService).
    /// </summary>
    public class ExchangeFileExportTests
    {
        /// <summary>
        /// Fails the test if handed any dialog other than the export options; only direct child
        /// controls are searched, so the path box and OK button must sit on the form itself.
        /// </summary>
        internal static void AnswerOptions(Form form, string path)
        {
            Assert.Equal("导出选项", form.Text);
            ((TextBox)form.Controls.Find("txtSavePath", false).Single()).Text = path;
            ((Button)form.Controls.Find("btnOK", false).Single()).PerformClick();
        }

        [Fact]
        public void PerformanceRecordExport_WritesTheProjectsBillItemsUnderTheirUnitAndSection_AsAnExchangeFileReadBack()
        {
            // The menu item's control name, and the BZLB value the written file must carry.
            const string menuItem = "导出业绩备案导则ToolStripMenuItem", kind = "业绩备案导则";
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = WorkspaceCommandsTests.ProjectWithWall(app, new HLItem { BH = "0401031", MC = "水泥", DW = "t", DJ = 450, SL = 0.31 });
            string path = Path.Combine(Path.GetTempPath(), "raldaza-yjba-" + System.Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                // 导出业绩备案导则 is shown only when the lock licenses its sub-system: its command runs as its click would.
                ToolStripItem exportItem = MainMenu.Item(app, menuItem);
                // An item hidden for want of a license is not Available to click, so its Tag, the
                // command's name, is invoked directly with the same answer; either way the result
                // is the list of messages shown.
                List<string> shown = exportItem.Available
                    ? MainMenu.Click(app, menuItem, form => AnswerOptions(form, path))
                    : MainMenu.Invoke(app, (string)exportItem.Tag, form => AnswerOptions(form, path));
                // Exactly one message is shown: the success prompt naming the file, with no
                // warning or error beside it.
                Assert.Equal(new[] { "提示: " + kind + "导出成功：" + path }, shown);

                // The file is read typed as GCZJWJ, so its project name, kind, unit, section and
                // bill item can be checked field by field.
                GCZJWJ file = ParseService.ReadFromDocument<GCZJWJ>(path);
                Assert.Equal("教学楼", file.GCMC);
                Assert.Equal(kind, file.BZLB);
                // Assert.Single both checks that there is one unit and returns it for the next
                // check.
                DWGC unit = Assert.Single(file.DWGC);
                Assert.Equal("单位1", unit.DWGCMC);
                FBGC section = Assert.Single(unit.FBGC);
                Assert.Equal("分项1", section.FBGCMC);
                QDXM item = Assert.IsType<QDXM>(Assert.Single(section.Items));
                Assert.Equal("010401003001", item.XMBM);
                Assert.Equal("实心砖墙", item.XMMC);
                // The wall's quantity of 12 comes back as a decimal.
                Assert.Equal(12m, item.GCSL);

                // Parsing the whole file as the bid evaluation does must also succeed, not only
                // the typed read.
                Assert.NotNull(new ParseService().Parse(path));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
                File.Delete(path);
            }
        }

        [Fact]
        public void PerformanceRecordExport_Cancelled_WritesNoFile()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = WorkspaceCommandsTests.ProjectWithWall(app);
            string path = Path.Combine(Path.GetTempPath(), "raldaza-yjba-" + System.Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                // Its item is shown only when the lock licenses the 业绩备案 sub-system.
                List<string> shown = MainMenu.Invoke(app, "工程.导出业绩备案导则", form =>
                {
                    ((TextBox)form.Controls.Find("txtSavePath", false).Single()).Text = path;
                    ((Button)form.Controls.Find("btnCancel", false).Single()).PerformClick();
                });
                // A cancelled options dialog shows no message and leaves the chosen path
                // unwritten.
                Assert.Empty(shown);
                Assert.False(File.Exists(path));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        private static string NewPath()
        {
            // Each call gets its own GUID, so every export writes its own file.
            return Path.Combine(Path.GetTempPath(), "raldaza-fjdz-" + System.Guid.NewGuid().ToString("N") + ".xml");
        }

        /// <summary>
        /// Answers the export's dialogs as a user: the options with the file, the bid-evaluation
        /// options and the tender bill's confirmation with OK; returns the dialogs' titles in turn.
        /// </summary>
        private static List<string> RunExport(string command, DocumentWorkspace workspace, string path, List<string> dialogs)
        {
            // Every dialog's title is recorded before it is answered, so a test can check which
            // dialogs appeared and in what order.
            return WorkspaceCommandsTests.RunAnswered(() => CatalogCommandsTests.Run(command, workspace), form =>
            {
                dialogs.Add(form.Text);
                // The options dialog gets the path through AnswerOptions, which also checks the
                // title. Any other dialog must have a direct btnOK child, or Single fails the
                // test.
                if (form.Text == "导出选项")
                    AnswerOptions(form, path);
                else
                    ((Button)form.Controls.Find("btnOK", false).Single()).PerformClick();
            });
        }

        [Fact]
        public void ExportGuideline_WritesTheExchangeFileAndTheReportsWorkbookBesideIt()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = WorkspaceCommandsTests.ProjectWithWall(app);
            string path = NewPath();
            try
            {
                var dialogs = new List<string>();
                List<string> shown = RunExport("工程.导出导则", workspace, path, dialogs);
                // The guideline export asks for nothing but the options.
                Assert.Equal(new[] { "导出选项" }, dialogs);
                Assert.Equal(new[] { "提示: 福建建设工程造价电子数据资源交换导则导出成功：" + path }, shown);
                GCZJWJ file = ParseService.ReadFromDocument<GCZJWJ>(path);
                // The guideline kind is written as yslclj with version G2017.
                Assert.Equal("yslclj", file.BZLB);
                Assert.Equal("G2017", file.VER);
                Assert.Equal(new[] { "010401003001" }, file.DWGC.SelectMany(u => u.FBGC).SelectMany(f => f.Items).Cast<QDXM>().Select(q => q.XMBM));
                // The reports workbook goes beside the exchange file, under the same name with
                // .xls, and must not be empty.
                Assert.True(new FileInfo(Path.ChangeExtension(path, ".xls")).Length > 0);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
                File.Delete(path);
                File.Delete(Path.ChangeExtension(path, ".xls"));
            }
        }

        /// <summary>
        /// The priced cement line that both bill items get; DJ 480 is the unit price the priced
        /// kinds must write back.
        /// </summary>
        private static readonly RaldaZa.QD2013.QDCommon.XXJMaterial Cement = new RaldaZa.QD2013.QDCommon.XXJMaterial { BH = "0401031", MC = "水泥", DW = "t", LB = "材料", DJ = 480 };

        /// <summary>
        /// Clicks the export's menu item, answering its forms as a user: the options with the file, the others with OK
        /// (a file dialog is left to the file dialog's answer).
        /// </summary>
        private static List<string> ClickExport(AppWorkspace app, string item, string path, List<string> dialogs = null)
        {
            return MainMenu.Click(app, item, form =>
            {
                if (dialogs != null)
                    dialogs.Add(form.Text);
                // Unlike RunExport, a dialog with no btnOK is left alone because Find returns
                // nothing to click, so a file dialog answered by AnswerFileDialog is not
                // disturbed.
                if (form.Text == "导出选项")
                    AnswerOptions(form, path);
                else
                    foreach (Button ok in form.Controls.Find("btnOK", false).OfType<Button>())
                        ok.PerformClick();
            });
        }

        /// <summary>
        /// 文件 > 导出 > 导出福建省电子数据交换导则 > … and 导出为定额计价, on a project built in its window: two bill items,
        /// each with a ration (工程量 3 and 2) whose cement line is typed on 消耗量 (0.2 and 0.5 a unit). Each kind's file,
        /// read back by QB's ParseService, holds what its kind names: prices but for the published bill lists, the
        /// rations under their items for 含定额 and 定额计价; the unit's cement once, at 0.2 × 3 + 0.5 × 2.
        /// </summary>
        [Fact]
        public void GuidelineKinds_OfAProjectBuiltInItsWindow_WriteWhatTheirKindHolds()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace;
            GcCatalog work;
            var bill = ProjectWindowJobsTests.BillPageOfNewWork(app, out workspace, out work);
            var paths = new List<string>();
            try
            {
                // Each typed bill gets its ration and then a cement line: the wall has quantity 3
                // with 0.2 cement a unit, and 垫层 has quantity 2 with 0.5 a unit.
                XmItem wall = ProjectWindowJobsTests.TypedBill(bill, "010401003001", "实心砖墙", "3", "A4-1");
                ProjectWindowJobsTests.PricedLine(bill, Cement, "0.2", "480");
                ProjectWindowJobsTests.TypedBill(bill, "010501001001", "垫层", "2", "A5-1");
                ProjectWindowJobsTests.PricedLine(bill, Cement, "0.5", "480");
                // The wall must be priced before export, or the priced and unpriced kinds could
                // not be told apart.
                Assert.True(wall.DJ > 0);

                // Each row holds the menu item, the BZLB written, whether prices are written,
                // whether rations are written under items, and the dialogs in the order they
                // appear.
                var kinds = new[]
                {
                    new object[] { "投标报价ToolStripMenuItem", "yslv1", true, false, new[] { "导出选项", "清标选项" } },
                    new object[] { "招标控制价公布用ToolStripMenuItem", "yslv2", true, false, new[] { "导出选项", "清标选项" } },
                    new object[] { "预算造价评标用ToolStripMenuItem", "yslv3", true, false, new[] { "导出选项", "清标选项" } },
                    new object[] { "招标清单公布用ToolStripMenuItem", "yslv4", false, false, new[] { "导出选项", "招标清单确认", "清标选项" } },
                    new object[] { "招标清单含定额公布用ToolStripMenuItem", "yslv5", false, true, new[] { "导出选项", "招标清单确认", "清标选项" } },
                    new object[] { "导出为定额计价ToolStripMenuItem", "导出为定额计价", true, true, new[] { "导出选项" } },
                };
                foreach (object[] kind in kinds)
                {
                    string path = NewPath();
                    paths.Add(path);
                    var dialogs = new List<string>();
                    List<string> shown = ClickExport(app, (string)kind[0], path, dialogs);
                    // The dialog order must match exactly; the bill-list kinds add 招标清单确认 between
                    // the options and 清标选项.
                    Assert.Equal((string[])kind[4], dialogs);
                    Assert.EndsWith("导出成功：" + path, Assert.Single(shown));

                    GCZJWJ file = ParseService.ReadFromDocument<GCZJWJ>(path);
                    Assert.Equal(kind[1], file.BZLB);
                    // No kind writes the XTXX block.
                    Assert.Null(file.XTXX);
                    // The parsed project must hold a single unit; the first item of that unit's
                    // one section is the wall.
                    QB.Model.Catalog unit = Assert.Single(new ParseService().Parse(path).RootCatalog.Catalogs);
                    QB.Model.XmItem item = unit.Catalogs.Single().XmItems.First();
                    bool priced = (bool)kind[2];
                    // For a priced kind, the wall's DJ and HJ come back unchanged; otherwise both
                    // are written as 0, while code and quantity remain.
                    Assert.Equal(new object[] { "010401003001", 3m, priced ? (decimal)wall.DJ : 0m, priced ? (decimal)wall.HJ : 0m },
                        new object[] { item.BH, item.SL, item.DJ, item.HJ });
                    // With rations, the wall carries A4-1 at quantity 3; without them, it has no
                    // child items at all.
                    Assert.Equal((bool)kind[3] ? new[] { "A4-1 3" } : new string[0], item.XmItems.Select(r => r.BH + " " + r.SL));
                    QB.Model.ClItem cement = Assert.Single(unit.ClItems);
                    // The unit lists cement once, with quantity 0.2 × 3 + 0.5 × 2 = 0.6 + 1.0 =
                    // 1.6, priced at 480 or written as 0.
                    Assert.Equal(new object[] { "水泥", 1.6m, priced ? 480m : 0m }, new object[] { cement.MC, cement.SL, cement.DJ });
                }
                // Only the last kind, 导出为定额计价, is checked for its workbook; all paths and
                // workbooks are deleted in the finally block.
                Assert.True(new FileInfo(Path.ChangeExtension(paths.Last(), ".xls")).Length > 0);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
                foreach (string path in paths)
                {
                    File.Delete(path);
                    File.Delete(Path.ChangeExtension(path, ".xls"));
                }
            }
        }

        [Fact]
        public void BidExport_TheBidEvaluationOptionsCancelled_WritesNoFile()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = WorkspaceCommandsTests.ProjectWithWall(app);
            string path = NewPath();
            try
            {
                // The options dialog is answered, then every later dialog is cancelled, and the
                // export must stop without writing the file.
                WorkspaceCommandsTests.RunAnswered(() => CatalogCommandsTests.Run("工程.投标报价", workspace), form =>
                {
                    if (form.Text == "导出选项")
                        AnswerOptions(form, path);
                    else
                        ((Button)form.Controls.Find("btnCancel", false).Single()).PerformClick();
                });
                Assert.False(File.Exists(path));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void CostDataExport_WritesTheUnitsBillItemWithItsCodeAndAmount_ToTheChosenFile()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = WorkspaceCommandsTests.ProjectWithWall(app, new HLItem { BH = "0401031", MC = "水泥", DW = "t", DJ = 450, SL = 0.31 });
            string path = NewPath();
            try
            {
                XmItem wall = workspace.Document.GetXmItems(true).Single(x => x.BH == "010401003001");
                List<string> shown;
                // AnswerFileDialog answers the save-file dialog with the path while it is in
                // scope; no other dialog needs answering, so the answer does nothing.
                using (MainWindowTests.AnswerFileDialog(path))
                    shown = WorkspaceCommandsTests.RunAnswered(() => CatalogCommandsTests.Run("工程.导出建设工程造价数据", workspace), form => { });
                Assert.Equal(new[] { "提示: 建设工程造价数据导出成功：" + path }, shown);

                System.Xml.Linq.XElement root = System.Xml.Linq.XElement.Load(path);
                // Only SUB_ITEM elements directly under a UNIT_PROJECT are searched, and exactly
                // one must carry the wall's code.
                System.Xml.Linq.XElement item = System.Xml.Linq.Extensions.Elements(root.Descendants("UNIT_PROJECT"), "SUB_ITEM")
                    .Single(e => (string)e.Attribute("CODE") == "010401003001");
                Assert.Equal("12", (string)item.Attribute("QUANTITY"));
                // The expected HJ is formatted in invariant culture, so it compares as text with
                // the written AMOUNT.
                Assert.Equal(wall.HJ.ToString(System.Globalization.CultureInfo.InvariantCulture), (string)item.Attribute("AMOUNT"));
                // The item's first RESOURCE is the cement given to the wall.
                Assert.Equal("0401031", (string)item.Element("RESOURCE").Attribute("CODE"));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
                File.Delete(path);
            }
        }

        [Theory]
        [InlineData("导出建设工程造价数据ToolStripMenuItem", "建设工程造价数据")]
        [InlineData("投标报价ToolStripMenuItem", "福建建设工程造价电子数据资源交换导则")]
        [InlineData("导出为定额计价ToolStripMenuItem", "导出为定额计价")]
        public void Export_FromTheMenu_IntoAFolderThatIsAFile_SaysWhyItFailed(string item, string title)
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = MainMenu.NewProject(app);
            string blocker = NewPath();
            // An empty file is made at blocker, so a path beneath it cannot have a real folder.
            File.WriteAllText(blocker, "");
            try
            {
                // The file dialog and the options dialog both get this path, whose folder is a
                // file, so every export on the theory's list must fail while writing.
                string path = Path.Combine(blocker, "造价数据.xml");
                List<string> shown;
                using (MainWindowTests.AnswerFileDialog(path))
                    shown = ClickExport(app, item, path);
                // The one message shown must name the export and its failure, not a success.
                Assert.StartsWith("提示: " + title + "导出失败：", Assert.Single(shown));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
                File.Delete(blocker);
            }
        }

        [Fact]
        public void WaterRepairPriceExport_WritesTheProjectsPricedBillAsAnExchangeFileOfItsKind()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = WorkspaceCommandsTests.ProjectWithWall(app);
            string path = NewPath();
            try
            {
                var dialogs = new List<string>();
                // Every dialog goes to AnswerOptions, which asserts the options title, so any
                // other dialog fails the test.
                MainMenu.Click(app, "工程导出水务抢修价格包ToolStripMenuItem", form =>
                {
                    dialogs.Add(form.Text);
                    AnswerOptions(form, path);
                });
                Assert.Equal("导出选项", dialogs.First());
                GCZJWJ file = ParseService.ReadFromDocument<GCZJWJ>(path);
                Assert.Equal("教学楼", file.GCMC);
                Assert.Equal("水务抢修价格包", file.BZLB);
                Assert.Equal("实心砖墙", file.DWGC.SelectMany(u => u.FBGC).SelectMany(f => f.Items).Cast<QDXM>().Single().XMMC);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
                File.Delete(path);
                File.Delete(Path.ChangeExtension(path, ".xls"));
            }
        }

        [Fact]
        public void TenderCheck_WritesTheReportOfTheUnpricedBillItems_UnderTheProjectsHead_OnA4Landscape()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = WorkspaceCommandsTests.ProjectWithWall(app);
            string path = Path.Combine(Path.GetTempPath(), "raldaza-tbjc-" + System.Guid.NewGuid().ToString("N") + ".html");
            try
            {
                // ActiveOutput is where the 投标检测 command writes its report; the test reads it back
                // from there.
                workspace.ActiveOutput = path;
                Assert.True(WorkspaceRunnerTests.Run("投标检测", workspace));

                string report = File.ReadAllText(path);
                Assert.Contains("<p>工程名称：教学楼</p>", report);
                Assert.Contains("<td>010401003001</td><td>实心砖墙</td>", report);
                // The wall, given no price here, is listed with the reason 综合单价为0.
                Assert.Contains("<td>综合单价为0</td>", report);
                // The report's page rule asks for A4 landscape, and the report has no caption or
                // header cells.
                Assert.Contains("size: A4 landscape", report);
                Assert.DoesNotContain("<caption>", report);
                Assert.DoesNotContain("<th>", report);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
                File.Delete(path);
            }
        }
    }
}
