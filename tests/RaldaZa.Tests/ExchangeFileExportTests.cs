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
        private static void AnswerOptions(Form form, string path)
        {
            Assert.Equal("导出选项", form.Text);
            ((TextBox)form.Controls.Find("txtSavePath", false).Single()).Text = path;
            ((Button)form.Controls.Find("btnOK", false).Single()).PerformClick();
        }

        [Fact]
        public void PerformanceRecordExport_WritesTheProjectsBillItemsUnderTheirUnitAndSection_AsAnExchangeFileReadBack()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = WorkspaceCommandsTests.ProjectWithWall(app, new HLItem { BH = "0401031", MC = "水泥", DW = "t", DJ = 450, SL = 0.31 });
            string path = Path.Combine(Path.GetTempPath(), "raldaza-yjba-" + System.Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                List<string> shown = WorkspaceCommandsTests.RunAnswered(() => CatalogCommandsTests.Run("工程.导出业绩备案导则", workspace), form => AnswerOptions(form, path));
                Assert.Equal(new[] { "提示: 业绩备案导则导出成功：" + path }, shown);

                GCZJWJ file = ParseService.ReadFromDocument<GCZJWJ>(path);
                Assert.Equal("教学楼", file.GCMC);
                Assert.Equal("业绩备案导则", file.BZLB);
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
                List<string> shown = WorkspaceCommandsTests.RunAnswered(() => CatalogCommandsTests.Run("工程.导出业绩备案导则", workspace), form =>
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
    }
}
