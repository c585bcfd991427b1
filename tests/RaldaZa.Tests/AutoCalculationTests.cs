/*
 * Checks the automatic calculation panel. Switching it on adds an AutoCalcView to the workspace,
 * which recalculates the changed project and writes the 结果.工程造价 report into its rich text box.
 * Switching again with the same setting hides the panel. The test pumps the message loop while it
 * waits, because the report arrives after the switch call returns.
 */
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
    /// The automatic calculation view beside the project (DocumentWorkspace.SwitchAutoCalc), which
    /// recalculates the changed project and reports its cost.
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
                // Set before the switch, so the view finds the project changed when it starts.
                workspace.Document.DirtyFlags.DocDataChanged = true;

                workspace.SwitchAutoCalc(new RaldaZa.QD2013.QDBusiness.自动计算.AutoCalcSetting { ReportTemplete = "结果.工程造价", ConfigTemplete = "", Target = new RaldaZa.QD2013.QDBusiness.自动计算.TargetSetting() });
                AutoCalcView view = workspace.Controls.OfType<AutoCalcView>().Single();
                var report = (RichTextBox)view.Controls["rtbReport"];
                // Waits at most 20 seconds, pumping Windows messages so the view's queued work can
                // run. If the report is still empty after that, the assertions below fail.
                DateTime end = DateTime.Now.AddSeconds(20);
                while (report.Text == "" && DateTime.Now < end)
                    Application.DoEvents();

                // The item's total is 300. The project cost must be at least that, and the report
                // must show it in its default ToString form.
                Assert.Equal(300, item.HJ);
                Assert.True(workspace.Document.gczj.zj >= 300);
                Assert.Equal(workspace.Document.gczj.zj.ToString(), report.Text);
                Assert.True(view.Visible);

                // The same call a second time toggles the panel off instead of opening a second
                // one.
                workspace.SwitchAutoCalc(new RaldaZa.QD2013.QDBusiness.自动计算.AutoCalcSetting { ReportTemplete = "结果.工程造价", ConfigTemplete = "", Target = new RaldaZa.QD2013.QDBusiness.自动计算.TargetSetting() });
                Assert.False(view.Visible);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }
    }
}
