using System;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QdViewShare.自动计算;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// 工具 > 自动计算 (工程.自动计算): the automatic calculation view beside the project, which recalculates
    /// the changed project and reports its cost.
    /// </summary>
    public class AutoCalculationTests
    {
        [Fact]
        public void AutoCalc_RecalculatesTheChangedProject_AndReportsItsCost_RunAgainStopsIt()
        {
            DocumentWorkspace workspace = ProjectCalculationTests.NewProjectWithItems(out GcCatalog unit);
            try
            {
                XmItem item = ProjectCalculationTests.Item(unit, "010101001001", 10, 2, "人工", 0.5, 100.0, "材料", 0.25, 400.0);
                workspace.Document.DirtyFlags.DocDataChanged = true;

                WorkspaceRunnerTests.Run("工程.自动计算", workspace);
                AutoCalcView view = workspace.Controls.OfType<AutoCalcView>().Single();
                var report = (RichTextBox)view.Controls["rtbReport"];
                DateTime end = DateTime.Now.AddSeconds(20);
                while (report.Text == "" && DateTime.Now < end)
                    Application.DoEvents();

                Assert.Equal(300, item.HJ);
                Assert.True(workspace.Document.gczj.zj >= 300);
                Assert.Equal(workspace.Document.gczj.zj.ToString(), report.Text);
                Assert.True(view.Visible);

                WorkspaceRunnerTests.Run("工程.自动计算", workspace);
                Assert.False(view.Visible);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }
    }
}
