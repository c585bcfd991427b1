/*
 * Exercises the bill view's quantity commands end to end: each test builds bill items, opens their
 * 分部分项 view through BillOf or a project helper, runs a command by name through InvokeAction or a
 * context-menu item, and checks the items' fields afterwards. Commands that open a modal window
 * are answered from a WinForms Timer, whose Tick runs on the UI thread inside the dialog's own
 * message loop, so the handler can fill in and close the window while InvokeAction is still
 * blocked. Most tests then run 工程.撤销 once to show that a single undo step restores everything the
 * command changed. Each test that opens a workspace closes it in a finally block. Tests that set
 * CommonHelper.qdcodes, JJGlobalData.CurJj or the QDSortMethod setting undo that change there too,
 * because those values are static and outlive the test.
 */
using System.Linq;
using System.Windows.Forms;
using RaldaZa.Framework.Common;
using RaldaZa.QD2013;
using RaldaZa.QD2013.CalculateDetail;
using RaldaZa.QD2013.Consumption.Forms;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.项目;
using RaldaZa.QD2013.工程量.右键菜单窗体;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The bill-quantity commands (工程量.*) run from the bill view (分部分项) of a project's unit, found by name
    /// through the view's action factory and run by the workspace's runner, on the focused item.
    /// </summary>
    public class BillQuantityCommandsTests
    {
        /// <summary>
        /// Builds a one-unit document holding the given items in the given order, opens its bill
        /// view in a new document workspace, and focuses the first row. Commands that act on the
        /// focused item therefore act on items[0]. The caller owns the returned workspace and must
        /// close it with ProjectFileJobsTests.CloseView. BillParameterTests uses this method as
        /// well, which is why it is internal.
        /// </summary>
        internal static CalculateDetailView BillOf(out DocumentWorkspace workspace, params XmItem[] items)
        {
            // GcInfo is set here because the document's project info is read once the view is
            // shown; PrName only names the project.
            var document = new Document { GcInfo = new GcInfo { PrName = "教学楼" } };
            // Add creates the unit catalog that the items go into. The same object becomes the
            // workspace's ActiveCatalog below.
            GcCatalog unit = document.Add();
            foreach (XmItem item in items)
                unit.XmItems.Add(item);
            // Application start-up runs before Global.AppWorkspace is used on the next line.
            AppStart.Init(null);
            workspace = Global.AppWorkspace.AddNewDocumentWorkspace();
            workspace.Document = document;
            workspace.ActiveCatalog = unit;
            // The area is shown only after Document and ActiveCatalog are set. The view that
            // becomes ActiveExpansionView is then cast to the bill view.
            workspace.ShowArea("分部分项");
            var bill = (CalculateDetailView)workspace.ActiveExpansionView;
            // Without a focused node, commands that work on the focused item would have nothing to
            // act on.
            bill.tlItems.FocusedNode = bill.tlItems.Nodes[0];
            return bill;
        }

        [Fact]
        public void UpdateQuantity_SumsTheCountedFormulaLines_UndoPutsTheQuantityBack()
        {
            // The starting SL of 12 must be replaced by the sum of the counted formula lines
            // below.
            var wall = new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 12 };
            // The formula list is created with wall as its owner and replaces the item's ExpInfo.
            wall.ExpInfo = new ElementList<ExpLine>(wall);
            // (12+8)*0.5 evaluates to 10.
            wall.ExpInfo.Add(new ExpLine { Desc = "墙长", Exp = "(12+8)*0.5", IsAdd = true });
            wall.ExpInfo.Add(new ExpLine { Desc = "扣门", Exp = "-2.1", IsAdd = true });
            // IsAdd false: the line is still evaluated to 99 but is left out of the sum.
            wall.ExpInfo.Add(new ExpLine { Desc = "备注", Exp = "99", IsAdd = false });
            // An empty expression evaluates to NaN and is not counted.
            wall.ExpInfo.Add(new ExpLine { Desc = "空", Exp = "", IsAdd = true });
            DocumentWorkspace workspace;
            CalculateDetailView bill = BillOf(out workspace, wall);
            try
            {
                Assert.True(bill.InvokeAction("工程量.更新工程量"));

                // 10 + (-2.1) = 7.9. The 99 line and the NaN line are excluded. Six decimal places
                // allow for floating-point error.
                Assert.Equal(7.9, wall.SL, 6);
                // Only the first three lines are compared here, because NaN never equals NaN; the
                // fourth line is checked separately on the next line.
                Assert.Equal(new[] { 10, -2.1, 99 }, wall.ExpInfo.Take(3).Select(line => line.Result));
                Assert.True(double.IsNaN(wall.ExpInfo[3].Result));
                // One undo step must bring SL back to its value before the update.
                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.Equal(12, wall.SL);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void NameSync_GivesTheFocusedItemsNameToTheOtherItemsOfItsCode_UndoPutsThemBack()
        {
            // The focused item, first in the list, supplies the name that is copied.
            var wall = new XmItem { BH = "010401003001", MC = "实心砖墙 240", SL = 12 };
            var sameCode = new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 3 };
            // The code differs from wall's only in the last digits, so this item must keep its own
            // name.
            var otherCode = new XmItem { BH = "010401003002", MC = "实心砖墙", SL = 5 };
            DocumentWorkspace workspace;
            CalculateDetailView bill = BillOf(out workspace, wall, sameCode, otherCode);
            try
            {
                Assert.True(bill.InvokeAction("工程量.名称同步修改"));

                // Only items whose BH matches the focused item's code in full take its MC.
                Assert.Equal(new[] { "实心砖墙 240", "实心砖墙 240", "实心砖墙" }, new[] { wall.MC, sameCode.MC, otherCode.MC });
                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                // Undo restores the name that the command overwrote.
                Assert.Equal("实心砖墙", sameCode.MC);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void ForceUnitPrice_SetsTheAnsweredPriceAndItsTotal_UndoPutsThemBack()
        {
            var wall = new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 12, DJ = 100, HJ = 1200 };
            DocumentWorkspace workspace;
            CalculateDetailView bill = BillOf(out workspace, wall);
            try
            {
                // InvokeAction blocks while the input box is open. The timer runs on the UI thread
                // and answers the box from within its modal loop.
                using (var timer = new Timer { Interval = 50 })
                {
                    timer.Tick += (sender, e) =>
                    {
                        // Ticks that fire before the box is visible do nothing.
                        InputBoxFrm box = Application.OpenForms.OfType<InputBoxFrm>().FirstOrDefault(f => f.Visible);
                        if (box == null) return;
                        // The box opens pre-filled with the item's current DJ of 100.
                        Assert.Equal("100", box.Controls.OfType<TextBox>().Single().Text);
                        box.Controls.OfType<TextBox>().Single().Text = "125.5";
                        // Pressing OK closes the box and lets InvokeAction return.
                        box.Controls.OfType<Button>().Single(b => b.Name == "btnOK").PerformClick();
                    };
                    timer.Start();
                    Assert.True(bill.InvokeAction("工程量.强制修改清单综合单价"));
                }

                // DJ takes the typed 125.5, and HJ is worked out again as 125.5 × SL 12 = 1506.
                Assert.Equal(new[] { 125.5, 1506 }, new[] { wall.DJ, wall.HJ });
                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                // One undo restores both DJ and HJ to 100 and 1200.
                Assert.Equal(new[] { 100.0, 1200 }, new[] { wall.DJ, wall.HJ });
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void UpdateControlPrice_GivesTheItemsQuantityAndPricesToItsControlPrice_UndoTakesItBack()
        {
            var wall = new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 12, DJ = 100, HJ = 1200 };
            DocumentWorkspace workspace;
            CalculateDetailView bill = BillOf(out workspace, wall);
            try
            {
                // KZJ starts as null, so the command has to create the object, not only fill it
                // in.
                Assert.Null(wall.KZJ);
                Assert.True(bill.InvokeAction("工程量.更新控制价量价"));

                // KZJ copies the item's own SL, DJ and HJ: 12, 100 and 1200.
                Assert.Equal(new[] { 12.0, 100, 1200 }, new[] { wall.KZJ.SL, wall.KZJ.DJ, wall.KZJ.HJ });
                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                // Undo removes the KZJ object again, rather than zeroing its values.
                Assert.Null(wall.KZJ);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void OtherMaterialLibrary_PricesTheItemsLinesOfThePickedCode_UndoPutsThePriceBack()
        {
            var wall = new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 12 };
            // This line's BH matches the material picked in the dialog below.
            wall.HLItems.Add(new HLItem { BH = "0401031", MC = "水泥", SL = 0.31, DJ = 450 });
            // No material with this BH is offered, so the line's DJ must stay at 80.
            wall.HLItems.Add(new HLItem { BH = "0403001", MC = "中砂", SL = 1.2, DJ = 80 });
            DocumentWorkspace workspace;
            CalculateDetailView bill = BillOf(out workspace, wall);
            try
            {
                using (var timer = new Timer { Interval = 50 })
                {
                    timer.Tick += (sender, e) =>
                    {
                        SelectMaterialFrm select = Application.OpenForms.OfType<SelectMaterialFrm>().FirstOrDefault(f => f.Visible);
                        if (select == null) return;
                        ListBox list = select.Controls.OfType<ListBox>().Single();
                        // The picked material is added to the dialog's list and selected in one
                        // step, because Add returns the new item's index.
                        list.SelectedIndex = list.Items.Add(new XXJMaterial { BH = "0401031", MC = "水泥", DJ = 480 });
                        // Setting DialogResult on a modal form closes it, which ends the blocked
                        // InvokeAction.
                        select.DialogResult = DialogResult.OK;
                    };
                    timer.Start();
                    // This action name has no 工程量. prefix, unlike the other commands in this
                    // class.
                    Assert.True(bill.InvokeAction("调用其它材料库"));
                }

                // Only the line whose code matches the picked material takes its price, 480; the
                // 0403001 line keeps 80.
                Assert.Equal(new[] { 480.0, 80 }, wall.HLItems.Cast<HLItem>().Select(hl => hl.DJ));
                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                // Undo puts the first line's price back to 450.
                Assert.Equal(450, ((HLItem)wall.HLItems[0]).DJ);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        /// <summary>
        /// These are found and run from the bill view but do nothing yet (no ration library or importer here: see
        /// the README).
        /// </summary>
        [Theory]
        [InlineData("工程量.材料编码")]
        [InlineData("工程量.Excel导入")]
        public void CommandsWithoutTheirPlace_RunAndChangeNothing(string command)
        {
            var wall = new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 12 };
            DocumentWorkspace workspace;
            CalculateDetailView bill = BillOf(out workspace, wall);
            try
            {
                // Both commands are found and report success even though nothing is done.
                Assert.True(bill.InvokeAction(command));

                // Code, name and quantity all keep their starting values.
                Assert.Equal(new object[] { "010401003001", "实心砖墙", 12.0 }, new object[] { wall.BH, wall.MC, wall.SL });
                // An empty undo stack shows that no undo step was recorded either.
                Assert.Empty(workspace.History.UndoStack);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void VariableTable_ShowsTheUnitsVariables_AndKeepsTheRowsTheUserLeavesOnOK()
        {
            var wall = new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 12 };
            DocumentWorkspace workspace;
            CalculateDetailView bill = BillOf(out workspace, wall);
            // The unit's variables are stored as name=value lines separated by CRLF. They are set
            // after BillOf because the unit only exists once BillOf has run.
            workspace.ActiveCatalog.Var = "L=12\r\nH=3";
            try
            {
                var shown = new System.Collections.Generic.List<string>();
                using (var timer = new Timer { Interval = 50 })
                {
                    timer.Tick += (sender, e) =>
                    {
                        var dialog = Application.OpenForms.OfType<RaldaZa.QD2013.工程量.Forms.FrmZaLiangDialog>().FirstOrDefault(f => f.Visible);
                        if (dialog == null) return;
                        // The timer is stopped so that the dialog is read and edited only once.
                        timer.Stop();
                        shown.Add(dialog.Text);
                        // The grid's trailing new-row placeholder is skipped, so only the stored
                        // variables are recorded.
                        foreach (DataGridViewRow row in dialog.gridVars.Rows)
                            if (!row.IsNewRow) shown.Add(row.Cells[0].Value + "=" + row.Cells[1].Value);
                        // Row 1 is H, which changes from 3 to 3.6.
                        dialog.gridVars.Rows[1].Cells[1].Value = "3.6";
                        // The added row B=0.24 must appear at the end of the saved text.
                        dialog.gridVars.Rows.Add("B", "0.24");
                        dialog.btnOK.PerformClick();
                    };
                    timer.Start();
                    Assert.True(bill.InvokeAction("工程量.计算变量表"));
                }

                // The dialog title names the focused item, and its rows list the unit's variables
                // in stored order.
                Assert.Equal(new[] { "工程量计算变量表 - 实心砖墙", "L=12", "H=3" }, shown);
                // On OK the rows are written back to Var in grid order: the edited H and the new
                // B, joined by CRLF.
                Assert.Equal("L=12\r\nH=3.6\r\nB=0.24", workspace.ActiveCatalog.Var);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void PricingFilter_KeepsTheRateGivenForThePricedItem_AndSaysSo()
        {
            var wall = new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 12 };
            // The sub-item makes wall an item that already has a ration under it.
            wall.XmItems.Add(new XmItem { BH = "A3-1", MC = "砖墙", SL = 12 });
            DocumentWorkspace workspace;
            CalculateDetailView bill = BillOf(out workspace, wall);
            try
            {
                var shown = new System.Collections.Generic.List<string>();
                using (var timer = new Timer { Interval = 50 })
                {
                    timer.Tick += (sender, e) =>
                    {
                        // The list is copied with ToList because closing a form inside the loop
                        // changes Application.OpenForms.
                        foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                        {
                            var dialog = form as RaldaZa.QD2013.工程量.Forms.FrmZjfq;
                            if (dialog != null)
                            {
                                // The dialog opens showing a rate of 0, which is recorded next to
                                // its title.
                                shown.Add(dialog.Text + " " + dialog.numRate.Value);
                                dialog.numRate.Value = 80;
                                dialog.btnOK.PerformClick();
                            }
                            else if (form.GetType().Name == "MessageBoxForm")
                            {
                                shown.Add("message");
                                form.Close();
                            }
                        }
                    };
                    timer.Start();
                    Assert.True(bill.InvokeAction("工程量.组价过滤"));
                }

                // The rate dialog comes first, followed by a single message, in that order.
                Assert.Equal(new[] { "组价过滤 0", "message" }, shown);
                // The rate typed into the dialog, 80, is stored on the item.
                Assert.Equal(80, wall.ZJMatchRate);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void ResetBillCodes_GivesItemsOfAnOldCodeTheCurrentEditionsCode_KeepingTheirSerial()
        {
            var wall = new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 12 };
            // This code has no entry in qdcodes, so the item must keep it.
            var block = new XmItem { BH = "010402001002", MC = "砌块墙", SL = 5 };
            DocumentWorkspace workspace;
            CalculateDetailView bill = BillOf(out workspace, wall, block);
            // Code 010401003 is mapped to a list that ends in 010401012; the assertion below
            // expects wall to take that last code followed by its own serial 001. qdcodes is
            // static, so this entry is shared by every test until it is cleared.
            CommonHelper.qdcodes["010401003"] = new[] { "010401003", "010401012" };
            try
            {
                var asked = new System.Collections.Generic.List<string>();
                using (var timer = new Timer { Interval = 50 })
                {
                    timer.Tick += (sender, e) =>
                    {
                        Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
                        Button yes = box == null ? null : box.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Yes");
                        // The handler acts only once a message box with a Yes button is showing.
                        if (yes == null) return;
                        asked.Add(box.Text);
                        yes.PerformClick();
                    };
                    timer.Start();
                    Assert.True(bill.InvokeAction("工程量.重置清单编码"));
                }

                // Exactly one confirmation, titled 提示, is asked.
                Assert.Equal(new[] { "提示" }, asked);
                // 010401003001 becomes 010401012001 because its serial is kept. The block item,
                // which has no mapping, is unchanged.
                Assert.Equal(new[] { "010401012001", "010402001002" }, new[] { wall.BH, block.BH });
            }
            finally
            {
                // Clear empties the whole static dictionary, not just the entry this test added.
                CommonHelper.qdcodes.Clear();
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void ResetRationCodes_GivesEachRationTheNewestLibraryCodeOfItsFirstFiveCharacters_ButNotMachineFees()
        {
            // A ration library file holding two A3-00 rations and one JX001 ration.
            string library = RationDataEngineTests.NewDb("create table Ration (" + RationDataEngineTests.RationColumns + ")",
                "insert into Ration (ID, RATCATID, BH, MC, DW, TYPE) values (1, 2, 'A3-0010', '砖墙', 'm3', '定')",
                "insert into Ration (ID, RATCATID, BH, MC, DW, TYPE) values (2, 2, 'A3-0015', '实心砖墙(新)', '10m3', '定')",
                "insert into Ration (ID, RATCATID, BH, MC, DW, TYPE) values (3, 2, 'JX0019', '机械费(新)', '元', '定')");
            // The rations used for code lookup come from the library file made just above.
            RationDataEngineTests.NewRationNavigation(library, "");
            var wall = new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 12 };
            // First five characters A3-00 match A3-0010 and A3-0015; the assertion below expects
            // A3-0015.
            var brick = new XmItem { BH = "A3-0012", MC = "砖墙", DW = "m3", SL = 12 };
            // First five characters JX001 match JX0019, yet the assertion below expects this line
            // to keep JX0011.
            var machine = new XmItem { BH = "JX0011", MC = "机械费", SL = 1 };
            // B1-00 has no match in the library, so the item stays as it is.
            var other = new XmItem { BH = "B1-0001", MC = "抹灰", SL = 3 };
            wall.XmItems.Add(brick);
            wall.XmItems.Add(machine);
            wall.XmItems.Add(other);
            DocumentWorkspace workspace;
            CalculateDetailView bill = BillOf(out workspace, wall);
            try
            {
                var asked = new System.Collections.Generic.List<string>();
                using (var timer = new Timer { Interval = 50 })
                {
                    timer.Tick += (sender, e) =>
                    {
                        Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
                        Button yes = box == null ? null : box.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Yes");
                        if (yes == null) return;
                        asked.Add(box.Text);
                        yes.PerformClick();
                    };
                    timer.Start();
                    Assert.True(bill.InvokeAction("工程量.重置定额编码"));
                }

                // The command asks once before changing any codes.
                Assert.Single(asked);
                // The brick ration takes the code, name and unit of A3-0015 all together, not only
                // its code.
                Assert.Equal(new[] { "A3-0015", "实心砖墙(新)", "10m3" }, new[] { brick.BH, brick.MC, brick.DW });
                Assert.Equal("JX0011", machine.BH);
                Assert.Equal(new[] { "B1-0001", "抹灰" }, new[] { other.BH, other.MC });
                // The bill item itself is not a ration, so its code is left alone.
                Assert.Equal("010401003001", wall.BH);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        /// <summary>
        /// A machine library that has the machines it is given (by code).
        /// </summary>
        private class MachineLibrary : RaldaZa.QD2013.DataCenter.DataCache.IJjDataCache
        {
            /// <summary>
            /// The library's contents, filled in by the test before the command runs.
            /// </summary>
            public readonly System.Collections.Generic.List<XXJMaterial> Machines = new System.Collections.Generic.List<XXJMaterial>();
            /// <summary>
            /// Looks up the first machine with an equal BH. It returns null when there is none.
            /// </summary>
            public IMaterialData GetMaterialData(string bh) { return Machines.FirstOrDefault(m => m.BH == bh); }
            /// <summary>
            /// Looks up by the BH of the given info only.
            /// </summary>
            public IMaterialData GetMaterialData(IBaseReadClInfo clInfo) { return GetMaterialData(clInfo.BH); }
            /// <summary>
            /// Reports true once the library holds at least one entry.
            /// </summary>
            public bool ChangeReplace { get { return Machines.Count > 0; } }
            /// <summary>
            /// There is nothing to load, because the entries are added directly to Machines.
            /// </summary>
            public void LoadData() { }
            public IMaterialData GetClforbh(string bh) { return GetMaterialData(bh); }
        }

        [Fact]
        public void RefitMachines_GivesTheRationsMachineLinesTheLibrarysMachineOfTheirCode_AfterTheUserAgrees()
        {
            var wall = new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 12 };
            var brick = new XmItem { BH = "A3-0012", MC = "砖墙", DW = "m3", SL = 12 };
            // LB 机 marks this line as a machine line, which the command replaces from the library.
            var mixer = new HLItem { BH = "C12", MC = "灰浆搅拌机", DW = "台班", LB = "机", DJ = 80, SL = 0.04 };
            // LB 材 line: the library also holds an entry with this code, but the line must keep
            // its values.
            var cement = new HLItem { BH = "0401031", MC = "水泥", DW = "t", LB = "材", DJ = 450, SL = 0.31 };
            brick.HLItems.Add(mixer);
            brick.HLItems.Add(cement);
            wall.XmItems.Add(brick);
            var library = new MachineLibrary();
            library.Machines.Add(new XXJMaterial { BH = "C12", MC = "灰浆搅拌机 200L", GG = "200L", DW = "台班", LB = "机", DJ = 96 });
            library.Machines.Add(new XXJMaterial { BH = "0401031", MC = "水泥 P.O42.5", DW = "t", LB = "材", DJ = 500 });
            // CurJj is static, so the stub is set before the view opens and reset to null in the
            // finally block.
            RaldaZa.QD2013.DataCenter.DataCache.JJGlobalData.CurJj = library;
            DocumentWorkspace workspace;
            CalculateDetailView bill = BillOf(out workspace, wall);
            try
            {
                var asked = new System.Collections.Generic.List<string>();
                using (var timer = new Timer { Interval = 50 })
                {
                    timer.Tick += (sender, e) =>
                    {
                        Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
                        Button yes = box == null ? null : box.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Yes");
                        if (yes == null) return;
                        asked.Add(box.Text);
                        yes.PerformClick();
                    };
                    timer.Start();
                    Assert.True(bill.InvokeAction("工程量.重套机械"));
                }

                // One confirmation is asked, and the refit runs once it is answered with Yes.
                Assert.Single(asked);
                // The machine line takes the library entry's name, GG and DJ, while its code stays
                // C12.
                Assert.Equal(new object[] { "C12", "灰浆搅拌机 200L", "200L", 96.0 }, new object[] { mixer.BH, mixer.MC, mixer.GG, mixer.DJ });
                // Not a machine code: the material line keeps its own values.
                Assert.Equal(new object[] { "水泥", 450.0 }, new object[] { cement.MC, cement.DJ });
            }
            finally
            {
                // Clearing the static library keeps later tests from seeing the stub.
                RaldaZa.QD2013.DataCenter.DataCache.JJGlobalData.CurJj = null;
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void AutoCatalogNodes_PutsASectionBeforeEachChapterOfTheBillCodes_UndoTakesThemOut()
        {
            // 010401003001 and 010402001001 share the first four characters, 0104, so they fall
            // under one section node.
            var wall = new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 12 };
            var block = new XmItem { BH = "010402001001", MC = "砌块墙", SL = 8 };
            var column = new XmItem { BH = "010502001001", MC = "矩形柱", SL = 3 };
            DocumentWorkspace workspace;
            CalculateDetailView bill = BillOf(out workspace, wall, block, column);
            try
            {
                // The action runs on the whole unit, not only on the focused item.
                Assert.True(bill.InvokeAction("工程量.自动生成目录节点"));

                GcCatalog unit = workspace.ActiveCatalog;
                // A node coded with the first four characters is placed before each group: 0104
                // before the two wall items and 0105 before the column.
                Assert.Equal(new[] { "0104", "010401003001", "010402001001", "0105", "010502001001" }, unit.XmItems.Select(x => x.BH));
                // The inserted nodes are catalog rows, not bill items.
                Assert.Equal(XmElementType.Catalog, unit.XmItems[0].XmType);
                // The count that 师徒关系.current keeps for 径自动生成目录节点 must be 1 after this one run.
                Assert.Equal(1, 师徒关系.current.Count(师徒关系.径自动生成目录节点));
                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                // One undo removes both inserted nodes and leaves the items in their original
                // order.
                Assert.Equal(new[] { "010401003001", "010402001001", "010502001001" }, unit.XmItems.Select(x => x.BH));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }
        [Fact]
        public void UnitPriceBackCalculation_TickingTheKinds_WorksTheRatioOut_WithMainMaterialsTheirShare()
        {
            // A project with an empty unit, created without BillOf; the unit is returned through
            // the out parameter.
            DocumentWorkspace workspace = ProjectCalculationTests.NewProjectWithItems(out GcCatalog unit);
            try
            {
                ProjectCalculationTests.Item(unit, "010101001001", 2, 2, "人工", 1.0, 120.0, "主材", 1.0, 80.0);
                // The bill page is opened by clicking its tab, so the context menu used below
                // belongs to a shown view.
                CalculateDetailView bill = ProjectPagesTests.ClickTab<CalculateDetailView>(workspace, "分部分项");
                var ratios = new System.Collections.Generic.List<decimal>();
                // ClickItem clicks the menu item and passes the window it opens to the callback,
                // which must close it.
                MainMenu.ClickItem(ProjectWindowJobsTests.MenuItem(bill.tlItems.ContextMenuStrip.Items, "工程.清单综合单价反算"), form =>
                {
                    var ratio = (NumericUpDown)form.Controls.Find("nudKzjdjRate", true).Single();
                    System.Func<string, CheckBox> box = name => (CheckBox)form.Controls.Find(name, true).Single();
                    // The ratio shown before anything is ticked.
                    ratios.Add(ratio.Value);
                    // 人工 ticked (or unticked) with no item checked, then 主材 ticked and unticked with the item checked.
                    box("ckbRG").Checked = !box("ckbRG").Checked;
                    // Ticking a kind with no item checked leaves the ratio at 1.
                    ratios.Add(ratio.Value);
                    ((ListView)form.Controls.Find("lstQds", true).Single()).Items[0].Checked = true;
                    box("ckbZC").Checked = true;
                    // With the item checked, ticking 主材 changes the ratio to 0.28.
                    ratios.Add(ratio.Value);
                    box("ckbZC").Checked = false;
                    // Unticking 主材 leaves the ratio at 0.28; it is not recalculated back to 1.
                    ratios.Add(ratio.Value);
                    ((Button)form.Controls.Find("btnCancel", true).Single()).PerformClick();
                });

                // 主材 ticked: the item's main materials (80 of its 200 a unit, 0.4) over 1 + the share besides labour (0.4).
                Assert.Equal(new[] { 1M, 1M, 0.28M, 0.28M }, ratios);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void UnitPriceBackCalculation_ByOnePointOneFiveTyped_OnLabourMaterialAndMachine_ScalesTheCheckedItemsLinesByIt_AsOneStep()
        {
            DocumentWorkspace workspace = ProjectCalculationTests.NewProjectWithItems(out GcCatalog unit);
            try
            {
                XmItem first = ProjectCalculationTests.Item(unit, "010101001001", 10, 2, "人工", 0.5, 100.0, "机械", 0.1, 800.0);
                XmItem second = ProjectCalculationTests.Item(unit, "010101002001", 4, 4, "人工", 1.0, 120.0, "材料", 2.0, 35.0);
                CalculateDetailView bill = ProjectPagesTests.ClickTab<CalculateDetailView>(workspace, "分部分项");
                MainMenu.ClickItem(ProjectWindowJobsTests.MenuItem(bill.tlItems.ContextMenuStrip.Items, "工程.清单综合单价反算"), form =>
                {
                    // On the bill page's right-click 清单综合单价反算 the user checks the second item, ticks 人工, 材料 and 机械,
                    // types 1.15, presses OK.
                    var items = (ListView)form.Controls.Find("lstQds", true).Single();
                    // The list shows both bill items in unit order, with the code in the second
                    // column.
                    Assert.Equal(new[] { "010101001001", "010101002001" }, items.Items.Cast<ListViewItem>().Select(row => row.SubItems[1].Text));
                    // Only the second item is checked, so the first must not change.
                    items.Items[1].Checked = true;
                    foreach (string kind in new[] { "ckbRG", "ckbCL", "ckbJX" })
                        ((CheckBox)form.Controls.Find(kind, true).Single()).Checked = true;
                    // Setting Text on the NumericUpDown behaves like typing 1.15 into it.
                    form.Controls.Find("nudKzjdjRate", true).Single().Text = "1.15";
                    ((Button)form.Controls.Find("btnOK", true).Single()).PerformClick();
                });

                // 190 a unit (labour 120, material 70) becomes 218.5: each line × 1.15.
                Assert.Equal(new[] { 1.15, 2.3 }, second.XmItems[0].HLItems.Select(line => System.Math.Round(line.SL, 6)));
                // Each line's SL was multiplied, and ZHDJ is 190 × 1.15 = 218.5. The line values
                // are rounded to 6 places above because 2.0 × 1.15 is not exact in binary.
                Assert.Equal(218.5, second.ZHDJ, 6);
                // The unchecked first item keeps its line quantities and its ZHDJ of 26, even
                // though 人工 and 机械 were ticked.
                Assert.Equal(new[] { 0.5, 0.1 }, first.XmItems[0].HLItems.Select(line => line.SL));
                Assert.Equal(26, first.ZHDJ, 6);

                // A single undo must restore every scaled line and the total.
                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.Equal(new[] { 1.0, 2.0 }, second.XmItems[0].HLItems.Select(line => line.SL));
                // ZHDJ returns to 190 along with the line quantities.
                Assert.Equal(190, second.ZHDJ, 6);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void BillQuantityFormOtherSettings_AFontSizeChosen_SizesTheBillPage_CancelLinkMarks_TakesThemOff_UndoPutsThemBack()
        {
            // This test needs a shown application window, unlike BillOf's workspace.
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            XmItem wall;
            DocumentWorkspace workspace = ProjectPagesTests.ShownProjectWithWall(app, "单位1", out wall);
            try
            {
                CalculateDetailView bill;
                // Opens the unit's bill view, which is returned through the out parameter and
                // whose font is checked below.
                WorkFeatureJobsTests.FeaturePage(workspace, CatalogCommandsTests.Find(workspace, "单位1"), out bill);
                // A link mark is set on the wall beforehand, so the cancel button has something to
                // remove.
                wall.SetGrSymbol(true);
                using (var form = new RaldaZa.QD2013.BillQuantity.BillQuantityForm())
                {
                    form.Init(workspace);
                    form.toolStrip1.Items.Cast<ToolStripItem>().Single(item => item.Text == "其它设置").PerformClick();
                    // The settings window is one shared instance, opened by the 其它设置 button; it is
                    // closed in the inner finally so it does not stay open for later tests.
                    var settings = RaldaZa.QD2013.BillQuantity.OtherDisplayConfigForm.GetInstance();
                    try
                    {
                        Assert.True(settings.Visible);
                        var size = (DevExpress.XtraEditors.ComboBoxEdit)settings.Controls["comboBoxEdit2"];
                        // Choosing size 10 in the combo box changes the bill page's font straight
                        // away, with no OK.
                        size.SelectedIndex = size.Properties.Items.IndexOf("10");
                        Assert.Equal(10f, bill.tlItems.Font.Size);

                        ((Button)settings.Controls["button1"]).PerformClick();
                        // button1 takes the link mark off the wall.
                        Assert.False(wall.IsGrSymbolMemento());

                        Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                        // Undo restores the mark, so cancelling the marks is recorded as an undo
                        // step.
                        Assert.True(wall.IsGrSymbolMemento());
                    }
                    finally
                    {
                        settings.Close();
                    }
                }
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void BillQuantityFormImport_AllTickedThenOk_CopiesTheTickedListsIntoANewItemOfTheActiveCatalog()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            XmItem wall;
            DocumentWorkspace workspace = ProjectPagesTests.ShownProjectWithWall(app, "单位1", out wall);
            try
            {
                var ration = new XmItem { BH = "4-1", MC = "砖墙", DW = "m3", SL = 12 };
                ration.HLItems.Add(new HLItem { BH = "0401031", MC = "水泥", DW = "t", SL = 0.31, DJ = 450 });
                wall.XmItems.Add(ration);
                GcCatalog unit = CatalogCommandsTests.Find(workspace, "单位1");
                workspace.ActiveCatalog = unit;
                // The document is named, and that name is what the copy window lists as the
                // source.
                workspace.Document.Name = "建筑工程";
                using (var form = new RaldaZa.QD2013.BillQuantity.BillQuantityForm())
                {
                    form.Init(workspace);
                    form.toolStrip1.Items.Cast<ToolStripItem>().Single(item => item.Text == "导入").PerformClick();
                    // The copy window is a shared static instance opened by the 导入 button, which
                    // is why it is closed in the finally block.
                    var copy = RaldaZa.QD2013.BillQuantity.CopyProjectDataForm.GoldCopyProjectDataForm;
                    try
                    {
                        Assert.True(copy.Visible);
                        ((Button)copy.Controls.Find("button4", true).Single()).PerformClick();
                        ((DevExpress.XtraEditors.SimpleButton)copy.Controls.Find("btnOK", true).Single()).PerformClick();

                        // The import appends one new item at the end of the active unit, named
                        // after the copied ration.
                        XmItem added = unit.XmItems.OfType<XmItem>().Last();
                        Assert.Equal("砖墙", added.MC);
                        // The form keeps only the item the import added.
                        Assert.Equal(new[] { added }, form.GoldXmLists);
                        XmItem copied = Assert.Single(added.XmItems.OfType<XmItem>());
                        // The ration is copied as a new object rather than moved or shared, yet it
                        // keeps the same values and material lines.
                        Assert.NotSame(ration, copied);
                        Assert.Equal(new object[] { "4-1", "砖墙", "m3", 12.0 }, new object[] { copied.BH, copied.MC, copied.DW, copied.SL });
                        Assert.Equal(new[] { "0401031" }, copied.HLItems.Select(line => line.BH));
                    }
                    finally
                    {
                        copy.Close();
                    }
                }
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void SortWindow_AnsweredByCode_SortsTheBillsOfTheCatalogAndTheCatalogsBelow_TheirSubItemsByTheirOwnChoice_AndKeepsTheChoice()
        {
            Document document = TemplateProjectTests.NewProject();
            GcCatalog project = document.Add();
            GcCatalog unit = project.Add();
            // Items are added out of code order so that sorting has something to change.
            foreach (string bh in new[] { "010101003001", "010101001001", "010101002001" })
                unit.XmItems.Add(new XmItem { BH = bh, MC = "土方" + bh, IsQd = true }, false);
            foreach (string bh in new[] { "A1-0002", "A1-0001" })
                unit.XmItems[0].XmItems.Add(new XmItem { BH = bh }, false);
            // QDSortMethod is a global setting that the window saves, so it is read first and
            // restored in the finally block.
            string before = Global.OtherSetting["QDSortMethod"];
            try
            {
                // The window is given the parent of the unit, so sorting has to reach the catalogs
                // below the one it is given.
                using (var window = new RaldaZa.QD2013.基础单价.右键菜单窗体.QdSortForm { ActiveCatalog = project })
                using (var timer = new Timer { Interval = 50 })
                {
                    timer.Tick += (sender, e) =>
                    {
                        if (!window.Visible) return;
                        timer.Stop();
                        // The by-code sort choice is ticked, and then button1 is pressed.
                        window.Controls.Find("chkQdBhSort", true).OfType<CheckBox>().Single().Checked = true;
                        window.Controls.Find("button1", true).OfType<Button>().Single().PerformClick();
                    };
                    timer.Start();
                    // ShowDialog blocks until the timer presses the button.
                    window.ShowDialog();
                }

                // The unit's bills are sorted by code, even though the window was opened on its
                // parent.
                Assert.Equal(new[] { "010101001001", "010101002001", "010101003001" }, unit.XmItems.Select(x => x.BH).ToArray());
                // The sub-items follow their own choice, left at input order.
                Assert.Equal(new[] { "A1-0002", "A1-0001" }, unit.XmItems[2].XmItems.Select(x => x.BH).ToArray());
                // Choosing the by-code sort stores QDSortMethod as "1".
                Assert.Equal("1", Global.OtherSetting["QDSortMethod"]);
            }
            finally
            {
                Global.OtherSetting["QDSortMethod"] = before;
            }
        }

        [Fact]
        public void UpdateRations_TheCheckedUnitsRationsTakeTheirLibraryNameAndUnit_OnOk()
        {
            string library = RationDataEngineTests.NewDb("create table Ration (" + RationDataEngineTests.RationColumns + ")",
                "insert into Ration (ID, RATCATID, BH, MC, DW, TYPE) values (1, 2, 'A3-0012', '实心砖墙(新)', '10m3', '定')",
                "insert into Ration (ID, RATCATID, BH, MC, DW, TYPE) values (2, 2, 'JX0011', '机械费(新)', '元', '定')");
            RationDataEngineTests.NewRationNavigation(library, "");
            var wall = new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 12 };
            var brick = new XmItem { BH = "A3-0012", MC = "砖墙", DW = "m3", SL = 12 };
            // The library also holds JX0011, but this line must keep its name.
            var machine = new XmItem { BH = "JX0011", MC = "机械费", SL = 1 };
            var other = new XmItem { BH = "B1-0001", MC = "抹灰", DW = "m2", SL = 3 };
            wall.XmItems.Add(brick);
            wall.XmItems.Add(machine);
            wall.XmItems.Add(other);
            DocumentWorkspace workspace;
            CalculateDetailView bill = BillOf(out workspace, wall);
            try
            {
                bool answered = false;
                using (var timer = new Timer { Interval = 50 })
                {
                    timer.Tick += (sender, e) =>
                    {
                        UpdateRationForm form = Application.OpenForms.OfType<UpdateRationForm>().FirstOrDefault(f => f.Visible);
                        // The timer is never stopped, so answered makes sure the form is filled in
                        // only once.
                        if (form == null || answered) return;
                        answered = true;
                        var catalogs = (TreeView)form.Controls.Find("tvCatalog", true).Single();
                        // Unit catalogs sit at the tree's second level. The node whose Tag is the
                        // active unit is the one that gets checked.
                        catalogs.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).Single(n => n.Tag == workspace.ActiveCatalog).Checked = true;
                        ((Button)form.Controls.Find("btnOk", true).Single()).PerformClick();
                    };
                    timer.Start();
                    Assert.True(bill.InvokeAction("工程量.更新定额"));
                }

                Assert.True(answered);
                // The checked unit's brick ration takes the library's name and unit and keeps its
                // code.
                Assert.Equal(new[] { "A3-0012", "实心砖墙(新)", "10m3" }, new[] { brick.BH, brick.MC, brick.DW });
                // JX0011 is in the library, but its name is not replaced.
                Assert.Equal("机械费", machine.MC);
                Assert.Equal(new[] { "B1-0001", "抹灰", "m2" }, new[] { other.BH, other.MC, other.DW });
                // The bill item itself keeps its name.
                Assert.Equal("实心砖墙", wall.MC);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        /// <summary>
        /// 上传清单组价 on a new project's bill view: the window lists the bill items with their rations; the user
        /// unchecks the second item, tags the first and presses 上传: the upload service keeps the first item with
        /// its ration and the ration's lines (code, quantity, price), not the second; the item keeps the tag.
        /// </summary>
        [Fact]
        public void UploadBillPricing_UploadsTheCheckedItemsWithTheirRationsAndLines()
        {
            // A unique temporary folder is used as the upload store so that the file the service
            // writes can be read back, and it is deleted afterwards.
            string store = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "qdzj-" + System.Guid.NewGuid().ToString("N"));
            QdzjService.QdzjUploadClient.StoreFolder = store;
            DocumentWorkspace workspace = ProjectCalculationTests.NewProjectWithItems(out GcCatalog unit);
            try
            {
                XmItem first = ProjectCalculationTests.Item(unit, "010101001001", 10, 2, "人工", 0.5, 100.0, "材料", 0.25, 400.0);
                XmItem second = ProjectCalculationTests.Item(unit, "010101002001", 4, 4, "人工", 1.0, 120.0);
                // The Xh values are set before the view opens. The catalog tree node found by key
                // "1" below belongs to the first item.
                first.Xh = "1";
                second.Xh = "2";
                first.XmItems[0].Xh = "1.1";
                second.XmItems[0].Xh = "2.1";
                workspace.ShowArea("分部分项");
                var bill = (CalculateDetailView)workspace.ActiveExpansionView;
                var shown = new System.Collections.Generic.List<string>();
                using (var timer = new Timer { Interval = 50 })
                {
                    timer.Tick += (sender, e) =>
                    {
                        foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                        {
                            var upload = form as RaldaZa.QD2013.工程量.Forms.上传清单组价窗体;
                            // Checking the title keeps later ticks from handling the same window
                            // again.
                            if (upload != null && !shown.Contains(upload.Text))
                            {
                                shown.Add(upload.Text);
                                var rows = upload.Controls.OfType<RaldaZa.UIControl.cxTreeListPlus>().Single();
                                // Each row records its BH and the number of child rows, so 1 means
                                // the one ration under the item.
                                shown.AddRange(rows.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>().Select(n => n.GetValue("BH") + "/" + n.Nodes.Count));
                                // Ticking the catalog node of the first item ticks its row in the list.
                                ((TreeView)upload.Controls.Find("tvCatalog", true).Single()).Nodes.Find("1", false).Single().Checked = true;
                                shown.Add("row 1 ticked: " + rows.Nodes[0].Checked);
                                // The BQ cell's value is stored on the item as Iscwbqlb, as the
                                // final assertion shows.
                                rows.Nodes[0].SetValue("BQ", "砖混");
                                // Clearing XZ on row 1 leaves the second item out of the upload.
                                rows.Nodes[1].SetValue("XZ", false);
                                ToolStripItem press = upload.Controls.OfType<ToolStrip>().Single().Items.Cast<ToolStripItem>().Single(i => i.Text == "上传");
                                // BeginInvoke queues the 上传 click to run after this Tick handler
                                // returns, instead of running the upload inside it.
                                upload.BeginInvoke(new System.Action(press.PerformClick));
                            }
                            else if (form.GetType().Name == "MessageBoxForm")
                            {
                                shown.Add("message");
                                // Closing the message box and then the upload window lets
                                // InvokeAction return.
                                form.Close();
                                Application.OpenForms.OfType<RaldaZa.QD2013.工程量.Forms.上传清单组价窗体>().Single().Close();
                            }
                        }
                    };
                    timer.Start();
                    Assert.True(bill.InvokeAction("工程量.上传清单组价"));
                }

                // The window title, two rows with one ration each, the tick that carried over, and
                // one message, in that order.
                Assert.Equal(new[] { "上传清单组价", "010101001001/1", "010101002001/1", "row 1 ticked: True", "message" }, shown);
                // Exactly one file is written in the store folder.
                string kept = System.IO.File.ReadAllText(System.IO.Directory.GetFiles(store).Single());
                // Only the first item is in Qdxs. The second was left out because its XZ was
                // cleared.
                var qdx = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.Linq.JObject.Parse(kept)["Qdxs"].Single();
                Assert.Equal("010101001001", (string)qdx["BH"]);
                var dex = qdx["Dexs"].Single();
                Assert.Equal("010101001001-定额", (string)dex["BH"]);
                // The ration's two lines are kept with code, SL and DJ, in line order.
                Assert.Equal(new[] { "010101001001-0 0.5 100", "010101001001-3 0.25 400" }, dex["Xhls"].Select(x => (string)x["BH"] + " " + (double)x["SL"] + " " + (double)x["DJ"]));
                Assert.Equal("砖混", first.Iscwbqlb);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
                if (System.IO.Directory.Exists(store)) System.IO.Directory.Delete(store, true);
            }
        }

        /// <summary>
        /// 清单自定义分类 on a new project's bill view: the window lists the focused bill item and the project's
        /// sub-part works with their catalogs; the user picks a catalog and presses 分 类: the item moves from the
        /// unit work into that catalog, as one step that 撤销 takes back.
        /// </summary>
        [Fact]
        public void CustomClassify_MovesTheBillItemIntoThePickedCatalog_UndoPutsItBack()
        {
            DocumentWorkspace workspace = ProjectCalculationTests.NewProjectWithItems(out GcCatalog unit);
            try
            {
                XmItem wall = ProjectCalculationTests.Item(unit, "010401003001", 12, 1, "人工", 1.0, 100.0);
                // The part catalog and its child catalog are created under the unit, giving the
                // classify window a target.
                GcCatalog part = unit.Add();
                part.Mc = "砌筑工程";
                GcCatalog masonry = part.Add();
                masonry.BhMc = "0104 砖砌体";
                workspace.ShowArea("分部分项");
                var bill = (CalculateDetailView)workspace.ActiveExpansionView;
                // The item is focused so that the window lists it.
                bill.tlItems.FocusedNode = bill.tlItems.Nodes[0];
                var shown = new System.Collections.Generic.List<string>();
                using (var timer = new Timer { Interval = 50 })
                {
                    timer.Tick += (sender, e) =>
                    {
                        var form = Application.OpenForms.OfType<RaldaZa.QD2013.工程量.右键菜单窗体.清单分类窗体>().FirstOrDefault(f => f.Visible);
                        if (form == null) return;
                        timer.Stop();
                        var items = (ListView)form.Controls.Find("lvItems", true).Single();
                        // Columns 2 and 3 of each row hold the code and the name; the name here is
                        // the 清单 prefix followed by the code.
                        shown.AddRange(items.Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text + " " + i.SubItems[3].Text));
                        shown.AddRange(form.tvCatalogs.Nodes.Cast<TreeNode>().Select(n => n.Text + ": " + string.Join(",", n.Nodes.Cast<TreeNode>().Select(c => c.Text))));
                        // Node [0].Nodes[0] is the 0104 砖砌体 catalog, which becomes the target.
                        form.tvCatalogs.SelectedNode = form.tvCatalogs.Nodes[0].Nodes[0];
                        ((Button)form.Controls.Find("btnFenlei", true).Single()).PerformClick();
                        ((Button)form.Controls.Find("btnOk", true).Single()).PerformClick();
                    };
                    timer.Start();
                    Assert.True(bill.InvokeAction("工程量.清单自定义分类"));
                }

                // One listed item, and one sub-part with its single catalog.
                Assert.Equal(new[] { "010401003001 清单010401003001", "砌筑工程: 0104 砖砌体" }, shown);
                Assert.DoesNotContain(wall, unit.XmItems.Cast<XmItem>());
                // The item object itself is moved into the catalog, not a copy of it.
                Assert.Same(wall, masonry.XmItems.Cast<XmItem>().Single());
                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                // One undo returns the same item to the unit and leaves the catalog empty.
                Assert.Same(wall, unit.XmItems.Cast<XmItem>().Single());
                Assert.Empty(masonry.XmItems);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        /// <summary>
        /// 自定义清单合并 on a new project's bill view: the window lists the project's bill items of the focused
        /// item's code (not the others); the user marks all and presses 合 并: the first takes the other's quantity
        /// and ration, the other leaves its unit work; 撤销 puts both back.
        /// </summary>
        [Fact]
        public void CustomMerge_MergesTheBillItemsOfTheFocusedCodeIntoTheFirst_UndoPutsThemBack()
        {
            DocumentWorkspace workspace = ProjectCalculationTests.NewProjectWithItems(out GcCatalog unit);
            try
            {
                XmItem wall = ProjectCalculationTests.Item(unit, "010401003001", 12, 1, "人工", 1.0, 100.0);
                XmItem block = ProjectCalculationTests.Item(unit, "010402001001", 5, 1, "人工", 1.0, 80.0);
                // Same code as wall, so the merge list must contain it; block's code differs and
                // is left out.
                XmItem sameWall = ProjectCalculationTests.Item(unit, "010401003001", 3, 1, "人工", 1.0, 100.0);
                // The ration under the second wall item, which the merge must move under wall.
                XmItem movedDe = sameWall.XmItems[0];
                workspace.ShowArea("分部分项");
                var bill = (CalculateDetailView)workspace.ActiveExpansionView;
                bill.tlItems.FocusedNode = bill.tlItems.Nodes[0];
                var shown = new System.Collections.Generic.List<string>();
                using (var timer = new Timer { Interval = 50 })
                {
                    timer.Tick += (sender, e) =>
                    {
                        var form = Application.OpenForms.OfType<RaldaZa.QD2013.工程量.右键菜单窗体.清单合并窗体>().FirstOrDefault(f => f.Visible);
                        if (form == null) return;
                        timer.Stop();
                        var rows = (RaldaZa.UIControl.cxTreeList)form.Controls.Find("tlXmList", true).Single();
                        // The rows list each matching item's code and SL in unit order: 12 and
                        // then 3.
                        shown.AddRange(rows.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>().Select(n => ((XmItem)n.Tag).BH + " " + ((XmItem)n.Tag).SL));
                        // 全选 may sit on a top-level ToolStrip or on a nested toolStrip1, so both
                        // are searched and the first match is clicked.
                        form.Controls.OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).Concat(form.Controls.Find("toolStrip1", true).OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>())).First(i => i.Text == "全选").PerformClick();
                        ((Button)form.Controls.Find("button1", true).Single()).PerformClick();
                        // The window is closed after merging, because nothing else ends its modal
                        // loop.
                        form.Close();
                    };
                    timer.Start();
                    Assert.True(bill.InvokeAction("工程量.自定义清单合并"));
                }

                Assert.Equal(new[] { "010401003001 12", "010401003001 3" }, shown);
                // sameWall leaves the unit, and block stays in its place.
                Assert.Equal(new[] { wall, block }, unit.XmItems.Cast<XmItem>());
                // wall's SL becomes 12 + 3 = 15.
                Assert.Equal(15, wall.SL);
                // The moved ration is placed after wall's own ration, at index 1.
                Assert.Same(movedDe, wall.XmItems[1]);
                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                // One undo puts sameWall back in third place.
                Assert.Equal(new[] { wall, block, sameWall }, unit.XmItems.Cast<XmItem>());
                Assert.Equal(12, wall.SL);
                // The ration goes back under sameWall, and wall keeps only its own ration.
                Assert.Same(movedDe, sameWall.XmItems.Cast<XmItem>().Single());
                Assert.Single(wall.XmItems);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }
    }
}
