using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RaldaZa.QD2013;
using RaldaZa.QD2013.CalculateDetail;
using RaldaZa.QD2013.HsUI;
using RaldaZa.QD2013.Model;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The ration conversions (换算): a conversion command run by the workspace's runner on a project made by 新建工程
    /// whose bill page (分部分项) is shown, the dialog it opens answered as a user does, then the ration's lines and price.
    /// </summary>
    public class RationConversionJobsTests
    {
        /// <summary>
        /// The conversion dialogs start from their defaults: the values a dialog last took are kept beside the program
        /// (`Setups/DialogValues.ini`), where the runner is.
        /// </summary>
        public RationConversionJobsTests()
        {
            System.IO.File.Delete(System.IO.Path.Combine(Application.StartupPath, "Setups", "DialogValues.ini"));
        }

        private static void Type(Form form, string box, string text)
        {
            form.Controls.Find(box, true).Single().Text = text;
        }

        [Fact]
        public void BasicConversion_OnTheFocusedRation_TakesTheTypedFactorsOnItsLinesAndPrice_UndoPutsThemBack()
        {
            DocumentWorkspace workspace = ProjectCalculationTests.NewProjectWithItems(out GcCatalog unit);
            try
            {
                XmItem item = ProjectCalculationTests.Item(unit, "010101001001", 10, 2, "人工", 0.5, 100.0, "材料", 0.25, 400.0, "机械", 0.1, 800.0);
                XmItem de = item.XmItems[0];
                workspace.ShowArea("分部分项");
                var bill = (CalculateDetailView)workspace.ActiveExpansionView;
                bill.tlItems.FocusedNode = bill.tlItems.FindNodeByTag(de);

                DialogJobsTests.RunAnswered<DeBatchHsForm>(() => Assert.True(WorkspaceRunnerTests.Run("基本换算", workspace)), form =>
                {
                    Type(form, "edtRGSLXS", "1.5");
                    Type(form, "edtJXDJXS", "2");
                    ((SimpleButton)form.Controls.Find("btnOK", true).Single()).PerformClick();
                });

                Assert.Equal(new[] { 0.75, 0.25, 0.1 }, de.HLItems.Select(l => l.SL));
                Assert.Equal(new[] { 100.0, 400, 1600 }, de.HLItems.Select(l => l.DJ));
                Assert.Equal(75 + 100 + 160, de.DJ, 6);
                Assert.Equal("基本换算 人工数量×1.5 机械单价×2", de.DeHs.DePubHsLogs.Single().HsName);
                Assert.True(workspace.Document.DirtyFlags.Dirty);

                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.Equal(new[] { 0.5, 0.25, 0.1 }, de.HLItems.Select(l => l.SL));
                Assert.Equal(800, de.HLItems[2].DJ);
                Assert.Equal(230, de.DJ, 6);
                Assert.Empty(de.DeHs.DePubHsLogs);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void BasicConversion_OnAFocusedBill_ListsItsRations_AndANegativeFactorChangesNothing()
        {
            DocumentWorkspace workspace = ProjectCalculationTests.NewProjectWithItems(out GcCatalog unit);
            try
            {
                XmItem item = ProjectCalculationTests.Item(unit, "010101001001", 10, 2, "人工", 0.5, 100.0, "材料", 0.25, 400.0);
                XmItem de = item.XmItems[0];
                workspace.ShowArea("分部分项");
                var bill = (CalculateDetailView)workspace.ActiveExpansionView;
                bill.tlItems.FocusedNode = bill.tlItems.FindNodeByTag(item);
                string[] listed = null;

                DialogJobsTests.RunAnswered<DeBatchHsForm>(() => WorkspaceRunnerTests.Run("基本换算", workspace), form =>
                {
                    listed = ((ListView)form.Controls.Find("lstRations", true).Single()).Items.Cast<ListViewItem>().Select(row => row.SubItems[1].Text).ToArray();
                    Type(form, "edtRGSLXS", "-1");
                    ((SimpleButton)form.Controls.Find("btnOK", true).Single()).PerformClick();
                });

                Assert.Equal(new[] { de.BH }, listed);
                Assert.Equal(new[] { 0.5, 0.25 }, de.HLItems.Select(l => l.SL));
                Assert.Empty(de.DeHs.DePubHsLogs ?? new ElementList<DePubHsLog>());
                Assert.Empty(workspace.History.UndoStack);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }
    }
}
