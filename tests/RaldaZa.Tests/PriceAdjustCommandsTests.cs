/*
 * Runs the price adjustment commands on a small two-item project and checks what they do to every
 * unit price. Each test builds the project through Project and runs a command through the
 * workspace runner. While the command runs, RunTyped's timer drives the modal dialogs: it types
 * amounts into the input box, presses OK, records and closes messages, and applies the result
 * summary. A per-test delegate can take over any dialog, such as the factor confirmation, the
 * error list, the log or the summary. Prices reads every line back in a fixed order. The tests
 * then check the prices, the dirty flag and, where it applies, undo and redo.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The price adjustments to a target amount (工程.一键调价 on the active catalog, 工程.工程自动调价 on
    /// the whole project), run through the workspace's runner with the amount typed into their input
    /// box, then undone and redone.
    /// </summary>
    public class PriceAdjustCommandsTests
    {
        /// <summary>
        /// The wall under 分项1 is worth 12 × (0.31 × 450 + 2 × 50) = 12 × 239.5 = 2874. The floor
        /// under 分项2 is worth 10 × 1.02 × 60 = 612. The whole project comes to 3486, so an
        /// adjustment limited to 分项1 leaves the floor's 60 alone.
        /// </summary>
        private static DocumentWorkspace Project(out XmItem wall, out XmItem floor)
        {
            DocumentWorkspace workspace = WorkspaceRunnerTests.NewWorkspace();
            wall = new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 12 };
            wall.HLItems.Add(new HLItem { BH = "0401031", MC = "水泥", DW = "t", DJ = 450, SL = 0.31 });
            wall.HLItems.Add(new HLItem { BH = "0403001", MC = "中砂", DW = "m3", DJ = 50, SL = 2 });
            // 分项1 and 分项2 must already exist in the new workspace's catalog tree, because Find
            // looks them up by name.
            CatalogCommandsTests.Find(workspace, "分项1").XmItems.Add(wall);
            floor = new XmItem { BH = "011101001001", MC = "水泥砂浆楼地面", SL = 10 };
            floor.HLItems.Add(new HLItem { BH = "0501001", MC = "地砖", DW = "m2", DJ = 60, SL = 1.02 });
            CatalogCommandsTests.Find(workspace, "分项2").XmItems.Add(floor);
            return workspace;
        }

        /// <summary>
        /// Lists the wall's lines and then the floor's, each in the order they were added, so the
        /// expected arrays are positional.
        /// </summary>
        private static double[] Prices(params XmItem[] items)
        {
            // Rounding to six places keeps a price that was multiplied by a factor such as 0.5 or
            // 2 from failing an exact comparison through floating-point noise.
            return items.SelectMany(item => item.HLItems.Cast<HLItem>()).Select(line => System.Math.Round(line.DJ, 6)).ToArray();
        }

        /// <summary>
        /// Runs the command typing the answers into its input box in turn (each OK pressed after the
        /// timer's tick, so that a message it shows is answered too); returns the prompts shown and
        /// the messages ("caption: text").
        /// </summary>
        private static List<string> RunTyped(string command, DocumentWorkspace workspace, params string[] answers)
        {
            // A null answer leaves every dialog to the timer's built-in handling.
            return RunTyped(command, workspace, null, answers);
        }

        /// <summary>
        /// As above, each other dialog handed first to answer (true when it answered it); the result
        /// summary is applied unless answer takes it.
        /// </summary>
        private static List<string> RunTyped(string command, DocumentWorkspace workspace, System.Func<Form, bool> answer, params string[] answers)
        {
            // shown collects the first prompt and every message. next counts the answers typed so
            // far, so each answer is used once and in order.
            var shown = new List<string>();
            int next = 0;
            // A Windows Forms timer ticks on the UI thread through the message loop, and the
            // command's modal dialogs pump that loop. Its handler can therefore reach dialogs
            // opened inside Run, and disposing it afterwards keeps stray ticks out of later tests.
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    // The snapshot is taken with ToList because closing a form changes
                    // Application.OpenForms while it is being walked.
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList())
                    {
                        // When the caller's delegate returns true, that form gets none of the
                        // handling below on this tick.
                        if (answer != null && answer(form))
                            continue;
                        // By default the result summary is applied with btnApply, so the adjusted
                        // prices stay.
                        if (form is RaldaZa.QD2013.WorkSpace.Forms.AdjustResultSummaryForm)
                            ((Button)form.Controls.Find("btnApply", true).Single()).PerformClick();
                        else if (form.GetType().Name == "MessageBoxForm")
                        {
                            // The message form keeps its text in the non-public field msgbox_text,
                            // read here by reflection, and each message is recorded as "caption:
                            // text".
                            shown.Add(form.Text + ": " + form.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form));
                            form.Close();
                        }
                        else if (form is RaldaZa.Framework.Common.InputBoxFrm && next < answers.Length && Application.OpenForms.Cast<Form>().Last() == form)
                        {
                            // Only the first prompt is recorded, so a box shown again after a
                            // refused amount adds nothing more.
                            if (next == 0)
                                shown.Add(form.Text + ": " + form.Controls.Find("lblPrompt", true).Single().Text);
                            form.Controls.Find("txtValue", true).Single().Text = answers[next++];
                            var ok = (Button)form.Controls.Find("btnOK", true).Single();
                            // The click is posted rather than made inside the tick, so the form
                            // loop finishes before OK's handling opens anything, such as a refusal
                            // message.
                            form.BeginInvoke(new MethodInvoker(ok.PerformClick));
                        }
                    }
                };
                timer.Start();
                // Run must report success. The timer keeps answering until Run returns.
                Assert.True(WorkspaceRunnerTests.Run(command, workspace));
            }
            return shown;
        }

        [Fact]
        public void OneClickAdjust_BringsTheActiveCatalogToTheAmountTyped_WithOneFactor_AndUndoPutsThePricesBack()
        {
            XmItem wall, floor;
            DocumentWorkspace workspace = Project(out wall, out floor);
            // The active catalog limits 一键调价 to 分项1.
            workspace.ActiveCatalog = CatalogCommandsTests.Find(workspace, "分项1");

            // 12 × (0.31 × 450 + 2 × 50) = 2874, brought to 5748: every price of 分项1 doubles.
            List<string> shown = RunTyped("工程.一键调价", workspace, "-1", "5748");

            // "-1" is refused with a message and the box asks again without a second recorded
            // prompt. 5748 is then accepted.
            Assert.Equal(new[] { "一键调价: 当前金额 2874，调整到：", "一键调价: 请输入大于0的金额。" }, shown);
            // 5748 / 2874 gives a factor of 2, so 450 becomes 900 and 50 becomes 100, while the
            // floor's 60 outside 分项1 is unchanged.
            Assert.Equal(new[] { 900.0, 100.0, 60.0 }, Prices(wall, floor));
            Assert.True(workspace.Document.DirtyFlags.Dirty);

            // Undo restores the old prices and redo applies the same factor again.
            Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
            Assert.Equal(new[] { 450.0, 50.0, 60.0 }, Prices(wall, floor));
            Assert.True(WorkspaceRunnerTests.Run("工程.重做", workspace));
            Assert.Equal(new[] { 900.0, 100.0, 60.0 }, Prices(wall, floor));
        }

        [Fact]
        public void AutoAdjust_BringsTheWholeProjectToTheAmountTyped_AndCancelChangesNothing()
        {
            XmItem wall, floor;
            DocumentWorkspace workspace = Project(out wall, out floor);
            workspace.ActiveCatalog = CatalogCommandsTests.Find(workspace, "分项1");

            // The first dialog is cancelled, so nothing is adjusted and the document stays clean.
            WorkspaceCommandsTests.RunAnswered(() => WorkspaceRunnerTests.Run("工程.工程自动调价", workspace), form =>
                ((Button)form.Controls.Find("btnCancel", true).Single()).PerformClick());
            Assert.Equal(new[] { 450.0, 50.0, 60.0 }, Prices(wall, floor));
            Assert.False(workspace.Document.DirtyFlags.Dirty);

            // 2874 + 10 × 1.02 × 60 = 3486, brought to 1743: every price of the project halves.
            List<string> shown = RunTyped("工程.工程自动调价", workspace, "1743");

            // Although 分项1 is active, the current amount is the whole project's 3486.
            Assert.Equal(new[] { "工程自动调价: 当前金额 3486，调整到：" }, shown);
            // 1743 / 3486 gives a factor of 0.5 on every line, the floor's included: 450 becomes
            // 225, 50 becomes 25 and 60 becomes 30.
            Assert.Equal(new[] { 225.0, 25.0, 30.0 }, Prices(wall, floor));
        }

        [Fact]
        public void AutoAdjust_AsksAboutAFactorAbove3_RetriesWithTheNextAmount_AndListsTheLinesWithoutAPrice()
        {
            XmItem wall, floor;
            DocumentWorkspace workspace = Project(out wall, out floor);
            // A zero-priced line adds nothing to the 3486, but it is reported as a line without a
            // price.
            floor.HLItems.Add(new HLItem { BH = "0599001", MC = "其他材料", DW = "元", DJ = 0, SL = 1 });
            var seen = new List<string>();
            // 3486 × 4: the factor 4 is asked about; 重新调整 asks again and 6972 doubles the prices.
            RunTyped("工程.工程自动调价", workspace, form =>
            {
                // Returning true without clicking leaves the form open, so a later tick retries
                // until btnNo is enabled and the buttons take clicks.
                if (form is RaldaZa.QD2013.WorkSpace.Forms.AdjustConfirmForm)
                {
                    // 重新调整 takes clicks once the countdown has let 取消 go.
                    if (form.Controls.Find("btnNo", true).Single().Enabled)
                    {
                        // 13944 / 3486 gives a factor of 4, which the hint reports as above 3.
                        seen.Add(form.Controls.Find("lbHint", true).Single().Text);
                        ((Button)form.Controls.Find("btnReAdjust", true).Single()).PerformClick();
                    }
                    return true;
                }
                // The error form has one tab per kind of unpriced line, with its count. Here only
                // the material line is unpriced, so it shows 材料价(1) and 清单价(0).
                if (form is RaldaZa.QD2013.WorkSpace.Forms.AdjustErrorForm)
                {
                    var tabs = (TabControl)form.Controls.Find("tabControl1", true).Single();
                    seen.Add(string.Join(",", tabs.TabPages.Cast<TabPage>().Select(page => page.Text)));
                    ((Button)form.Controls.Find("button1", true).Single()).PerformClick();
                    return true;
                }
                return false;
            }, "13944", "6972");

            // After 重新调整 the second answer, 6972, gives a factor of 2: 60 becomes 120, and the
            // zero price stays 0.
            Assert.Equal(new[] { "原因：调整系数 4 大于3", "材料价(1),清单价(0)" }, seen);
            Assert.Equal(new[] { 900.0, 100.0, 120.0, 0.0 }, Prices(wall, floor));
            Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
            Assert.Equal(new[] { 450.0, 50.0, 60.0, 0.0 }, Prices(wall, floor));
        }

        [Fact]
        public void OneClickAdjust_ShowsTheResultSummary_AndClosingItPutsThePricesBack()
        {
            XmItem wall, floor;
            DocumentWorkspace workspace = Project(out wall, out floor);
            workspace.ActiveCatalog = CatalogCommandsTests.Find(workspace, "分项1");
            string page = null;
            RunTyped("工程.一键调价", workspace, form =>
            {
                var summary = form as RaldaZa.QD2013.WorkSpace.Forms.AdjustResultSummaryForm;
                if (summary == null)
                    return false;
                // The summary HTML is read before btnClose is clicked, since closing dismisses the
                // form.
                page = summary.SummaryHtml();
                ((Button)form.Controls.Find("btnClose", true).Single()).PerformClick();
                return true;
            }, "1437");

            // 2874 halved: the summary gives the amounts and each line's price before and after.
            Assert.Contains("<td>调整前金额</td><td>2,874.00</td>", page);
            Assert.Contains("<td>目标金额</td><td>1,437.00</td>", page);
            Assert.Contains("<td>调整后金额</td><td>1,437.00</td>", page);
            Assert.Contains("<td>0401031</td><td>水泥</td><td>t</td><td>450</td><td>225</td>", page);
            // Closing the summary instead of applying it leaves the prices as they were and the
            // document clean.
            Assert.Equal(new[] { 450.0, 50.0, 60.0 }, Prices(wall, floor));
            Assert.False(workspace.Document.DirtyFlags.Dirty);
        }

        [Fact]
        public void OneClickAdjust_DroppingAFactorAbove3_OffersTheLog_AndLeavesThePrices()
        {
            XmItem wall, floor;
            DocumentWorkspace workspace = Project(out wall, out floor);
            workspace.ActiveCatalog = CatalogCommandsTests.Find(workspace, "分项1");
            string log = null;
            RunTyped("工程.一键调价", workspace, form =>
            {
                if (form is RaldaZa.QD2013.WorkSpace.Forms.AdjustConfirmForm)
                {
                    Button cancel = (Button)form.Controls.Find("btnNo", true).Single();
                    // 28740 / 2874 gives a factor of 10, which is above 3. The log == null check
                    // stops a second cancel once the log form has been seen, and the click is
                    // posted so it runs after this tick's form loop.
                    if (cancel.Enabled && log == null)
                        form.BeginInvoke(new MethodInvoker(cancel.PerformClick));
                    return true;
                }
                if (form is RaldaZa.QD2013.WorkSpace.Forms.LogExtractionForm)
                {
                    log = form.Controls.Find("txtLog", true).Single().Text;
                    form.Close();
                    return true;
                }
                return false;
            }, "28740");

            Assert.Equal("一键调价：当前金额 2874，调整到 28740，调整系数 10", log);
            // Dropping the factor leaves every price and the dirty flag untouched.
            Assert.Equal(new[] { 450.0, 50.0, 60.0 }, Prices(wall, floor));
            Assert.False(workspace.Document.DirtyFlags.Dirty);
        }

        [Fact]
        public void AdjustObjectInfo_ShowsTheLinesValues_AndTheRationItStandsUnder_AndBackClosesIt()
        {
            DocumentWorkspace workspace = WorkspaceRunnerTests.NewWorkspace();
            var wall = new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 12 };
            var ration = new XmItem { BH = "A1-1", MC = "砖墙 一砖", DW = "10m3", SL = 1.2 };
            var cement = new HLItem { BH = "0401031", MC = "水泥", DW = "t", DJ = 450, SL = 0.315 };
            ration.HLItems.Add(cement);
            wall.XmItems.Add(ration);
            CatalogCommandsTests.Find(workspace, "分项1").XmItems.Add(wall);

            // The element is built from the cement line itself. Its type is set to 材料, and edtYSLX
            // shows that type.
            var element = RaldaZa.QD2013.QDBusiness.自动调价.AdjustElement.FromObject(cement);
            element.ElementType = RaldaZa.QD2013.QDBusiness.自动调价.TargetValuePlace.材料;
            using (var form = new RaldaZa.QD2013.WorkSpace.Forms.AdjustObjectInfoForm(element))
            {
                form.Show();
                // DoEvents lets the form's load handling fill the fields and the tree before they
                // are read.
                Application.DoEvents();
                System.Func<string, string> text = name => WorkspaceCommandsTests.Field<DevExpress.XtraEditors.TextEdit>(form, name).Text;
                // The content 0.315 is shown as 0.32.
                Assert.Equal(new[] { "0401031", "水泥", "材料", "t", "450", "0.32" },
                    new[] { text("edtCLBH"), text("edtCLMC"), text("edtYSLX"), text("edtCLDW"), text("edtDJ"), text("edtHL") });

                // The ration the line stands under: its code, name, unit and quantity, the line's amount in it (0.315 × 1.2)
                // and the bill item it belongs to.
                var tree = form.treeListHzclXgde;
                // The cement line stands under exactly one ration, so the tree holds a single
                // node.
                Assert.Equal(1, tree.Nodes.Count);
                // The columns are read in visible order. The line's amount in the ration is 0.315
                // × 1.2 = 0.378.
                Assert.Equal(new[] { "A1-1", "砖墙 一砖", "10m3", "1.2", "0.378", "实心砖墙" },
                    tree.Columns.Cast<DevExpress.XtraTreeList.Columns.TreeListColumn>().OrderBy(c => c.VisibleIndex)
                        .Select(c => tree.Nodes[0].GetDisplayText(c)).ToArray());

                ((Button)form.Controls.Find("btnBack", true).Single()).PerformClick();
                // btnBack hides the form.
                Assert.False(form.Visible);
            }
        }
    }
}
