/*
 * Drives each ration conversion end to end: a project is built, a ration or bill is focused on the
 * bill page, and the command is run or its dialog is opened directly. DialogJobsTests.RunAnswered
 * hands the modal dialog to a callback that types and clicks as a user would. Assertions then
 * check the line quantities and prices, the ration price as the sum of quantity times price, the
 * conversion log, and usually that 工程.撤销 restores them. Shared state is reset around each test:
 * remembered dialog values are deleted, and replaced conversion groups or auto rules are restored
 * to the shipped files in finally.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RaldaZa.QD2013;
using RaldaZa.QD2013.CalculateDetail;
using RaldaZa.QD2013.HsUI;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.Consumption.Forms;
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
            // xUnit builds a new instance for every test, so this runs before each one and no test
            // sees factors a previous dialog remembered.
            System.IO.File.Delete(System.IO.Path.Combine(Application.StartupPath, "Setups", "DialogValues.ini"));
        }

        private static void Type(Form form, string box, string text)
        {
            // Find searches nested controls, and Single throws when the name matches no control or
            // several, so a renamed or duplicated box fails the test at once instead of typing
            // into the wrong field.
            form.Controls.Find(box, true).Single().Text = text;
        }

        [Fact]
        public void BasicConversion_OnTheFocusedRation_TakesTheTypedFactorsOnItsLinesAndPrice_UndoPutsThemBack()
        {
            // NewProjectWithItems gives the unit that the items are added to below; the workspace
            // it returns is the one closed in finally.
            DocumentWorkspace workspace = ProjectCalculationTests.NewProjectWithItems(out GcCatalog unit);
            try
            {
                XmItem item = ProjectCalculationTests.Item(unit, "010101001001", 10, 2, "人工", 0.5, 100.0, "材料", 0.25, 400.0, "机械", 0.1, 800.0);
                XmItem de = item.XmItems[0];
                workspace.ShowArea("分部分项");
                var bill = (CalculateDetailView)workspace.ActiveExpansionView;
                bill.tlItems.FocusedNode = bill.tlItems.FindNodeByTag(de);

                // The run must report success while the callback answers the dialog: labour
                // quantity ×1.5 in edtRGSLXS and machine price ×2 in edtJXDJXS, as the log below
                // confirms.
                DialogJobsTests.RunAnswered<DeBatchHsForm>(() => Assert.True(WorkspaceRunnerTests.Run("基本换算", workspace)), form =>
                {
                    Type(form, "edtRGSLXS", "1.5");
                    Type(form, "edtJXDJXS", "2");
                    ((SimpleButton)form.Controls.Find("btnOK", true).Single()).PerformClick();
                });

                // Only the labour quantity changes: 0.5 × 1.5 = 0.75; material and machine
                // quantities stay at 0.25 and 0.1.
                Assert.Equal(new[] { 0.75, 0.25, 0.1 }, de.HLItems.Select(l => l.SL));
                // Only the machine price changes: 800 × 2 = 1600.
                Assert.Equal(new[] { 100.0, 400, 1600 }, de.HLItems.Select(l => l.DJ));
                // The ration price is the sum of quantity × price over its lines: 0.75 × 100 +
                // 0.25 × 400 + 0.1 × 1600 = 75 + 100 + 160 = 335.
                Assert.Equal(75 + 100 + 160, de.DJ, 6);
                Assert.Equal("基本换算 人工数量×1.5 机械单价×2", de.DeHs.DePubHsLogs.Single().HsName);
                Assert.True(workspace.Document.DirtyFlags.Dirty);

                // Undo restores the original quantities and the machine price, so the ration price
                // returns to 50 + 100 + 80 = 230 and the log entry is removed.
                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.Equal(new[] { 0.5, 0.25, 0.1 }, de.HLItems.Select(l => l.SL));
                Assert.Equal(800, de.HLItems[2].DJ);
                Assert.Equal(230, de.DJ, 6);
                Assert.Empty(de.DeHs.DePubHsLogs);
            }
            finally
            {
                // Closing in finally keeps a failed assertion from leaving this project open for
                // the next test.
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
                // Here the bill itself is focused, not its ration, so the dialog has to find the
                // bill's rations on its own.
                bill.tlItems.FocusedNode = bill.tlItems.FindNodeByTag(item);
                string[] listed = null;

                // The run's result is not asserted, because a negative factor is expected to leave
                // nothing done.
                DialogJobsTests.RunAnswered<DeBatchHsForm>(() => WorkspaceRunnerTests.Run("基本换算", workspace), form =>
                {
                    // The second column of each row holds the ration code, which is compared with
                    // the ration's BH below.
                    listed = ((ListView)form.Controls.Find("lstRations", true).Single()).Items.Cast<ListViewItem>().Select(row => row.SubItems[1].Text).ToArray();
                    Type(form, "edtRGSLXS", "-1");
                    ((SimpleButton)form.Controls.Find("btnOK", true).Single()).PerformClick();
                });

                Assert.Equal(new[] { de.BH }, listed);
                Assert.Equal(new[] { 0.5, 0.25 }, de.HLItems.Select(l => l.SL));
                // The log list may still be null when no conversion ever ran, so an empty list
                // stands in for the check.
                Assert.Empty(de.DeHs.DePubHsLogs ?? new ElementList<DePubHsLog>());
                // An empty undo stack shows that the refused factor did not even record an edit.
                Assert.Empty(workspace.History.UndoStack);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        /// <summary>
        /// Runs a conversion on the shown bill page of a new project with the ration focused (its bill's other rations
        /// selected with it when given), the dialog T answered.
        /// </summary>
        private static void Convert<T>(DocumentWorkspace workspace, string command, XmItem[] rations, Action<T> answer) where T : Form
        {
            workspace.ShowArea("分部分项");
            var bill = (CalculateDetailView)workspace.ActiveExpansionView;
            // The first ration gets the focus; for a single ration that focus alone is the
            // selection.
            bill.tlItems.FocusedNode = bill.tlItems.FindNodeByTag(rations[0]);
            // The user clicks the first ration and the others with CTRL.
            if (rations.Length > 1)
                foreach (XmItem ration in rations)
                    bill.tlItems.Selection.Add(bill.tlItems.FindNodeByTag(ration));
            // A null answer means the command is expected to finish without opening any dialog.
            if (answer == null)
                Assert.True(WorkspaceRunnerTests.Run(command, workspace));
            else
                DialogJobsTests.RunAnswered(() => Assert.True(WorkspaceRunnerTests.Run(command, workspace)), answer);
        }

        private static Action<SelectMaterialFrm> Pick(string bh, string mc, double dj)
        {
            return form =>
            {
                // The picker is expected to hold exactly one ListBox; Single fails otherwise.
                ListBox list = form.Controls.OfType<ListBox>().Single();
                // ListBox.Items.Add returns the new item's index, so the added material is both
                // inserted and selected in one step.
                list.SelectedIndex = list.Items.Add(new XXJMaterial { BH = bh, MC = mc, DW = "m3", DJ = dj });
                // Setting DialogResult on a modal form closes it, returning OK to the command that
                // showed it.
                form.DialogResult = DialogResult.OK;
            };
        }

        /// <summary>
        /// The five quantity-factor boxes of the batch dialog; price boxes are not in this list and
        /// keep whatever the dialog starts with.
        /// </summary>
        private static readonly string[] QuantityBoxes = { "edtRGSLXS", "edtFCSLXS", "edtJXRGSLXS", "edtZCSLXS", "edtSBSLXS" };

        /// <summary>
        /// The batch dialog's quantity factors typed (the others 1), then OK.
        /// </summary>
        private static Action<DeBatchHsForm> Factors(params string[] boxesAndValues)
        {
            return form =>
            {
                // Every quantity box is set to 1 first, so only the boxes named by the caller
                // carry a factor other than 1.
                foreach (string box in QuantityBoxes)
                    Type(form, box, "1");
                // The arguments come in pairs, a box name and then its value, so their count must
                // be even.
                for (int i = 0; i < boxesAndValues.Length; i += 2)
                    Type(form, boxesAndValues[i], boxesAndValues[i + 1]);
                ((SimpleButton)form.Controls.Find("btnOK", true).Single()).PerformClick();
            };
        }

        [Fact]
        public void ConcreteConversion_ReplacesTheRationsConcreteLineByThePickedMaterial_UndoPutsItBack()
        {
            DocumentWorkspace workspace = ProjectCalculationTests.NewProjectWithItems(out GcCatalog unit);
            try
            {
                XmItem de = ProjectCalculationTests.Item(unit, "010501001001", 10, 2, "人工", 0.5, 100.0, "材料", 1.0, 300.0).XmItems[0];
                de.HLItems[1].MC = "砼C20";

                // The picker answers with material 8021905 at 420, which replaces the line named
                // 砼C20.
                Convert(workspace, "砼换算", new[] { de }, Pick("8021905", "商品砼C30", 420));

                // The concrete line's name changes while its quantity of 1.0 stays.
                Assert.Equal(new[] { "人工0", "商品砼C30" }, de.HLItems.Select(l => l.MC));
                Assert.Equal(new[] { 0.5, 1.0 }, de.HLItems.Select(l => l.SL));
                // 0.5 × 100 + 1.0 × 420 = 50 + 420 = 470 after the swap, against 50 + 300 = 350
                // before, which undo restores.
                Assert.Equal(50 + 420, de.DJ, 6);
                Assert.Equal("砼换算 砼C20→商品砼C30", de.DeHs.DePubHsLogs.Single().HsName);

                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.Equal("砼C20", de.HLItems[1].MC);
                Assert.Equal(350, de.DJ, 6);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void BlockConversion_ReplacesTheRationsBlockLineByThePickedMaterial()
        {
            DocumentWorkspace workspace = ProjectCalculationTests.NewProjectWithItems(out GcCatalog unit);
            try
            {
                XmItem de = ProjectCalculationTests.Item(unit, "010401003001", 10, 2, "材料", 5.3, 40.0, "材料", 0.2, 200.0).XmItems[0];
                // Renaming the first line to 标准砖 marks it as the block line the conversion must
                // find.
                de.HLItems[0].MC = "标准砖";

                Convert(workspace, "块换算", new[] { de }, Pick("0413091", "加气混凝土砌块", 250));

                Assert.Equal(new[] { "加气混凝土砌块", "材料3" }, de.HLItems.Select(l => l.MC));
                // The block line keeps its quantity 5.3 and takes the new price: 5.3 × 250 + 0.2 ×
                // 200 = 1325 + 40.
                Assert.Equal(5.3 * 250 + 40, de.DJ, 6);
                Assert.Equal("块换算 标准砖→加气混凝土砌块", de.DeHs.DePubHsLogs.Single().HsName);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void InsertConversion_AddsAUnitOfThePickedMaterialToTheRation_UndoTakesItOut()
        {
            DocumentWorkspace workspace = ProjectCalculationTests.NewProjectWithItems(out GcCatalog unit);
            try
            {
                XmItem de = ProjectCalculationTests.Item(unit, "010101001001", 10, 2, "人工", 0.5, 100.0).XmItems[0];

                Convert(workspace, "插入换算", new[] { de }, Pick("0401031", "水泥", 450));

                // The picked material is appended after the existing labour line.
                Assert.Equal(new[] { "人工0", "水泥" }, de.HLItems.Select(l => l.MC));
                // The new line counts once at its price: 0.5 × 100 + 450 = 500, so its quantity is
                // one unit.
                Assert.Equal(50 + 450, de.DJ, 6);
                Assert.Equal("插入换算 水泥", de.DeHs.DePubHsLogs.Single().HsName);

                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                // Undo removes the inserted line, leaving only the labour line and a price of 50.
                Assert.Single(de.HLItems);
                Assert.Equal(50, de.DJ, 6);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void HeightConversion_TakesTheFactorsOnLabourAndMachineQuantitiesOnly()
        {
            DocumentWorkspace workspace = ProjectCalculationTests.NewProjectWithItems(out GcCatalog unit);
            try
            {
                XmItem de = ProjectCalculationTests.Item(unit, "010101001001", 10, 2, "人工", 0.5, 100.0, "材料", 0.25, 400.0, "机械", 0.1, 800.0).XmItems[0];

                // A material factor of 3 is typed as well, to show that this command ignores it.
                Convert(workspace, "超高换算", new[] { de }, Factors("edtRGSLXS", "1.2", "edtJXRGSLXS", "1.5", "edtFCSLXS", "3"));

                // Labour 0.5 × 1.2 = 0.6 and machine 0.1 × 1.5 = 0.15, while material stays 0.25;
                // rounding drops floating-point noise from the products.
                Assert.Equal(new[] { 0.6, 0.25, 0.15 }, de.HLItems.Select(l => Math.Round(l.SL, 6)));
                // 0.6 × 100 + 0.25 × 400 + 0.15 × 800 = 60 + 100 + 120 = 280.
                Assert.Equal(60 + 100 + 120, de.DJ, 6);
                // The log names only the two factors the command applied, not the ignored material
                // factor.
                Assert.Equal("超高换算 人工数量×1.2 机械数量×1.5", de.DeHs.DePubHsLogs.Single().HsName);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void LabourDayConversion_TakesTheFactorOnLabourQuantitiesOnly_UndoPutsThemBack()
        {
            DocumentWorkspace workspace = ProjectCalculationTests.NewProjectWithItems(out GcCatalog unit);
            // The conversion groups installed beside the program: one whose item doubles the labour of the 010101 rations.
            string config = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "raldaza-cghs-" + Guid.NewGuid().ToString("N") + ".xml");
            // A unique temp file keeps parallel or repeated runs from sharing the configuration;
            // the group's Bmfw pattern 010101* covers the bill code 010101001001 used below.
            System.IO.File.WriteAllText(config, "<CgHs><Group Name=\"夜间施工\" Bmfw=\"010101*\"><Item Name=\"夜间增加工日\" Xs=\"2\" /></Group></CgHs>");
            try
            {
                // HsHelper holds the loaded groups globally, so the finally block reloads the
                // shipped CgHs.xml for later tests.
                RaldaZa.QD2013.QDBusiness.CghsUtils.HsHelper.Load(config);
                XmItem de = ProjectCalculationTests.Item(unit, "010101001001", 10, 2, "人工", 0.5, 100.0, "机械", 0.1, 800.0).XmItems[0];
                string[] listed = null;

                // The user sees the bill's rations listed and ticked, picks the group, presses 换算, then 关闭.
                Convert<GrHsForm>(workspace, "工日换算", new[] { de }, form =>
                {
                    var rations = (ListView)form.Controls.Find("lstRations", true).Single();
                    // Only ticked rows are collected, so the assertion below proves the ration is
                    // both listed and ticked on open.
                    listed = rations.Items.Cast<ListViewItem>().Where(row => row.Checked).Select(row => row.Text).ToArray();
                    // The group buttons are SimpleButtons inside gbHsGroups, found by their
                    // caption.
                    form.Controls.Find("gbHsGroups", true).Single().Controls.OfType<SimpleButton>().Single(button => button.Text == "夜间施工").PerformClick();
                    ((SimpleButton)form.Controls.Find("btnHS", true).Single()).PerformClick();
                    ((SimpleButton)form.Controls.Find("btnClose", true).Single()).PerformClick();
                });

                Assert.Equal(new[] { de.BH }, listed);
                // The group's factor of 2 doubles labour, 0.5 to 1.0, and leaves the machine line
                // at 0.1.
                Assert.Equal(new[] { 1.0, 0.1 }, de.HLItems.Select(l => l.SL));
                Assert.Equal("工日换算 夜间增加工日 人工数量×2", de.DeHs.DePubHsLogs.Single().HsName);

                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.Equal(0.5, de.HLItems[0].SL);
                Assert.Empty(de.DeHs.DePubHsLogs);
            }
            finally
            {
                // Reloading the shipped groups in finally restores the global state even when an
                // assertion above failed.
                RaldaZa.QD2013.QDBusiness.CghsUtils.HsHelper.Load(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CgHs.xml"));
                System.IO.File.Delete(config);
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void LabourDayConversion_FromTheBillPagesMenu_TakesTheShippedGroupsFactorOnTheRationsLabourLine()
        {
            // This test goes through the shown application window rather than the runner, typing
            // the bill and its priced lines as a user does.
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace;
            GcCatalog work;
            CalculateDetailView bill = ProjectWindowJobsTests.BillPageOfNewWork(app, out workspace, out work);
            try
            {
                XmItem ration = ProjectWindowJobsTests.TypedBill(bill, "010101002001", "挖一般土方", "200", "A1-4").XmItems.Single();
                ProjectWindowJobsTests.PricedLine(bill, new XXJMaterial { BH = "00010101", MC = "综合工日", DW = "工日", LB = "人", DJ = 120 }, "0.05", "120");
                ProjectWindowJobsTests.PricedLine(bill, new XXJMaterial { BH = "990101015", MC = "推土机", DW = "台班", LB = "机", DJ = 950 }, "0.002", "950");
                // The ration must hold the focus when the context-menu item is clicked, since the
                // command works on the focused row.
                bill.tlItems.FocusedNode = bill.tlItems.FindNodeByTag(ration);

                // The user picks the group of CgHs.xml beside the program, presses 换算, then 关闭.
                MainMenu.ClickItem(ProjectWindowJobsTests.MenuItem(bill.tlItems.ContextMenuStrip.Items, "工日换算"), form =>
                {
                    form.Controls.Find("gbHsGroups", true).Single().Controls.OfType<SimpleButton>().Single(button => button.Text == "工日调整").PerformClick();
                    ((SimpleButton)form.Controls.Find("btnHS", true).Single()).PerformClick();
                    ((SimpleButton)form.Controls.Find("btnClose", true).Single()).PerformClick();
                });

                // The shipped 工日调整 group takes labour 0.05 × 1.2 = 0.06 and leaves the machine at
                // 0.002; ordering by category makes the comparison independent of line order.
                Assert.Equal(new[] { "综合工日 0.06", "推土机 0.002" }, ration.HLItems.OrderBy(l => l.LB).Select(l => l.MC + " " + Math.Round(l.SL, 6)));
                Assert.Equal("工日换算 人工工日调整 人工数量×1.2", ration.DeHs.DePubHsLogs.Single().HsName);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void DefiniteConversion_TakesEachCategorysQuantityFactor_AndLeavesThePrices()
        {
            DocumentWorkspace workspace = ProjectCalculationTests.NewProjectWithItems(out GcCatalog unit);
            try
            {
                XmItem de = ProjectCalculationTests.Item(unit, "010101001001", 10, 2, "人工", 0.5, 100.0, "材料", 0.25, 400.0).XmItems[0];

                // Only the material factor differs from 1, because Factors resets the other
                // quantity boxes.
                Convert(workspace, "肯定换算", new[] { de }, Factors("edtFCSLXS", "2"));

                // Material quantity 0.25 × 2 = 0.5, labour unchanged.
                Assert.Equal(new[] { 0.5, 0.5 }, de.HLItems.Select(l => l.SL));
                Assert.Equal(new[] { 100.0, 400 }, de.HLItems.Select(l => l.DJ));
                // Prices stay, so 0.5 × 100 + 0.5 × 400 = 50 + 200 = 250.
                Assert.Equal(250, de.DJ, 6);
                Assert.Equal("肯定换算 材料数量×2", de.DeHs.DePubHsLogs.Single().HsName);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void StackConversion_AddsTheOtherSelectedRationsLinesToTheFirst_UndoPutsItBack()
        {
            DocumentWorkspace workspace = ProjectCalculationTests.NewProjectWithItems(out GcCatalog unit);
            try
            {
                XmItem item = ProjectCalculationTests.Item(unit, "010101001001", 10, 2, "人工", 0.5, 100.0);
                XmItem de = item.XmItems[0];
                var extra = new XmItem { BH = "A1-2", MC = "每增10cm", DW = "m2", SL = 2 };
                // The labour line reuses the first ration's line code so that the two labour lines
                // match and their quantities add.
                extra.HLItems.Add(new HLItem { BH = de.HLItems[0].BH, MC = "人工", LB = "人工", SL = 0.1, DJ = 100 });
                extra.HLItems.Add(new HLItem { BH = "0401031", MC = "水泥", LB = "材料", SL = 0.2, DJ = 450 });
                item.XmItems.Add(extra);

                // Form only fills the type parameter; with a null answer, Convert expects no
                // dialog at all.
                Convert<Form>(workspace, "叠加换算", new[] { de, extra }, null);

                Assert.Equal(new[] { 0.6, 0.2 }, de.HLItems.Select(l => Math.Round(l.SL, 6)));
                // 0.6 × 100 + 0.2 × 450 = 60 + 90 = 150.
                Assert.Equal(60 + 90, de.DJ, 6);
                // The added ration keeps both of its own lines; it is read from, not emptied.
                Assert.Equal(2, extra.HLItems.Count);
                Assert.Equal("叠加换算 +A1-2", de.DeHs.DePubHsLogs.Single().HsName);

                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.Equal(new[] { 0.5 }, de.HLItems.Select(l => l.SL));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void LabourDayConversion_CancelInTheDialog_TakesTheRunBack()
        {
            DocumentWorkspace workspace = ProjectCalculationTests.NewProjectWithItems(out GcCatalog unit);
            string config = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "raldaza-cghs-" + Guid.NewGuid().ToString("N") + ".xml");
            System.IO.File.WriteAllText(config, "<CgHs><Group Name=\"夜间施工\" Bmfw=\"010101*\"><Item Name=\"夜间增加工日\" Xs=\"1.5\" /></Group></CgHs>");
            try
            {
                RaldaZa.QD2013.QDBusiness.CghsUtils.HsHelper.Load(config);
                XmItem de = ProjectCalculationTests.Item(unit, "010101001001", 10, 2, "人工", 0.5, 100.0, "机械", 0.1, 800.0).XmItems[0];
                double converted = 0;

                // The user picks the group, presses 换算, then 取消换算, then 关闭.
                Convert<GrHsForm>(workspace, "工日换算", new[] { de }, form =>
                {
                    form.Controls.Find("gbHsGroups", true).Single().Controls.OfType<SimpleButton>().Single(button => button.Text == "夜间施工").PerformClick();
                    ((SimpleButton)form.Controls.Find("btnHS", true).Single()).PerformClick();
                    // The quantity is captured between 换算 and 取消换算 to prove the run really applied
                    // before it was taken back.
                    converted = de.HLItems[0].SL;
                    ((SimpleButton)form.Controls.Find("btnCancelCgHs", true).Single()).PerformClick();
                    ((SimpleButton)form.Controls.Find("btnClose", true).Single()).PerformClick();
                });

                // 0.5 × 1.5 = 0.75 while the dialog was still open.
                Assert.Equal(0.75, converted, 6);
                Assert.Equal(new[] { 0.5, 0.1 }, de.HLItems.Select(l => Math.Round(l.SL, 6)));
                // Other log entries may remain, so the check only excludes the labour-factor entry
                // this run would have written.
                Assert.DoesNotContain(de.DeHs.DePubHsLogs, log => log.HsName.Contains("人工数量×"));
            }
            finally
            {
                RaldaZa.QD2013.QDBusiness.CghsUtils.HsHelper.Load(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CgHs.xml"));
                System.IO.File.Delete(config);
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void LabourDayConversion_SelectAllAfterTheRun_KeepsTheConvertedRation()
        {
            DocumentWorkspace workspace = ProjectCalculationTests.NewProjectWithItems(out GcCatalog unit);
            try
            {
                XmItem de = ProjectCalculationTests.Item(unit, "010101001001", 10, 2, "人工", 0.5, 100.0).XmItems[0];
                Exception thrown = null;

                // The user picks the shipped group, presses 换算, then 全选, then 关闭.
                Convert<GrHsForm>(workspace, "工日换算", new[] { de }, form =>
                {
                    form.Controls.Find("gbHsGroups", true).Single().Controls.OfType<SimpleButton>().Single(button => button.Text == "工日调整").PerformClick();
                    ((SimpleButton)form.Controls.Find("btnHS", true).Single()).PerformClick();
                    // Recording the exception lets 关闭 still run and the modal dialog end; the
                    // exception is asserted afterwards.
                    thrown = Record.Exception(() => ((SimpleButton)form.Controls.Find("btnSelectAll", true).Single()).PerformClick());
                    ((SimpleButton)form.Controls.Find("btnClose", true).Single()).PerformClick();
                });

                Assert.Null(thrown);
                // The shipped group's factor 1.2 gives 0.5 × 1.2 = 0.6, and selecting all does not
                // undo it.
                Assert.Equal(0.6, de.HLItems[0].SL, 6);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void AutoConversion_TakesTheConversionTheRulesFindOnTheRationsLines_UndoPutsThemBack()
        {
            // The rules beside the program name no conversion; the user adds one.
            string rules = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Plugins", "Sett-auto", "xmmatch.xml");
            // The shipped text is read before anything changes, so the finally block can write it
            // back; if the file is missing, the test fails here with nothing altered.
            string shipped = System.IO.File.ReadAllText(rules);
            DocumentWorkspace workspace = ProjectCalculationTests.NewProjectWithItems(out GcCatalog unit);
            try
            {
                // The single rule matches lines whose MC starts with 人工, and the applied result
                // matches the item's name: labour ×1.2, material untouched.
                System.IO.File.WriteAllText(rules, "<Mates><Mate><Items><Item Name=\"人工数量×1.2\" Rule=\"'|@MC' LIKE '人工*'\" Value=\"1\" /></Items></Mate></Mates>");
                XmItem de = ProjectCalculationTests.Item(unit, "010101001001", 10, 2, "人工", 0.5, 100.0, "材料", 0.25, 400.0).XmItems[0];

                Convert<RaldaZa.QD2013.QdViewShare.AutoHsForm>(workspace, "自动换算", new[] { de }, form => ((Button)form.Controls.Find("btnOK", true).Single()).PerformClick());

                Assert.Equal(0.6, de.HLItems[0].SL, 6);
                Assert.Equal(0.25, de.HLItems[1].SL);
                // 0.6 × 100 + 0.25 × 400 = 60 + 100 = 160, against 150 before, which undo
                // restores.
                Assert.Equal(60 + 100, de.DJ, 6);
                Assert.Equal("自动换算 人工数量×1.2", de.DeHs.DePubHsLogs.Single().HsName);

                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.Equal(new[] { 0.5, 0.25 }, de.HLItems.Select(l => l.SL));
                Assert.Equal(150, de.DJ, 6);
                Assert.Empty(de.DeHs.DePubHsLogs);
            }
            finally
            {
                System.IO.File.WriteAllText(rules, shipped);
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }
    
        [Fact]
        public void UnitPriceDialog_ShowsTheRationOfTheLibraryForTheRationsCode_AndCancelChangesNothing()
        {
            // The library holds one ration row, so whatever the dialog shows can only come from
            // that row.
            string library = RationDataEngineTests.NewDb("create table Ration (" + RationDataEngineTests.RationColumns + ")",
                "insert into Ration (ID, RATCATID, BH, MC, DW, BASEPRICE, TYPE) values (1, 2, '010101001001-定额', '平整场地(库)', '100m2', '230.5', '定')");
            RationDataEngineTests.NewRationNavigation(library, "");
            DocumentWorkspace workspace = ProjectCalculationTests.NewProjectWithItems(out GcCatalog unit);
            try
            {
                XmItem de = ProjectCalculationTests.Item(unit, "010101001001", 10, 2, "人工", 0.5, 100.0, "机械", 0.1, 800.0).XmItems[0];
                string[] shown = null;

                // The unit-price dialog is opened by nothing in the program: it is opened here on the ration.
                DialogJobsTests.RunAnswered<DedjhsForm>(() =>
                {
                    // The dialog is given the workspace and the ration, and Init must run before
                    // ShowDialog.
                    using (var dialog = new DedjhsForm { DocumentWorkspace = workspace, CurXmItem = de })
                    {
                        dialog.Init();
                        dialog.ShowDialog();
                    }
                }, form =>
                {
                    shown = new[] { "edtDEBH_2", "edtDEMC_1", "edtDEDW_1", "edtDEDJ_1" }.Select(box => form.Controls.Find(box, true).Single().Text).ToArray();
                    ((Button)form.Controls.Find("btnCancel", true).Single()).PerformClick();
                });

                // The four boxes show the library row's code, name, unit and base price.
                Assert.Equal(new[] { "010101001001-定额", "平整场地(库)", "100m2", "230.5" }, shown);
                // Cancel leaves the ration's line prices exactly as they were.
                Assert.Equal(new[] { 100.0, 800 }, de.HLItems.Select(l => l.DJ));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }
        [Fact]
        public void HeightConversionForm_TakesTheChosenGroupsFactorOnTheTickedRationsLabourAndMachine_UndoPutsThemBack()
        {
            DocumentWorkspace workspace = ProjectCalculationTests.NewProjectWithItems(out GcCatalog unit);
            string config = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "raldaza-cghs-" + Guid.NewGuid().ToString("N") + ".xml");
            System.IO.File.WriteAllText(config, "<CgHs><Group Name=\"檐高30m以内\" Bmfw=\"010101*\"><Item Name=\"超高降效\" Xs=\"1.5\" /></Group></CgHs>");
            try
            {
                RaldaZa.QD2013.QDBusiness.CghsUtils.HsHelper.Load(config);
                XmItem item = ProjectCalculationTests.Item(unit, "010101001001", 10, 2, "人工", 0.5, 100.0, "材料", 0.25, 400.0, "机械", 0.1, 800.0);
                XmItem de = item.XmItems[0];

                // The form is opened by nothing in the program: it is opened here on the bill.
                DialogJobsTests.RunAnswered<CgHsForm>(() =>
                {
                    using (var dialog = new CgHsForm())
                    {
                        dialog.Init(workspace, new[] { item });
                        dialog.ShowDialog();
                    }
                }, form =>
                {
                    // The first row of the bill's rations is already ticked when the form opens;
                    // button5 then applies the group.
                    Assert.True(((ListView)form.Controls.Find("listView1", true).Single()).Items[0].Checked);
                    ((Button)form.Controls.Find("button5", true).Single()).PerformClick();
                });

                // Labour 0.5 × 1.5 = 0.75 and machine 0.1 × 1.5 = 0.15, while material stays 0.25.
                Assert.Equal(new[] { 0.75, 0.25, 0.15 }, de.HLItems.Select(l => Math.Round(l.SL, 6)));
                Assert.Equal("超高换算 檐高30m以内 人工机械数量×1.5", de.DeHs.DePubHsLogs.Single().HsName);
                // 0.75 × 100 + 0.25 × 400 + 0.15 × 800 = 75 + 100 + 120 = 295.
                Assert.Equal(75 + 100 + 120, de.DJ, 6);

                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.Equal(new[] { 0.5, 0.25, 0.1 }, de.HLItems.Select(l => l.SL));
                Assert.Empty(de.DeHs.DePubHsLogs);
            }
            finally
            {
                RaldaZa.QD2013.QDBusiness.CghsUtils.HsHelper.Load(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CgHs.xml"));
                System.IO.File.Delete(config);
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }
        [Fact]
        public void BlockConversionForm_ReplacesTheCheckedBlockLineOfTheRationShown_UndoPutsItBack()
        {
            DocumentWorkspace workspace = ProjectCalculationTests.NewProjectWithItems(out GcCatalog unit);
            try
            {
                XmItem item = ProjectCalculationTests.Item(unit, "010401003001", 10, 2, "材料", 5.3, 40.0, "材料", 0.2, 200.0);
                XmItem de = item.XmItems[0];
                de.HLItems[0].MC = "标准砖";

                // The form is opened by nothing in the program: it is opened here on the bill.
                DialogJobsTests.RunAnswered<KdhsForm>(() =>
                {
                    using (var dialog = new KdhsForm())
                    {
                        dialog.Init(workspace, new[] { item });
                        dialog.ShowDialog();
                    }
                }, form =>
                {
                    // simpleButton1 opens the material picker, answered through a nested
                    // RunAnswered with Pick; simpleButton5 then applies the replacement.
                    DialogJobsTests.RunAnswered(() => ((SimpleButton)form.Controls.Find("simpleButton1", true).Single()).PerformClick(), Pick("0413091", "加气混凝土砌块", 250));
                    ((SimpleButton)form.Controls.Find("simpleButton5", true).Single()).PerformClick();
                });

                Assert.Equal(new[] { "加气混凝土砌块", "材料3" }, de.HLItems.Select(l => l.MC));
                Assert.Equal(5.3 * 250 + 40, de.DJ, 6);
                Assert.Equal("块换算 标准砖→加气混凝土砌块", de.DeHs.DePubHsLogs.Single().HsName);

                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.Equal("标准砖", de.HLItems[0].MC);
                // Undo returns the block line to its own price of 40: 5.3 × 40 + 0.2 × 200.
                Assert.Equal(5.3 * 40 + 40, de.DJ, 6);
                Assert.Empty(de.DeHs.DePubHsLogs);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }
        [Fact]
        public void ConcreteConversionForm_ReplacesTheRationsConcreteLineByTheProjectsConcreteChosen_UndoPutsItBack()
        {
            DocumentWorkspace workspace = ProjectCalculationTests.NewProjectWithItems(out GcCatalog unit);
            try
            {
                XmItem item = ProjectCalculationTests.Item(unit, "010501001001", 10, 2, "人工", 0.5, 100.0, "材料", 1.0, 300.0);
                XmItem de = item.XmItems[0];
                de.HLItems[1].MC = "砼C20";
                // A second bill holds the 商品砼C30 line that the form offers as the project's
                // concrete to choose from.
                XmItem other = ProjectCalculationTests.Item(unit, "010501002001", 10, 2, "材料", 1.0, 420.0).XmItems[0];
                other.HLItems[0].MC = "商品砼C30";

                // The form is opened by nothing in the program: it is opened here on the first bill.
                DialogJobsTests.RunAnswered<TongHsForm>(() =>
                {
                    using (var dialog = new TongHsForm())
                    {
                        dialog.Init(workspace, new[] { item });
                        dialog.ShowDialog();
                    }
                }, form =>
                {
                    // The second cell holds the material name; Single fails if the grid lists that
                    // concrete more than once.
                    DataGridViewRow row = form.grdMats.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[1].Value == "商品砼C30");
                    // Setting the current cell is what selects the row the apply button acts on.
                    form.grdMats.CurrentCell = row.Cells[0];
                    ((SimpleButton)form.Controls.Find("simpleButton1", true).Single()).PerformClick();
                });

                Assert.Equal(new[] { "人工0", "商品砼C30" }, de.HLItems.Select(l => l.MC));
                // The replaced line takes the other bill's price: 0.5 × 100 + 1.0 × 420 = 470.
                Assert.Equal(50 + 420, de.DJ, 6);
                Assert.Equal("砼换算 砼C20→商品砼C30", de.DeHs.DePubHsLogs.Single().HsName);

                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.Equal("砼C20", de.HLItems[1].MC);
                Assert.Equal(350, de.DJ, 6);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }
}
}
