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
        internal static void AnswerOptions(Form form, string path)
        {
            Assert.Equal("导出选项", form.Text);
            ((TextBox)form.Controls.Find("txtSavePath", false).Single()).Text = path;
            ((Button)form.Controls.Find("btnOK", false).Single()).PerformClick();
        }

        [Theory]
        [InlineData("导出业绩备案导则ToolStripMenuItem", "业绩备案导则")]
        [InlineData("导出为定额计价ToolStripMenuItem", "导出为定额计价")]
        public void KindExports_WriteTheProjectsBillItemsUnderTheirUnitAndSection_AsAnExchangeFileReadBack(string menuItem, string kind)
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = WorkspaceCommandsTests.ProjectWithWall(app, new HLItem { BH = "0401031", MC = "水泥", DW = "t", DJ = 450, SL = 0.31 });
            string path = Path.Combine(Path.GetTempPath(), "raldaza-yjba-" + System.Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                // 导出业绩备案导则 is shown only when the lock licenses its sub-system: its command runs as its click would.
                ToolStripItem exportItem = MainMenu.Item(app, menuItem);
                List<string> shown = exportItem.Available
                    ? MainMenu.Click(app, menuItem, form => AnswerOptions(form, path))
                    : MainMenu.Invoke(app, (string)exportItem.Tag, form => AnswerOptions(form, path));
                Assert.Equal(new[] { "提示: " + kind + "导出成功：" + path }, shown);

                GCZJWJ file = ParseService.ReadFromDocument<GCZJWJ>(path);
                Assert.Equal("教学楼", file.GCMC);
                Assert.Equal(kind, file.BZLB);
                DWGC unit = Assert.Single(file.DWGC);
                Assert.Equal("单位1", unit.DWGCMC);
                FBGC section = Assert.Single(unit.FBGC);
                Assert.Equal("分项1", section.FBGCMC);
                QDXM item = Assert.IsType<QDXM>(Assert.Single(section.Items));
                Assert.Equal("010401003001", item.XMBM);
                Assert.Equal("实心砖墙", item.XMMC);
                Assert.Equal(12m, item.GCSL);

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
            return Path.Combine(Path.GetTempPath(), "raldaza-fjdz-" + System.Guid.NewGuid().ToString("N") + ".xml");
        }

        /// <summary>
        /// Answers the export's dialogs as a user: the options with the file, the bid-evaluation
        /// options and the tender bill's confirmation with OK; returns the dialogs' titles in turn.
        /// </summary>
        private static List<string> RunExport(string command, DocumentWorkspace workspace, string path, List<string> dialogs)
        {
            return WorkspaceCommandsTests.RunAnswered(() => CatalogCommandsTests.Run(command, workspace), form =>
            {
                dialogs.Add(form.Text);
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
                Assert.Equal(new[] { "导出选项" }, dialogs);
                Assert.Equal(new[] { "提示: 福建建设工程造价电子数据资源交换导则导出成功：" + path }, shown);
                GCZJWJ file = ParseService.ReadFromDocument<GCZJWJ>(path);
                Assert.Equal("yslclj", file.BZLB);
                Assert.Equal("G2017", file.VER);
                Assert.Equal(new[] { "010401003001" }, file.DWGC.SelectMany(u => u.FBGC).SelectMany(f => f.Items).Cast<QDXM>().Select(q => q.XMBM));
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
        /// 文件 > 导出 > 导出福建省电子数据交换导则 > …, on a new project: the file is asked once, 导出定位信息 is ticked in
        /// 清标选项, and the file read back is of the export's own kind with the options given.
        /// </summary>
        [Theory]
        [InlineData("投标报价ToolStripMenuItem", "yslv1", new[] { "导出选项", "清标选项" })]
        [InlineData("招标控制价公布用ToolStripMenuItem", "yslv2", new[] { "导出选项", "清标选项" })]
        [InlineData("预算造价评标用ToolStripMenuItem", "yslv3", new[] { "导出选项", "清标选项" })]
        [InlineData("招标清单公布用ToolStripMenuItem", "yslv4", new[] { "导出选项", "招标清单确认", "清标选项" })]
        [InlineData("招标清单含定额公布用ToolStripMenuItem", "yslv5", new[] { "导出选项", "招标清单确认", "清标选项" })]
        public void BidExports_FromTheMenu_AskTheFileOnce_AndWriteAnExchangeFileOfTheirOwnKindWithTheirOptions(string item, string kind, string[] expectedDialogs)
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = MainMenu.NewProject(app);
            string path = NewPath();
            try
            {
                var dialogs = new List<string>();
                List<string> shown = MainMenu.Click(app, item, form =>
                {
                    dialogs.Add(form.Text);
                    if (form.Text == "导出选项")
                        AnswerOptions(form, path);
                    else
                    {
                        if (form.Text == "清标选项")
                            ((CheckBox)form.Controls.Find("chkExportLocateInfo", false).Single()).Checked = true;
                        ((Button)form.Controls.Find("btnOK", false).Single()).PerformClick();
                    }
                });
                Assert.Equal(expectedDialogs, dialogs);
                Assert.Equal(new[] { "提示: 福建建设工程造价电子数据资源交换导则导出成功：" + path }, shown);
                GCZJWJ file = ParseService.ReadFromDocument<GCZJWJ>(path);
                Assert.Equal(kind, file.BZLB);
                Assert.Equal(new[] { "计算文件时使用费率:是", "导出定位信息:是" }, file.XTXX.KZXX.Select(x => x.XXMC + ":" + x.XXNR));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
                File.Delete(path);
                File.Delete(Path.ChangeExtension(path, ".xls"));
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
                using (MainWindowTests.AnswerFileDialog(path))
                    shown = WorkspaceCommandsTests.RunAnswered(() => CatalogCommandsTests.Run("工程.导出建设工程造价数据", workspace), form => { });
                Assert.Equal(new[] { "提示: 建设工程造价数据导出成功：" + path }, shown);

                System.Xml.Linq.XElement root = System.Xml.Linq.XElement.Load(path);
                System.Xml.Linq.XElement item = System.Xml.Linq.Extensions.Elements(root.Descendants("UNIT_PROJECT"), "SUB_ITEM")
                    .Single(e => (string)e.Attribute("CODE") == "010401003001");
                Assert.Equal("12", (string)item.Attribute("QUANTITY"));
                Assert.Equal(wall.HJ.ToString(System.Globalization.CultureInfo.InvariantCulture), (string)item.Attribute("AMOUNT"));
                Assert.Equal("0401031", (string)item.Element("RESOURCE").Attribute("CODE"));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
                File.Delete(path);
            }
        }

        [Fact]
        public void CostDataExport_FromTheMenu_IntoAFolderThatIsAFile_SaysWhyItFailed()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = MainMenu.NewProject(app);
            string blocker = NewPath();
            File.WriteAllText(blocker, "");
            try
            {
                List<string> shown;
                using (MainWindowTests.AnswerFileDialog(Path.Combine(blocker, "造价数据.xml")))
                    shown = MainMenu.Click(app, "导出建设工程造价数据ToolStripMenuItem", form => { });
                Assert.StartsWith("提示: 建设工程造价数据导出失败：", Assert.Single(shown));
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
                workspace.ActiveOutput = path;
                Assert.True(WorkspaceRunnerTests.Run("投标检测", workspace));

                string report = File.ReadAllText(path);
                Assert.Contains("<p>工程名称：教学楼</p>", report);
                Assert.Contains("<td>010401003001</td><td>实心砖墙</td>", report);
                Assert.Contains("<td>综合单价为0</td>", report);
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
