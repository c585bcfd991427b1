/*
 * Exercises the consumption page (ConsumeCompositionsFrm) and the commands it runs on a bill
 * item's HLItem lines, from plain objects up to the main window with saved and reopened project
 * files. The small tests build an XmItem, bind it to a bare form and call the band helper or an
 * action directly. The larger tests use fixtures from the neighbouring test classes, focus a line
 * and run a named command through RunAnswered, whose timer answers the dialogs the command opens.
 * Each then checks the item's lines, the tree, the material summary page, undo and redo, and the
 * file as read back by DocumentUtils.Load. Tests that open a workspace always close it in finally,
 * and those that save also delete their temporary file.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.CalculateDetail;
using RaldaZa.QD2013.Consumption.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.材料汇总.Actions;
using RaldaZa.QD2013.材料汇总;
using RaldaZa.QD2013.消耗量.Actions;
using RaldaZa.QD2013;
using RaldaZa.UIControl;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The consumption page (消耗量) and its commands run on the lines of a project's bill item: cells typed, lines replaced or deleted, ready-mixed compositions.
    /// </summary>
    public class ConsumptionJobsTests
    {
        /// <summary>
        /// Builds an HLItem flagged EnumMatType.SP whose BcpItems hold the given lines in argument
        /// order; with no arguments BcpItems is an empty list rather than null.
        /// </summary>
        private static HLItem ReadyMixedConcrete(params HLItem[] composition)
        {
            var sp = new HLItem { BH = "8021905", MC = "商品砼 C30", Bzclfl = EnumMatType.SP, BcpItems = new HLList() };
            foreach (HLItem item in composition)
                sp.BcpItems.Add(item);
            return sp;
        }

        [Fact]
        public void DeleteReadyMixedConcreteComposition_OnTheFocusedLine_LeavesItWithoutComposition()
        {
            // The factory builds the command from its registered name; the cast fails with
            // InvalidCastException if that name yields another action type.
            var action = (XhlViewAction)new WorkspaceActionFactory().NewAction("消耗量.删除商品砼组成", 0);
            HLItem sp = ReadyMixedConcrete(new HLItem { BH = "0401031", SL = 0.31, DJ = 300 }, new HLItem { BH = "3115001", SL = 0.18, DJ = 5 });
            using (var form = new ConsumeCompositionsFrm())
            {
                // AppendNode adds sp as a root node with no parent, and focusing it matters
                // because the command works only on the focused node.
                form.gridViewEngineeringConsumption.FocusedNode = form.gridViewEngineeringConsumption.AppendNode(sp, null);
                action.View = form;

                // The action reads everything it needs from the focused node of its View, so no
                // argument is passed.
                action.PerformAction(null);

                // Deleting the composition empties the list in place, so the same BcpItems
                // instance is checked afterwards.
                Assert.Empty(sp.BcpItems);
            }

            // On a plain material it changes nothing.
            var material = new HLItem { BH = "0401031", BcpItems = new HLList() };
            material.BcpItems.Add(new HLItem { BH = "3115001" });
            using (var form = new ConsumeCompositionsFrm())
            {
                form.gridViewEngineeringConsumption.FocusedNode = form.gridViewEngineeringConsumption.AppendNode(material, null);
                action.View = form;

                action.PerformAction(null);

                // The material is not flagged SP, so its single composition line must survive the
                // command.
                Assert.Single(material.BcpItems);
            }
        }

        [Fact]
        public void UpdateReadyMixedConcretePrice_SetsEachCompositeLineToItsCompositionCost()
        {
            // Unlike the delete command, this one walks every line of the form's XmItem, so the
            // item is bound below and no node is focused.
            var action = (XhlViewAction)new WorkspaceActionFactory().NewAction("消耗量.更新商砼价格", 0);
            HLItem sp = ReadyMixedConcrete(new HLItem { BH = "0401031", SL = 0.31, DJ = 300 }, new HLItem { BH = "3115001", SL = 0.18, DJ = 5 });
            var plain = new HLItem { BH = "0101001", SL = 1, DJ = 120 };
            var item = new XmItem();
            item.HLItems.Add(sp);
            item.HLItems.Add(plain);
            // A workspace holding an empty Document is attached to the form, since the command
            // runs against the form's Workspace.
            using (var workspace = new DocumentWorkspace { Document = new Document() })
            using (var form = new ConsumeCompositionsFrm { Workspace = workspace })
            {
                form.XmItem = item;
                action.View = form;

                action.PerformAction(null);

                // The expected price is worked from the two composition lines: 0.31 × 300 = 93
                // plus 0.18 × 5 = 0.9 gives 93.9, compared to six decimal places.
                Assert.Equal(0.31 * 300 + 0.18 * 5, sp.DJ, 6);
                // The plain line has no BcpItems and is not flagged SP, so its DJ of 120 is left
                // untouched.
                Assert.Equal(120, plain.DJ);
            }
        }

        [Fact]
        public void ConsumptionCell_OfAnAdjustmentLine_SplitsCategoryAndTypeWithTypeDefaulting()
        {
            using (var form = new ConsumeCompositionsFrm())
            {
                XhlBandHelper helper = form.BandHelper;
                // DGLB holds two comma-separated parts; the cell getter splits them between the
                // DGLB and DgType columns.
                var both = new DgYItem { DGLB = "材,调" };
                var categoryOnly = new DgYItem { DGLB = "材" };
                var none = new DgYItem();

                // The field name is matched without regard to case: "DGLB", "DgType", "dgtype" and
                // "dglb" are all accepted.
                Assert.Equal("材", helper.GetNodeValueExtand(both, "DGLB", null, default(TreeCellState)));
                Assert.Equal("调", helper.GetNodeValueExtand(both, "DgType", null, default(TreeCellState)));
                // With no part after a comma the type column reads "定"; on a line whose DGLB was
                // never set even the DGLB column reads "定".
                Assert.Equal("定", helper.GetNodeValueExtand(categoryOnly, "dgtype", null, default(TreeCellState)));
                Assert.Equal("定", helper.GetNodeValueExtand(none, "dglb", null, default(TreeCellState)));
            }
        }

        [Fact]
        public void TypingAZeroPrice_OnAMachineLine_KeepsATinyPriceAndMarksItTyped()
        {
            // YBH matches BH, and LB "机" is what puts the line in the machine case this test
            // needs.
            var machine = new HLItem { BH = "990101", YBH = "990101", LB = "机", DJ = 800 };
            var item = new XmItem();
            item.HLItems.Add(machine);
            using (var workspace = new DocumentWorkspace { Document = new Document() })
            using (var form = new ConsumeCompositionsFrm { Workspace = workspace })
            {
                form.XmItem = item;

                // Calls the band helper's setter directly with the text "0", as a typed cell would
                // deliver it.
                form.BandHelper.SetNodeValueExtand(new NodeValueChangeExtandEventArgs { Element = machine, FieldName = "DJ", Value = "0" });

                // A typed zero is stored as 0.0001 rather than 0, and DjType becomes "sdj" to
                // record that the price was typed in.
                Assert.Equal(0.0001, machine.DJ);
                Assert.Equal("sdj", machine.DjType);
            }
        }

        /// <summary>
        /// Runs the command from the page with the wall's first line focused, answering its dialogs: a message box is
        /// closed, the material dialog is read and answered with the material (picked as from its library list) or cancelled.
        /// </summary>
        internal static List<string> RunAnswered(string command, ConsumeCompositionsFrm consumption, XXJMaterial material)
        {
            // Entries are added from the timer's Tick handler, which runs on the UI thread, so the
            // list needs no locking.
            var shown = new List<string>();
            // Every command run here acts on the focused line, so the first line is focused before
            // the command starts.
            consumption.gridViewEngineeringConsumption.FocusedNode = consumption.gridViewEngineeringConsumption.Nodes[0];
            // A Windows Forms timer ticks through the UI thread's message loop, which a modal
            // dialog keeps running, so the handler fires while InvokeAction is still blocked in
            // that dialog.
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    // ToList takes a snapshot because closing a dialog changes
                    // Application.OpenForms during the loop; message boxes are recognised by their
                    // type name.
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Visible && (f is SelectMaterialFrm || f.GetType().Name == "MessageBoxForm")).ToList())
                    {
                        var select = dialog as SelectMaterialFrm;
                        if (select == null)
                        {
                            // A message box is recorded as the word "message" and closed without
                            // choosing a button.
                            shown.Add("message");
                            dialog.Close();
                            continue;
                        }
                        // The entry is the dialog's OK text, a space and its select type, with "
                        // locked" added when comboBoxEdit1 is disabled; for example "确定 SHJSQD
                        // locked".
                        shown.Add(select.BtnOKText + " " + select.SetSelectType + (select.comboBoxEdit1.Enabled ? "" : " locked"));
                        // Single throws unless the dialog holds exactly one ListBox among its
                        // direct child controls.
                        ListBox list = select.Controls.OfType<ListBox>().Single();
                        if (material != null)
                            list.SelectedIndex = list.Items.Add(material);
                        // Setting DialogResult on a modal form closes it; Cancel is used when no
                        // material is given, so the command sees the dialog dismissed.
                        select.DialogResult = material == null ? DialogResult.Cancel : DialogResult.OK;
                    }
                };
                timer.Start();
                // The cast to object picks InvokeAction's object overload; the call returns true
                // only once every dialog has been answered and the command has finished.
                Assert.True(consumption.InvokeAction((object)command));
            }
            return shown;
        }

        private static string[] Lines(XmItem item)
        {
            // Each line becomes BH, MC, GG, DW, LB, DJ and SL joined by slashes; string.Join turns
            // a null part into an empty string, so "0401031/水泥//t/材/450/0.31" is a possible entry.
            return item.HLItems.Cast<HLItem>().Select(line => string.Join("/", line.BH, line.MC, line.GG, line.DW, line.LB, line.DJ, line.SL)).ToArray();
        }

        [Fact]
        public void ReplaceLine_TakesThePickedMaterial_UndoPutsTheLineBack()
        {
            DocumentWorkspace workspace;
            XmItem wall;
            // Comes back with the wall's consumption page bound and in the main window's
            // workspace, so undo and redo reach the same lines.
            ConsumeCompositionsFrm consumption = MaterialSummaryJobsTests.ConsumptionOfWall(out workspace, out wall);
            try
            {
                string[] before = Lines(wall);
                var whiteCement = new XXJMaterial { BH = "0401032", MC = "白水泥", GG = "P.W32.5", DW = "t", LB = "材", DJ = 620 };

                // Exactly one dialog opens: the material dialog with OK text "替换" and select type
                // XHL, not locked.
                Assert.Equal(new[] { "替换 XHL" }, RunAnswered("消耗量.替换项目工料机", consumption, whiteCement));

                // The first line takes the picked material's fields but keeps its SL of 0.31, and
                // the second line is unchanged.
                Assert.Equal(new[] { "0401032/白水泥/P.W32.5/t/材/620/0.31", before[1] }, Lines(wall));
                Assert.Equal("白水泥", consumption.gridViewEngineeringConsumption.Nodes[0].GetValue("MC"));
                // Undo and redo run as workspace commands, so the lines are compared again after
                // each without refreshing the page.
                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.Equal(before, Lines(wall));
                Assert.True(WorkspaceRunnerTests.Run("工程.重做", workspace));
                Assert.Equal("白水泥", ((HLItem)wall.HLItems[0]).MC);
            }
            finally
            {
                // Closing the document window in finally keeps one test's workspace from carrying
                // over into the next.
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        /// <summary>
        /// 查找材料 opens the material dialog as written and changes no line, whatever is picked.
        /// </summary>
        [Theory]
        [InlineData("消耗量.查找材料", "确定 SHJSQD locked")]
        public void DialogCommands_OpenTheMaterialDialogAsWritten_AndChangeNoLine(string command, string dialogs)
        {
            DocumentWorkspace workspace;
            XmItem wall;
            ConsumeCompositionsFrm consumption = MaterialSummaryJobsTests.ConsumptionOfWall(out workspace, out wall);
            try
            {
                string[] before = Lines(wall);

                // Every dialog entry is joined with "|", so a second dialog would make the string
                // differ.
                Assert.Equal(dialogs, string.Join("|", RunAnswered(command, consumption, new XXJMaterial { BH = "0401032", MC = "白水泥" })));

                Assert.Equal(before, Lines(wall));
                // Besides leaving the lines alone, the command must push nothing onto the undo
                // stack.
                Assert.Empty(workspace.History.UndoStack);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        /// <summary>
        /// The user types the text into the cell of the node and column (the tree's editor, as a click and the keys open it).
        /// </summary>
        internal static void Type(cxTreeList tree, TreeListNode node, string field, string text)
        {
            // Focusing the node and then the column picks the cell that ShowEditor opens.
            tree.FocusedNode = node;
            tree.FocusedColumn = tree.Columns[field];
            tree.ShowEditor();
            // The text is set on the in-place editor, not on the node, so it passes the editor's
            // parsing and validation as typed text would.
            tree.ActiveEditor.EditValue = text;
            // CloseEditor posts the value to the node, which in turn writes it to the bound line.
            tree.CloseEditor();
        }

        [Fact]
        public void PriceTypedIntoAMachineLine_IsTheLinesTypedPrice_OnThePageTheSummaryAndInTheFile()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            // A Guid in "N" format makes each test's file name unique in the temp folder; the file
            // is deleted in finally.
            string path = Path.Combine(Path.GetTempPath(), "raldaza-" + Guid.NewGuid().ToString("N") + FileExtension.Document_Ex);
            XmItem wall;
            DocumentWorkspace workspace = ProjectPagesTests.ShownProjectWithWall(app, "单位2", out wall);
            // Added before the page is shown, so the consumption page lists the cement line first
            // and this machine line second.
            wall.HLItems.Add(new HLItem { BH = "990610010", YBH = "990610010", MC = "灰浆搅拌机", DW = "台班", LB = "机", SL = 0.05, DJ = 800 });
            workspace.ActiveCatalog = CatalogCommandsTests.Find(workspace, "单位2");
            workspace.Document.FileName = path;
            try
            {
                ProjectPagesTests.ClickTab<object>(workspace, "分部分项");
                var bill = (CalculateDetailView)workspace.ActiveExpansionView;
                bill.tlItems.FocusedNode = bill.tlItems.FindNodeByTag(wall);
                var lines = (cxTreeList)bill.Controls.Find("gridViewEngineeringConsumption", true).Single();
                // The consumption tree sits two levels below its tab page, whose parent is the tab
                // control; selecting the page puts the tree on screen before any cell is typed.
                var page = (XtraTabPage)lines.Parent.Parent;
                ((XtraTabControl)page.Parent).SelectedTabPage = page;
                // Lets queued window messages run, so the page switch and data binding are done
                // before the editor opens.
                Application.DoEvents();

                // Nodes[1] is the machine line appended at the start of this test.
                Type(lines, lines.Nodes[1], "DJ", "650");

                HLItem[] wallLines = wall.HLItems.Cast<HLItem>().ToArray();
                // Only the typed line changes: the cement keeps 450 and a null DjType, while the
                // machine line gets 650 and "sdj".
                Assert.Equal(new[] { 450.0, 650.0 }, wallLines.Select(line => line.DJ));
                Assert.Equal(new[] { null, "sdj" }, wallLines.Select(line => line.DjType));
                Assert.Equal(new[] { "水泥 450", "灰浆搅拌机 650" }, lines.Nodes.Cast<TreeListNode>().Select(node => node.GetValue("MC") + " " + node.GetDisplayText("DJ")));
                ProjectPagesTests.ClickTab<object>(workspace, "材料汇总");
                // The summary row shows the machine's summed SL of 0.6, its typed price 650 and
                // their product 390 (0.6 × 650).
                Assert.Contains(new[] { "990610010", "灰浆搅拌机", "", "台班", "0.6", "650", "390" }, MaterialSummaryJobsTests.Rows((MaterialSummaryForm)workspace.ActiveExpansionView));
                MainMenu.Click(app, "miSave");
                // The file is loaded into a new workspace not shown in any window, so the check
                // reads only what was written to disk; Last is the machine line.
                HLItem saved = CatalogCommandsTests.Find(new DocumentWorkspace { Document = DocumentUtils.Load(path) }, "单位2").XmItems[0].HLItems.Cast<HLItem>().Last();
                Assert.Equal("灰浆搅拌机 650 sdj", saved.MC + " " + saved.DJ + " " + saved.DjType);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
                File.Delete(path);
            }
        }

        [Fact]
        public void CategoryTypedIntoALine_IsTheLinesCategory_OnThePageTheSummaryAndInTheFile_AndMarksTheProjectUnsaved()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            string path = Path.Combine(Path.GetTempPath(), "raldaza-" + Guid.NewGuid().ToString("N") + FileExtension.Document_Ex);
            XmItem wall;
            DocumentWorkspace workspace = ProjectPagesTests.ShownProjectWithWall(app, "单位2", out wall);
            XmItem floor = new XmItem { BH = "011101001001", MC = "水泥砂浆楼地面", SL = 20 };
            floor.HLItems.Add(new HLItem { BH = "0401031", YBH = "0401031", MC = "水泥", DW = "t", LB = "材", SL = 0.5, DJ = 450 });
            ((HLItem)wall.HLItems[0]).LB = "材";
            GcCatalog unit = CatalogCommandsTests.Find(workspace, "单位2");
            unit.XmItems.Add(floor);
            workspace.ActiveCatalog = unit;
            workspace.Document.FileName = path;
            try
            {
                // Saved first so that the workspace starts unmodified, which is asserted just
                // before the category is typed.
                MainMenu.Click(app, "miSave");
                ProjectPagesTests.ClickTab<object>(workspace, "材料汇总");
                // Both cement lines now have LB "材" and the same code, name and unit, so the
                // summary holds a single row.
                Assert.Single(MaterialSummaryJobsTests.Rows((MaterialSummaryForm)workspace.ActiveExpansionView));
                ProjectPagesTests.ClickTab<object>(workspace, "分部分项");
                var bill = (CalculateDetailView)workspace.ActiveExpansionView;
                bill.tlItems.FocusedNode = bill.tlItems.FindNodeByTag(wall);
                var lines = (cxTreeList)bill.Controls.Find("gridViewEngineeringConsumption", true).Single();
                var page = (XtraTabPage)lines.Parent.Parent;
                ((XtraTabControl)page.Parent).SelectedTabPage = page;
                Application.DoEvents();
                Assert.False(workspace.IsModified);

                // The cell is typed by hand here with the same steps that Type takes.
                lines.FocusedNode = lines.Nodes[0];
                lines.FocusedColumn = lines.Columns["LB"];
                lines.ShowEditor();
                lines.ActiveEditor.EditValue = "主";
                lines.CloseEditor();

                Assert.Equal("主", ((HLItem)wall.HLItems[0]).LB);
                Assert.Equal("水泥 主", lines.Nodes[0].GetValue("MC") + " " + lines.Nodes[0].GetDisplayText("LB"));
                // The edit must mark the project modified even though it changes only one line's
                // category.
                Assert.True(workspace.IsModified);
                ProjectPagesTests.ClickTab<object>(workspace, "材料汇总");
                // The summary sums both lines in one row (code, name and unit), whose category is the first line's.
                var summary = (MaterialSummaryForm)workspace.ActiveExpansionView;
                // 13.72 is 3.72 from the wall plus 0.5 × 20 = 10 from the floor, and 13.72 × 450 =
                // 6174.
                Assert.Equal(new[] { "0401031", "水泥", "", "t", "13.72", "450", "6174" }, MaterialSummaryJobsTests.Rows(summary).Single());
                Assert.Equal("主", summary.OperatingTreeList.Nodes[0].GetValue("LB"));
                MainMenu.Click(app, "miSave");
                GcCatalog saved = CatalogCommandsTests.Find(new DocumentWorkspace { Document = DocumentUtils.Load(path) }, "单位2");
                // The wall is the unit's first item and the floor its second; the floor's line
                // keeps "材" in the file although the summary row shows "主".
                Assert.Equal(new[] { "主", "材" }, saved.XmItems.Cast<XmItem>().Select(item => ((HLItem)item.HLItems[0]).LB));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
                File.Delete(path);
            }
        }

        /// <summary>
        /// Saves the project made in the main window to path by 文件 > 保存, closes its window and opens the file again by 打开工程.
        /// </summary>
        internal static DocumentWorkspace SavedAndOpened(AppWorkspace app, DocumentWorkspace made, string path)
        {
            // Setting FileName first makes miSave write to this path; the returned workspace is a
            // new one read from the file, so made must not be used again.
            made.Document.FileName = path;
            MainMenu.Click(app, "miSave");
            ProjectFileJobsTests.CloseView(app, made);
            return MainMenu.OpenProject(app, path);
        }

        /// <summary>
        /// The runner tests' project in a document window of the main window, its unit 单位1 holding a wall (cement 0.31 t,
        /// sand 1.2 m3) and a floor (cement 0.5 t), the unit chosen.
        /// </summary>
        private static DocumentWorkspace ShownWallAndFloor(AppWorkspace app)
        {
            // The wall's quantity is 12 and the floor's 80; the tests below multiply the lines' SL
            // by these numbers.
            DocumentWorkspace workspace = ProjectPagesTests.RunnersProjectInTheMainWindow(app);
            GcCatalog unit = CatalogCommandsTests.Find(workspace, "单位1");
            var wall = new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 12 };
            wall.HLItems.Add(new HLItem { BH = "0401031", MC = "水泥", GG = "P.O42.5", DW = "t", DJ = 450, SL = 0.31 });
            wall.HLItems.Add(new HLItem { BH = "0403001", MC = "中砂", DW = "m3", DJ = 80, SL = 1.2 });
            var floor = new XmItem { BH = "011101001001", MC = "水泥砂浆楼地面", SL = 80 };
            floor.HLItems.Add(new HLItem { BH = "0401031", MC = "水泥", GG = "P.O42.5", DW = "t", DJ = 450, SL = 0.5 });
            unit.XmItems.Add(wall);
            unit.XmItems.Add(floor);
            workspace.ActiveCatalog = unit;
            return workspace;
        }

        /// <summary>
        /// The consumption page of the bill page's first item, the bill page shown.
        /// </summary>
        private static cxTreeList LinesOfFirstItem(DocumentWorkspace workspace)
        {
            ProjectPagesTests.ClickTab<object>(workspace, "分部分项");
            var bill = (CalculateDetailView)workspace.ActiveExpansionView;
            // Nodes[0] is the wall, since it was added to the unit before the floor.
            bill.tlItems.FocusedNode = bill.tlItems.Nodes[0];
            // The search is recursive because the consumption tree is nested several levels inside
            // the bill view.
            return (cxTreeList)bill.Controls.Find("gridViewEngineeringConsumption", true).Single();
        }

        [Fact]
        public void MarketPriceEqualsControlPrice_AfterALineIsDeletedOnTheConsumptionPage_ReadsTheLinesSummedNow()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = ShownWallAndFloor(app);
            try
            {
                ProjectPagesTests.ClickTab<object>(workspace, "材料汇总");
                var view = (MaterialSummaryForm)workspace.ActiveExpansionView;
                // Runs a price command on the summary before any line is deleted, so the summary
                // is already built when the deletion happens.
                Assert.Empty(MaterialPriceJobsTests.RunAnswered("材料汇总.更新含税价", view, workspace));
                // The wall's sand is deleted on the bill page's consumption page, then the summary page is chosen again.
                cxTreeList lines = LinesOfFirstItem(workspace);
                // The batch delete works on the tree's selection, not its focus, so the sand line
                // (Nodes[1]) is selected.
                lines.Selection.Set(lines.Nodes[1]);
                // The tree's parent is the page that runs its commands.
                Assert.True(((BaseDocumentExpansionView)lines.Parent).InvokeAction((object)"消耗量.批量删除"));
                ProjectPagesTests.ClickTab<object>(workspace, "材料汇总");
                // After the deletion only the cement remains in the summary; the wall's cement and
                // the floor's share one row.
                Assert.Equal(new[] { "水泥" }, view.ClHzList.Select(item => item.MC));
                // The control price is set on each summary row directly; the command under test
                // copies it into the market price.
                view.ClHzList.ForEach(item => item.KzJg = 460);

                Assert.Empty(MaterialPriceJobsTests.RunAnswered("材料汇总.市场价等于控制价", view, workspace));

                // Both cement lines behind the one row, the wall's and the floor's, receive 460.
                Assert.Equal(new[] { 460.0, 460.0 }, ParamsTls.Get<ClHzItems>(workspace).GetHlItems().Select(rec => rec.Sj_Hsj));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }
        [Fact]
        public void LineCommands_OnAProjectFromTheTemplateOpenedFromItsFile_ReachTheSummaryUndoAndTheFile()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            string path = Path.Combine(Path.GetTempPath(), "raldaza-" + Guid.NewGuid().ToString("N") + FileExtension.Document_Ex);
            DocumentWorkspace made = MainMenu.NewProject(app);
            // Adds a single project under the new project, then a unit under the active catalog,
            // so the bill item sits two levels below the root.
            CatalogCommandsTests.Run("目录.增加单项工程", made);
            GcCatalog unit = made.ActiveCatalog.Add();
            unit.Name = "土建";
            var wall = new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 12 };
            wall.HLItems.Add(new HLItem { BH = "0401031", MC = "水泥", GG = "P.O42.5", DW = "t", DJ = 450, SL = 0.31 });
            var ration = new XmItem { BH = "A3-1", MC = "砖墙", SL = 12 };
            ration.HLItems.Add(new HLItem { BH = "0403001", MC = "中砂", DW = "m3", DJ = 80, SL = 1.2 });
            ration.HLItems.Add(new HLItem { BH = "0401031", MC = "水泥", GG = "P.O42.5", DW = "t", DJ = 450, SL = 0.5 });
            // The ration is a child item of the wall; its lines are the ones the consumption page
            // shows once Nodes[0].Nodes[0] is focused.
            wall.XmItems.Add(ration);
            unit.XmItems.Add(wall);
            var workspace = ConsumptionJobsTests.SavedAndOpened(app, made, path);
            try
            {
                var catalogs = workspace.Controls.OfType<GcCatalogView>().Single().tlCatalogs;
                catalogs.FocusedNode = catalogs.FindNodeByTag(CatalogCommandsTests.Find(workspace, "土建"));
                ProjectPagesTests.ClickTab<object>(workspace, "分部分项");
                var bill = (CalculateDetailView)workspace.ActiveExpansionView;
                bill.tlItems.FocusedNode = bill.tlItems.Nodes[0].Nodes[0];
                var lines = (cxTreeList)bill.Controls.Find("gridViewEngineeringConsumption", true).Single();
                // The ration's lines appear in the order they were added: sand, then cement.
                Assert.Equal(new object[] { "中砂", "水泥" }, lines.Nodes.Cast<TreeListNode>().Select(node => node.GetValue("MC")));
                lines.Selection.Set(lines.Nodes[1]);
                Assert.True(((BaseDocumentExpansionView)lines.Parent).InvokeAction((object)"消耗量.批量删除"));

                ProjectPagesTests.ClickTab<object>(workspace, "材料汇总");
                // With the ration's cement gone, only the wall's own cement is left: 0.31 × 12 =
                // 3.72 t, × 450 = 1674; the sand is 1.2 × 12 = 14.4 m3, × 80 = 1152.
                Assert.Equal(new[] { new[] { "0401031", "水泥", "P.O42.5", "t", "3.72", "450", "1674" }, new[] { "0403001", "中砂", "", "m3", "14.4", "80", "1152" } },
                    MaterialSummaryJobsTests.Rows((MaterialSummaryForm)workspace.ActiveExpansionView));
                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                // Undo brings the ration's cement back: 3.72 + 0.5 × 12 = 9.72 t, × 450 = 4374,
                // and the open summary shows it at once.
                Assert.Contains(new[] { "0401031", "水泥", "P.O42.5", "t", "9.72", "450", "4374" }, MaterialSummaryJobsTests.Rows((MaterialSummaryForm)workspace.ActiveExpansionView));
                Assert.True(WorkspaceRunnerTests.Run("工程.重做", workspace));
                // Saved after redo, so the file holds the deletion.
                MainMenu.Click(app, "miSave");

                // The file is read back on its own; the ration is the first child of the unit's
                // first item.
                XmItem opened = CatalogCommandsTests.Find(new DocumentWorkspace { Document = DocumentUtils.Load(path) }, "土建").XmItems[0].XmItems[0];
                // Assert.Single fails unless the deletion, redone before saving, left exactly one
                // line.
                Assert.Equal("中砂", Assert.Single(opened.HLItems.Cast<HLItem>()).MC);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
                File.Delete(path);
            }
        }
        [Fact]
        public void LineReplacedOnAnOpenedProject_IsSummedAsItsNewMaterial()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            string path = Path.Combine(Path.GetTempPath(), "raldaza-" + Guid.NewGuid().ToString("N") + FileExtension.Document_Ex);
            DocumentWorkspace built = ShownWallAndFloor(app);
            built.Document.FileName = path;
            MainMenu.Click(app, "miSave");
            ProjectFileJobsTests.CloseView(app, built);
            DocumentWorkspace workspace = MainMenu.OpenProject(app, path);
            try
            {
                // The reopened workspace does not carry the unit choice over from the first
                // window, so it is chosen again.
                workspace.ActiveCatalog = CatalogCommandsTests.Find(workspace, "单位1");
                cxTreeList lines = LinesOfFirstItem(workspace);
                var whiteCement = new XXJMaterial { BH = "0401032", MC = "白水泥", GG = "P.W32.5", DW = "t", LB = "材", DJ = 620 };
                // The tree's parent is the consumption form, which RunAnswered needs.
                ConsumptionJobsTests.RunAnswered("消耗量.替换项目工料机", (ConsumeCompositionsFrm)lines.Parent, whiteCement);

                ProjectPagesTests.ClickTab<object>(workspace, "材料汇总");

                string[][] rows = MaterialSummaryJobsTests.Rows((MaterialSummaryForm)workspace.ActiveExpansionView);
                // The wall's cement line became white cement with its SL of 0.31: 0.31 × 12 = 3.72
                // t, × 620 = 2306.4.
                Assert.Contains(new[] { "0401032", "白水泥", "P.W32.5", "t", "3.72", "620", "2306.4" }, rows);
                // Cement now comes only from the floor: 0.5 × 80 = 40 t, × 450 = 18000.
                Assert.Contains(new[] { "0401031", "水泥", "P.O42.5", "t", "40", "450", "18000" }, rows);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
                File.Delete(path);
            }
        }

        [Fact]
        public void TypingAPrice_OnTheSecondLineOfAnItem_MarksThatMachineLineTyped()
        {
            var cement = new HLItem { BH = "0401031", YBH = "0401031", LB = "材", DJ = 450 };
            var machine = new HLItem { BH = "990101", YBH = "990101", LB = "机", DJ = 800 };
            var item = new XmItem();
            item.HLItems.Add(cement);
            item.HLItems.Add(machine);
            using (var workspace = new DocumentWorkspace { Document = new Document() })
            using (var form = new ConsumeCompositionsFrm { Workspace = workspace })
            {
                form.XmItem = item;

                // The machine is the second line, so the price must reach the line the event names
                // and not the item's first line.
                form.BandHelper.SetNodeValueExtand(new NodeValueChangeExtandEventArgs { Element = machine, FieldName = "DJ", Value = "650" });

                Assert.Equal(650, machine.DJ);
                Assert.Equal("sdj", machine.DjType);
                // The first line was not typed into, so it must not be marked "sdj".
                Assert.NotEqual("sdj", cement.DjType);
            }
        }

        [Fact]
        public void MaterialFilter_RunTwiceOnAProjectsSummary_IsSwitchedOnThenOff()
        {
            DocumentWorkspace workspace;
            MaterialSummaryForm view = MaterialSummaryJobsTests.SummaryOfWallAndFloor(out workspace);
            try
            {
                var model = (ClhzDataModel)workspace.CurrentData;
                // Each pass builds a new action, so the filter state lives in the shared data
                // model and in the menu title looked up by command name, not in the action object.
                foreach (string title in new[] { "取消过滤", "过滤" })
                {
                    var action = (ClhzViewAction)new WorkspaceActionFactory().NewAction("材料汇总.材料过滤", 0);
                    action.View = view;
                    action.PerformAction(workspace);

                    // The first run turns the filter on, so the menu then offers "取消过滤"; the
                    // second run turns it off and the title returns to "过滤".
                    Assert.Equal(title, ClhzViewAction.GetMenuTitle("材料汇总.材料过滤"));
                    Assert.Equal(title == "取消过滤", model.isFilterCl);
                }
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        private static string[] Names(XmItem item)
        {
            // Only BH, MC and DJ go into each entry; unlike Lines, SL and the other fields are
            // left out.
            return item.HLItems.Cast<HLItem>().Select(line => line.BH + "/" + line.MC + "/" + line.DJ).ToArray();
        }

        /// <summary>
        /// RunAnswered focuses the first line, so at = 0 means the new line goes before it and at =
        /// 1 after it.
        /// </summary>
        [Theory]
        [InlineData("消耗量.增加", "确定 XHL", 0)]
        [InlineData("消耗量.插入", "确定 XHL", 1)]
        [InlineData("消耗量.添加项目工料机", "确定 XHL", 0)]
        public void AddAndInsert_PutThePickedMaterialBeforeOrAfterTheFocusedLine_UndoTakesItOut(string command, string dialog, int at)
        {
            DocumentWorkspace workspace;
            XmItem wall;
            ConsumeCompositionsFrm consumption = MaterialSummaryJobsTests.ConsumptionOfWall(out workspace, out wall);
            try
            {
                string[] before = Names(wall);
                var whiteCement = new XXJMaterial { BH = "0401032", MC = "白水泥", GG = "P.W32.5", DW = "t", LB = "材", DJ = 620 };

                Assert.Equal(new[] { dialog }, ConsumptionJobsTests.RunAnswered(command, consumption, whiteCement));

                var expected = before.ToList();
                // The expected list is the old one with the picked material inserted at the
                // command's position.
                expected.Insert(at, "0401032/白水泥/620");
                Assert.Equal(expected, Names(wall));
                // The tree is checked at the same position, so the page must show the line where
                // the item holds it.
                Assert.Equal("白水泥", consumption.gridViewEngineeringConsumption.Nodes[at].GetValue("MC"));
                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.Equal(before, Names(wall));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        /// <summary>
        /// One material instance is shared by several tests and handed to their dialogs.
        /// </summary>
        private static readonly XXJMaterial WhiteCement = new XXJMaterial { BH = "0401032", MC = "白水泥", GG = "P.W32.5", DW = "t", LB = "材", DJ = 620 };

        [Fact]
        public void CallLibrary_MarksTheItemsFeeRowsOfTheRegulationFeeAsFromTheSupplementaryLibrary()
        {
            DocumentWorkspace workspace;
            XmItem wall;
            ConsumeCompositionsFrm consumption = MaterialSummaryJobsTests.ConsumptionOfWall(out workspace, out wall);
            try
            {
                string[] before = Names(wall);
                // A fee table is built by hand with two rows, only one of them named "规费".
                wall.FyTable = new FyTable();
                FyItem fee = wall.FyTable.FyItems.Insert();
                fee.MC = "规费";
                FyItem safety = wall.FyTable.FyItems.Insert();
                safety.MC = "安全文明施工费";

                // The command opens no dialog the timer can see, so the returned list is empty.
                Assert.Empty(ConsumptionJobsTests.RunAnswered("消耗量.调用补充库", consumption, WhiteCement));

                // Only the row named "规费" is marked; the other fee row and all the lines are left
                // as they were.
                Assert.True(fee.IsFromBs);
                Assert.False(safety.IsFromBs);
                Assert.Equal(before, Names(wall));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void BrandPrice_GivesTheFocusedLinesBrandToTheMainMaterialLines()
        {
            DocumentWorkspace workspace;
            XmItem wall;
            ConsumeCompositionsFrm consumption = MaterialSummaryJobsTests.ConsumptionOfWall(out workspace, out wall);
            try
            {
                var lines = wall.HLItems.Cast<HLItem>().ToList();
                // The focused first line carries the brand that the command copies out.
                lines[0].PPJ = "海螺";
                lines[1].LB = "主";
                wall.HLItems.Add(new HLItem { BH = "0405001", MC = "碎石", LB = "材", SL = 0.8, DJ = 60 });
                // Lines added straight to the item's list appear on the page only after
                // RefreshData.
                consumption.RefreshData();

                // No material is passed because the command opens no material dialog.
                Assert.Empty(ConsumptionJobsTests.RunAnswered("消耗量.品牌价", consumption, null));

                // The brand goes to the line marked "主" and the focused line keeps its own; the
                // "材" line added above stays null.
                Assert.Equal(new[] { "海螺", "海螺", null }, wall.HLItems.Cast<HLItem>().Select(line => line.PPJ));
                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                // Undo clears the brand copied to the second line.
                Assert.Null(lines[1].PPJ);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void Paste_TakesTheClipboardsSpreadsheetRowsAsLinesBeforeTheFocusedOne()
        {
            DocumentWorkspace workspace;
            XmItem wall;
            ConsumeCompositionsFrm consumption = MaterialSummaryJobsTests.ConsumptionOfWall(out workspace, out wall);
            try
            {
                string[] before = Names(wall);
                // Rows are split at CRLF and cells at tabs; the second row holds only a tab, and
                // the third gives just BH and MC.
                Clipboard.SetText("0401032\t白水泥\tP.W32.5\tt\t材\t620\t0.3\r\n\t\r\n0405001\t碎石");

                Assert.Empty(ConsumptionJobsTests.RunAnswered("消耗量.粘贴", consumption, null));

                // The blank row yields no line, the short row gets DJ 0, and both new lines go
                // before the focused first line.
                Assert.Equal(new[] { "0401032/白水泥/620", "0405001/碎石/0" }.Concat(before), Names(wall));
                // The seventh cell of the first row becomes the new line's SL.
                Assert.Equal(0.3, ((HLItem)wall.HLItems[0]).SL);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void ControlPriceBackCalculation_SetsTheFocusedLinesQuantitySoTheLinesMeetTheControlPrice()
        {
            DocumentWorkspace workspace;
            XmItem wall;
            ConsumeCompositionsFrm consumption = MaterialSummaryJobsTests.ConsumptionOfWall(out workspace, out wall);
            try
            {
                // Without a control price it says so (a message) and changes nothing.
                Assert.Equal(new[] { "message" }, ConsumptionJobsTests.RunAnswered("消耗量.清单控制价反算数量", consumption, null));
                Assert.Equal(0.31, ((HLItem)wall.HLItems[0]).SL);

                // 0.31 x 450 + 1.2 x 80 = 235.5; the control price 250 needs 14.5 / 450 more cement.
                wall.KZJ = new XmValueStoreInfo(wall) { DJ = 250 };
                // A message is shown in this case too, after the quantity has been changed.
                Assert.Equal(new[] { "message" }, ConsumptionJobsTests.RunAnswered("消耗量.清单控制价反算数量", consumption, null));

                // 0.31 + 14.5 / 450 = 0.342222..., and the command stores it rounded to four
                // places as 0.3422.
                Assert.Equal(0.3422, ((HLItem)wall.HLItems[0]).SL);
                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                // A single undo brings SL back to 0.31.
                Assert.Equal(0.31, ((HLItem)wall.HLItems[0]).SL);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void BatchReplace_GivesThePickedMaterialToEveryLineOfTheFocusedLinesCode_UndoPutsThemBack()
        {
            DocumentWorkspace workspace;
            XmItem wall;
            ConsumeCompositionsFrm consumption = MaterialSummaryJobsTests.ConsumptionOfWall(out workspace, out wall);
            try
            {
                // A second line with the focused line's code is added so that the batch replace
                // has two lines to change.
                wall.HLItems.Add(new HLItem { BH = "0401031", MC = "水泥", SL = 0.05, DJ = 450 });
                consumption.RefreshData();
                string[] before = Names(wall);

                Assert.Equal(new[] { "批量替换 XHL" }, ConsumptionJobsTests.RunAnswered("消耗量.批量替换", consumption, WhiteCement));

                // Both lines with code 0401031 take the white cement, while the sand in the middle
                // is untouched.
                Assert.Equal(new[] { "0401032/白水泥/620", before[1], "0401032/白水泥/620" }, Names(wall));
                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.Equal(before, Names(wall));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void FindMaterial_FocusesTheLineOfThePickedCode()
        {
            DocumentWorkspace workspace;
            XmItem wall;
            ConsumeCompositionsFrm consumption = MaterialSummaryJobsTests.ConsumptionOfWall(out workspace, out wall);
            try
            {
                // The dialog returns the sand's code 0403001, and the command looks for a line by
                // that code.
                ConsumptionJobsTests.RunAnswered("消耗量.查找材料", consumption, new XXJMaterial { BH = "0403001", MC = "中砂" });

                // The focused row must be the very line object the item holds, not a copy.
                Assert.Same(wall.HLItems[1], consumption.gridViewEngineeringConsumption.GetFocusedRow());
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void AddProjectMaterial_OnAnOpenedProject_IsSavedWithTheFileAndReadBack()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            string path = Path.Combine(Path.GetTempPath(), "raldaza-" + Guid.NewGuid().ToString("N") + FileExtension.Document_Ex);
            DocumentWorkspace made = MainMenu.NewProject(app);
            CatalogCommandsTests.Run("目录.增加单项工程", made);
            GcCatalog unit = made.ActiveCatalog.Add();
            unit.Name = "土建";
            var wall = new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 12 };
            wall.HLItems.Add(new HLItem { BH = "0401031", MC = "水泥", GG = "P.O42.5", DW = "t", DJ = 450, SL = 0.31 });
            unit.XmItems.Add(wall);
            var workspace = ConsumptionJobsTests.SavedAndOpened(app, made, path);
            try
            {
                var catalogs = workspace.Controls.OfType<GcCatalogView>().Single().tlCatalogs;
                catalogs.FocusedNode = catalogs.FindNodeByTag(CatalogCommandsTests.Find(workspace, "土建"));
                ProjectPagesTests.ClickTab<object>(workspace, "分部分项");
                var bill = (CalculateDetailView)workspace.ActiveExpansionView;
                bill.tlItems.FocusedNode = bill.tlItems.Nodes[0];
                var lines = (cxTreeList)bill.Controls.Find("gridViewEngineeringConsumption", true).Single();

                // The material dialog opens once with OK text "确定" and select type XHL; the new
                // line goes before the focused one.
                Assert.Equal(new[] { "确定 XHL" }, RunAnswered("消耗量.添加项目工料机", (ConsumeCompositionsFrm)lines.Parent, WhiteCement));
                MainMenu.Click(app, "miSave");

                XmItem opened = CatalogCommandsTests.Find(new DocumentWorkspace { Document = DocumentUtils.Load(path) }, "土建").XmItems[0];
                // The file holds the added white cement first and the original cement second.
                Assert.Equal(new[] { "0401032/白水泥/620", "0401031/水泥/450" }, Names(opened));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
                File.Delete(path);
            }
        }
    }
}
