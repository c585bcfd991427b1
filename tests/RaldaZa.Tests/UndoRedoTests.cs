/*
 * Runs the undo and redo commands through WorkspaceRunnerTests.Run after steps that each leave one
 * record on a workspace's history: clearing brand names, deleting, adding, pasting or merging
 * catalogs, deleting or replacing consumption lines, and moving a work feature up. After every
 * undo and redo the tests check the model objects by identity, the active catalog, the shown trees
 * and grids, and the toolbar buttons. UndoRedo and Enabled work as a pair: UndoRedo runs a command
 * and then the main window's idle pass, so Enabled reads button states that follow the new
 * history. Views are closed and temp files from NewPath are deleted in finally blocks, so a
 * failing assertion still cleans up.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013;
using RaldaZa.QD2013.CalculateDetail;
using RaldaZa.QD2013.Consumption.Forms;
using RaldaZa.QD2013.DataProcess;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.WorkFeatures.Forms;
using RaldaZa.QD2013.材料汇总;
using RaldaZa.UIControl;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// 工程.撤销/重做 of the commands that return a record: catalog, line, feature and merge steps, and where the workspace stands after each.
    /// </summary>
    public class UndoRedoTests
    {
        /// <summary>
        /// Clears the brand names, undoes that, then gives every row a PPJ by hand. The redo must
        /// set PPJ back to empty on these same row objects, captured before the redo, and it must
        /// leave exactly one record to undo.
        /// </summary>
        [Fact]
        public void SummaryCommandsRecord_IsRedoneOnTheWorkspaceItRanOn()
        {
            DocumentWorkspace workspace;
            // SummaryOfWallAndFloor returns the summary form and passes back the workspace it
            // belongs to. The form runs the command, and the workspace carries the history that
            // undo and redo use.
            MaterialSummaryForm view = MaterialSummaryJobsTests.SummaryOfWallAndFloor(out workspace);
            try
            {
                // InvokeAction returns true when the form handled the command. This clear is the
                // only recorded step, so the next undo takes back this step.
                Assert.True(view.InvokeAction((object)"材料汇总.清空品牌名称"));
                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                var rows = view.ClHzList;
                // A non-empty value on every row means the empty values checked after the redo can
                // only come from the command running again on these rows.
                rows.ForEach(item => item.PPJ = "海螺");

                // The redo runs the command again, on the workspace's summary.
                Assert.True(WorkspaceRunnerTests.Run("工程.重做", workspace));
                Assert.All(rows, item => Assert.Equal("", item.PPJ));
                // A single record means the redo moved the clear back onto the undo stack rather
                // than adding a second one.
                Assert.Single(workspace.History.UndoStack);
            }
            finally
            {
                // Closing in finally removes the workspace from the application even when an
                // assertion fails.
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        /// <summary>
        /// Deletes 分项2, undoes the delete, then records a new delete of 分项1. The new step empties
        /// the redo stack, and the catalog that the undo put back must keep the parent and document
        /// it had before.
        /// </summary>
        [Fact]
        public void CatalogPutBackByAnUndoneDelete_KeepsItsPlace_WhenANewStepDropsTheRedo()
        {
            using (DocumentWorkspace workspace = WorkspaceRunnerTests.NewWorkspace())
            {
                // The catalog and its parent are captured before the delete, so the final checks
                // compare object identity rather than names.
                GcCatalog catalog = CatalogCommandsTests.Find(workspace, "分项2");
                Element parent = catalog.Parent;
                Assert.True(workspace.Runer.PerformElementDelete((Element)catalog));
                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));

                // A newly recorded step after an undo is what empties RedoStack.
                Assert.True(workspace.Runer.PerformElementDelete((Element)CatalogCommandsTests.Find(workspace, "分项1")));
                Assert.Empty(workspace.History.RedoStack);
                Assert.Same(parent, catalog.Parent);
                Assert.Same(workspace.Document, catalog.Document);
            }
        }

        /// <summary>
        /// Adds a ration under a bill in 分项2 through the consumption form, then makes 分项1 active.
        /// The undo must switch ActiveCatalog back to 分项2, the catalog that holds the element the
        /// step touched.
        /// </summary>
        [Fact]
        public void UndoneStep_TakesTheWorkspaceToItsElementsCatalog()
        {
            using (DocumentWorkspace workspace = WorkspaceRunnerTests.NewWorkspace())
            using (var form = new ConsumeCompositionsFrm { Workspace = workspace })
            {
                // Bill and ration are linked both ways: the ration's Parent is the bill, and the
                // ration joins bill.XmItems below. The bill itself goes into 分项2's items.
                var bill = new XmItem { BH = "010101001001" };
                var ration = new XmItem { BH = "1-1", Parent = bill };
                CatalogCommandsTests.Find(workspace, "分项2").XmItems.Add(bill);
                bill.XmItems.Add(ration);
                Assert.True(form.PerformElementAdd(ration));
                // Moving away after the add gives the undo something to reverse; without it the
                // name check would pass even if the undo never changed the active catalog.
                workspace.ActiveCatalog = CatalogCommandsTests.Find(workspace, "分项1");

                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.Equal("分项2", workspace.ActiveCatalog.Name);
            }
        }

        /// <summary>
        /// Deletes 分项1 under 单位1 in the main window. After an undo it must be first among the
        /// unit's catalogs again, active, and first under the unit's tree node. After a redo it is
        /// gone and the unit is active. A second undo brings it back.
        /// </summary>
        [Fact]
        public void DeletedCatalog_IsBackAtItsPlaceAfterUndo_GoneAgainOnRedo_AndBackOnASecondUndo_InTheTreeToo()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            IDocumentWorkspace dw = null;
            try
            {
                dw = ProjectPagesTests.RunnersProjectInTheMainWindow(app);
                // The workspace holds exactly one GcCatalogView; its tree list is checked against
                // the model below.
                GcCatalogView view = ((DocumentWorkspace)dw).Controls.OfType<GcCatalogView>().Single();
                GcCatalog unit = CatalogCommandsTests.Find(dw, "单位1"), first = CatalogCommandsTests.Find(dw, "分项1");
                dw.ActiveCatalog = first;
                WorkspaceRunnerTests.Run("目录.删除", dw);

                WorkspaceRunnerTests.Run("工程.撤销", dw);
                // Order is checked, not only membership: the catalog returns at its old index 0,
                // ahead of 分项2.
                Assert.Equal(new[] { first, CatalogCommandsTests.Find(dw, "分项2") }, unit.Catalogs);
                Assert.Same(first, dw.ActiveCatalog);
                // The unit's node is found by its tag, and its children's Name values must match
                // the model's order.
                TreeListNode unitNode = view.tlCatalogs.FindNode(n => view.tlCatalogs.GetTagByNode<GcCatalog>(n) == unit);
                Assert.Equal(new object[] { "分项1", "分项2" }, unitNode.Nodes.Cast<TreeListNode>().Select(n => n.GetValue("Name")));

                WorkspaceRunnerTests.Run("工程.重做", dw);
                Assert.Equal(new[] { "分项2" }, unit.Catalogs.Select(c => c.Name));
                // After the redo the deleted catalog's parent unit becomes the active catalog.
                Assert.Same(unit, dw.ActiveCatalog);

                // The redone step is the one the next undo takes back.
                WorkspaceRunnerTests.Run("工程.撤销", dw);
                Assert.Equal(new[] { "分项1", "分项2" }, unit.Catalogs.Select(c => c.Name));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, dw);
            }
        }

        /// <summary>
        /// Builds a unique temp path: the GUID in "N" form (32 hex digits, no dashes) keeps tests
        /// and runs from sharing a file. The document extension makes the path a project file name
        /// that save and load can use.
        /// </summary>
        private static string NewPath(string name)
        {
            return Path.Combine(Path.GetTempPath(), "raldaza-" + name + "-" + Guid.NewGuid().ToString("N") + FileExtension.Document_Ex);
        }

        /// <summary>
        /// The consumption page of the item on the bill page of the workspace's active catalog.
        /// </summary>
        internal static cxTreeList LinesOf(DocumentWorkspace workspace, XmItem item)
        {
            // Opens the 分部分项 page and focuses the item's node on its item tree, then returns the
            // consumption grid found by control name. Single throws unless exactly one control has
            // that name.
            ProjectPagesTests.ClickTab<object>(workspace, "分部分项");
            // The cast expects the tab to show a CalculateDetailView; any other page type throws
            // InvalidCastException here.
            var bill = (CalculateDetailView)workspace.ActiveExpansionView;
            bill.tlItems.FocusedNode = bill.tlItems.FindNodeByTag(item);
            return (cxTreeList)bill.Controls.Find("gridViewEngineeringConsumption", true).Single();
        }

        internal static object[] Shown(cxTreeList lines)
        {
            // Reads the MC value of each top-level node in display order, giving arrays such as
            // {"水泥", "中砂"} for tests to compare with.
            return lines.Nodes.Cast<TreeListNode>().Select(node => node.GetValue("MC")).ToArray();
        }

        /// <summary>
        /// Asserts that the command was carried out, then calls the application's idle handler by
        /// hand. This brings the toolbar up to date, as it would be between two real clicks, before
        /// Enabled is read.
        /// </summary>
        private static void UndoRedo(DocumentWorkspace workspace, string command)
        {
            Assert.True(WorkspaceRunnerTests.Run(command, workspace));
            // The window goes idle between two clicks: the buttons follow the active project's history.
            Global.AppWorkspace.DoIdle(null, EventArgs.Empty);
        }

        private static bool Enabled(string button)
        {
            // Looks the button up by its name in the main tool strip; for an unknown name the
            // indexer gives null and reading Enabled throws.
            return Global.AppWorkspace.tsrMain.Items[button].Enabled;
        }

        /// <summary>
        /// Records two steps on one project, adding a single project and then deleting one of the
        /// wall's lines, and undoes and redoes them in turn. Each undo shows the step it takes
        /// back, and the buttons follow the history. Saving after both redos writes the redone
        /// state, and a later undo marks the project modified again.
        /// </summary>
        [Fact]
        public void AddedSingleProject_ThenALineDeleted_TwoUndosAndTwoRedos_ShowEachStep_AndTheSaveKeepsTheRedoneState()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            string path = NewPath("mixed");
            XmItem wall;
            DocumentWorkspace workspace = ProjectPagesTests.ShownProjectWithWall(app, "单位2", out wall);
            // The later save writes to this temp path, and the reload below reads from it.
            workspace.Document.FileName = path;
            GcCatalog unit = CatalogCommandsTests.Find(workspace, "单位2");
            // The wall now has two lines, 水泥 then 中砂, so Nodes[1] below is the 中砂 line.
            wall.HLItems.Add(new HLItem { BH = "0403001", MC = "中砂", DW = "m3", SL = 1.2, DJ = 80 });
            try
            {
                Assert.True(WorkspaceRunnerTests.Run("目录.增加单项工程", workspace));
                // The added single project is active right after the add; it is kept so the redo
                // can be checked to restore this same object.
                GcCatalog added = workspace.ActiveCatalog;
                workspace.ActiveCatalog = unit;
                cxTreeList lines = LinesOf(workspace, wall);
                // Selection.Set makes the second line the only selected one, so 批量删除 removes just
                // that line.
                lines.Selection.Set(lines.Nodes[1]);
                Assert.True(((BaseDocumentExpansionView)lines.Parent).InvokeAction((object)"消耗量.批量删除"));

                // The first undo puts the line back on the page shown; the second takes the single project out.
                UndoRedo(workspace, "工程.撤销");
                // The grid fetched before the delete is still the one shown, so the undo must
                // refresh it in place.
                Assert.Equal(new object[] { "水泥", "中砂" }, Shown(lines));
                Assert.Same(unit, workspace.ActiveCatalog);
                Assert.True(Enabled("btnUndo") && Enabled("btnRedo"));
                UndoRedo(workspace, "工程.撤销");
                // After the second undo only the original single project remains, the document
                // itself is active, and nothing is left to undo.
                Assert.Equal(new[] { "单项" }, workspace.Document.Catalogs.Select(c => c.Name));
                Assert.Same(workspace.Document, workspace.ActiveCatalog);
                Assert.False(Enabled("btnUndo"));

                // The redos do both again, on the same single project and line.
                UndoRedo(workspace, "工程.重做");
                // The redone single project comes back at index 1, after the existing one, as the
                // same object.
                Assert.Same(added, workspace.Document.Catalogs[1]);
                Assert.Same(added, workspace.ActiveCatalog);
                UndoRedo(workspace, "工程.重做");
                Assert.Equal(new[] { "水泥" }, wall.HLItems.Cast<HLItem>().Select(line => line.MC));
                // Two records again, one per step, and none left to redo.
                Assert.Equal(2, workspace.History.UndoStack.Count);
                Assert.True(Enabled("btnUndo"));
                Assert.False(Enabled("btnRedo"));
                Assert.True(workspace.IsModified);

                // Saving clears IsModified. The file read back must hold both redone steps: two
                // single projects and a wall with one line.
                MainMenu.Click(app, "miSave");
                Assert.False(workspace.IsModified);
                var opened = new DocumentWorkspace { Document = DocumentUtils.Load(path) };
                Assert.Equal(2, opened.Document.Catalogs.Count);
                // Assert.Single fails unless exactly one line is left on the first item of 単位2.
                Assert.Equal("水泥", Assert.Single(CatalogCommandsTests.Find(opened, "单位2").XmItems[0].HLItems.Cast<HLItem>()).MC);

                // An undo after the save marks the project unsaved again and takes the redone step back.
                UndoRedo(workspace, "工程.撤销");
                Assert.True(workspace.IsModified);
                Assert.Equal(new[] { "水泥", "中砂" }, wall.HLItems.Cast<HLItem>().Select(line => line.MC));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
                File.Delete(path);
            }
        }

        /// <summary>
        /// Copies 单位2 from project a and pastes it into b, then replaces the pasted wall's line
        /// with 白水泥. Undos and redos run on b's history only and bring back the same pasted catalog
        /// and line. Project a keeps its catalogs, its line, an empty history and an unmodified
        /// state.
        /// </summary>
        [Fact]
        public void CatalogPastedFromAnotherProject_ItsLineReplaced_UndoneAndRedoneThere_LeavesTheFirstProjectAlone()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            XmItem first, other;
            DocumentWorkspace a = ProjectPagesTests.ShownProjectWithWall(app, "单位2", out first);
            DocumentWorkspace b = ProjectPagesTests.ShownProjectWithWall(app, "分项1", out other);
            try
            {
                a.ActiveCatalog = CatalogCommandsTests.Find(a, "单位2");
                Assert.True(WorkspaceRunnerTests.Run("目录.复制", a));
                b.ActiveCatalog = CatalogCommandsTests.Find(b, "单位2");
                // The pasted catalog is read from b's active catalog right after the paste; it
                // holds one item, the copied wall.
                Assert.True(WorkspaceRunnerTests.Run("目录.粘贴", b));
                GcCatalog pasted = b.ActiveCatalog;
                XmItem wall = pasted.XmItems.Single();
                cxTreeList lines = LinesOf(b, wall);
                var whiteCement = new XXJMaterial { BH = "0401032", MC = "白水泥", GG = "P.W32.5", DW = "t", LB = "材", DJ = 620 };
                // RunAnswered runs the replace command and answers its dialog with whiteCement, so
                // the pasted wall's single line becomes 白水泥.
                ConsumptionJobsTests.RunAnswered("消耗量.替换项目工料机", (ConsumeCompositionsFrm)lines.Parent, whiteCement);
                ((Form)b.WorkForm).Activate();

                // The first undo takes back the replace and shows the old line on the same grid;
                // the second undo removes the pasted catalog from 单项.
                UndoRedo(b, "工程.撤销");
                Assert.Equal(new object[] { "水泥" }, Shown(lines));
                UndoRedo(b, "工程.撤销");
                Assert.DoesNotContain(CatalogCommandsTests.Find(b, "单项").Catalogs, catalog => ReferenceEquals(catalog, pasted));
                UndoRedo(b, "工程.重做");
                UndoRedo(b, "工程.重做");
                // Both redos bring back the very catalog that was pasted, active again, with the
                // replaced line shown.
                Assert.Same(pasted, b.ActiveCatalog);
                Assert.Equal(new object[] { "白水泥" }, Shown(lines));
                Assert.True(Enabled("btnUndo"));

                // The first project kept its catalog, line, history and saved state; its own undo buttons are greyed.
                Assert.Equal(new[] { "单位1", "单位2" }, CatalogCommandsTests.Find(a, "单项").Catalogs.Select(c => c.Name));
                Assert.Equal("水泥", Assert.Single(first.HLItems.Cast<HLItem>()).MC);
                Assert.Empty(a.History.UndoStack);
                Assert.False(a.IsModified);
                ((Form)a.WorkForm).Activate();
                // Activating a's form and running an idle pass makes the toolbar follow a's
                // history, which is empty, so both buttons are disabled.
                app.DoIdle(null, EventArgs.Empty);
                Assert.False(Enabled("btnUndo") || Enabled("btnRedo"));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, a);
                ProjectFileJobsTests.CloseView(app, b);
            }
        }

        /// <summary>
        /// Saves a source project whose wall has three work features, merges it into a shown
        /// project, and moves the merged wall's second feature up. After two undos and two redos,
        /// the merged catalog, the wall and the moved order are the same objects and values as
        /// before. Two more undos then take the move and the merge back, in that order.
        /// </summary>
        [Fact]
        public void MergedProject_ThenAFeatureMovedUpInIt_UndoneAndRedone_MovesTheFeatureOfTheMergedCopyShownAgain()
        {
            string source = NewPath("merge-source");
            DocumentWorkspace from = CatalogCommandsTests.NewWorkspace(source);
            from.Document.GcInfo = new GcInfo { PrName = "源工程" };
            var sourceWall = new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 12 };
            sourceWall.XmTz = new XmTz { XmTzItems = new GcKeyValueList<XmTzItem>() };
            // Each feature gets its name as MC and as its GC key, under the parent key Root. The
            // start order is 砖品种, 砂浆, 墙厚.
            foreach (string name in new[] { "砖品种", "砂浆", "墙厚" })
                sourceWall.XmTz.XmTzItems.Add(new XmTzItem { MC = name, Ms = "甲", GC = new KeyValue { Key = name }, ParentGC = new KeyValue { Key = "Root" } });
            // The wall goes into the source's 单位2, the second child, which is why the merged copy
            // is found at Catalogs[1] below; the source is then saved to its path for the merge to
            // open.
            CatalogCommandsTests.Find(from, "单位2").XmItems.Add(sourceWall);
            ((DataProvider)Global.AppWorkspace.DataProvider).CheckAndSaveDocument(from.Document);
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            XmItem own;
            DocumentWorkspace workspace = ProjectPagesTests.ShownProjectWithWall(app, "单位1", out own);
            try
            {
                // AnswerFileDialog answers the merge's file dialog with the source path for as
                // long as the using block lasts.
                using (MainWindowTests.AnswerFileDialog(source))
                    Assert.True(WorkspaceRunnerTests.Run("目录.导入(合并)工程", workspace));
                // The merged project is the document's second top-level catalog, and its second
                // child holds the copied wall as its only item.
                GcCatalog merged = workspace.Document.Catalogs[1];
                XmItem wall = merged.Catalogs[1].XmItems.Single();
                using (var view = new WorkFeaturesFrm { Workspace = workspace })
                {
                    view.XmItem = wall;
                    // ElementAt(1) focuses the second feature node, 砂浆. Moving it up gives 砂浆,
                    // 砖品种, 墙厚.
                    view.TreeList.FocusedNode = view.TreeList.AllNodes().Where(node => node.Tag is XmTzItem).ElementAt(1);
                    view.TreeList.SetSelectNodes(true);
                    Assert.True(view.InvokeAction("工作特征.上移"));

                    UndoRedo(workspace, "工程.撤销");
                    Assert.Equal(new[] { "砖品种", "砂浆", "墙厚" }, wall.XmTz.XmTzItems.Select(f => f.MC));
                    UndoRedo(workspace, "工程.撤销");
                    Assert.Equal(new[] { "单项" }, workspace.Document.Catalogs.Select(c => c.Name));
                    UndoRedo(workspace, "工程.重做");
                    UndoRedo(workspace, "工程.重做");

                    // Same-object checks: the redo puts back the merged catalog and wall that the
                    // undo took out, not new copies.
                    Assert.Same(merged, workspace.Document.Catalogs[1]);
                    Assert.Same(wall, merged.Catalogs[1].XmItems.Single());
                    Assert.Equal(new[] { "砂浆", "砖品种", "墙厚" }, wall.XmTz.XmTzItems.Select(f => f.MC));
                    // Each redone step is the one the next undo takes back.
                    UndoRedo(workspace, "工程.撤销");
                    Assert.Equal(new[] { "砖品种", "砂浆", "墙厚" }, wall.XmTz.XmTzItems.Select(f => f.MC));
                    UndoRedo(workspace, "工程.撤销");
                    Assert.Equal(new[] { "单项" }, workspace.Document.Catalogs.Select(c => c.Name));
                }
            }
            finally
            {
                File.Delete(source);
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        /// <summary>
        /// On a new project with one added single project, merges a saved source project. The undo
        /// removes only the merged project, not the step before it, and the tree root shows one
        /// child. The redo brings back the same merged catalog, its wall and a second tree child,
        /// and a further undo removes it again.
        /// </summary>
        [Fact]
        public void MergedProject_IsTakenOutByUndo_NotTheStepBefore_AndPutBackByRedo_InTheTreeToo()
        {
            string source = NewPath("merge-source");
            DocumentWorkspace other = CatalogCommandsTests.NewWorkspace(source);
            other.Document.GcInfo = new GcInfo { PrName = "源工程" };
            // The source holds one wall in its 分项1; the redo is checked later by finding that wall
            // again.
            CatalogCommandsTests.Find(other, "分项1").XmItems.Add(new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 12 });
            ((DataProvider)Global.AppWorkspace.DataProvider).CheckAndSaveDocument(other.Document);
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            IDocumentWorkspace dw = null;
            try
            {
                dw = MainMenu.NewProject(app);
                WorkspaceRunnerTests.Run("目录.增加单项工程", dw);
                // Before the merge, the added single project is the document's only top-level
                // catalog.
                GcCatalog own = dw.Document.Catalogs.Single();
                using (MainWindowTests.AnswerFileDialog(source))
                    WorkspaceRunnerTests.Run("目录.导入(合并)工程", dw);
                GcCatalog merged = dw.Document.Catalogs[1];
                GcCatalogView view = ((DocumentWorkspace)dw).Controls.OfType<GcCatalogView>().Single();

                WorkspaceRunnerTests.Run("工程.撤销", dw);
                Assert.Equal(new[] { own }, dw.Document.Catalogs);
                // The tree's first root node has one child per shown top-level catalog: 1 after
                // the undo, 2 after the redo.
                Assert.Equal(1, view.tlCatalogs.Nodes[0].Nodes.Count);

                WorkspaceRunnerTests.Run("工程.重做", dw);
                Assert.Equal(new[] { own, merged }, dw.Document.Catalogs);
                Assert.Equal("实心砖墙", CatalogCommandsTests.Find(dw, "分项1").XmItems.Single().MC);
                Assert.Equal(2, view.tlCatalogs.Nodes[0].Nodes.Count);
                // The redone step is the one the next undo takes back.
                WorkspaceRunnerTests.Run("工程.撤销", dw);
                Assert.Equal(new[] { own }, dw.Document.Catalogs);
            }
            finally
            {
                File.Delete(source);
                ProjectFileJobsTests.CloseView(app, dw);
            }
        }

        /// <summary>
        /// Deletes the wall's second line while 单位2 is shown, switches to 单位1, then undoes. The
        /// undo must make 单位2 active again, focus the wall on the item tree, and show both lines on
        /// the consumption grid.
        /// </summary>
        [Fact]
        public void LinesDeletedInOneUnit_UndoneWhileAnotherUnitIsShown_GoesBackToTheItemOfTheLines()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            XmItem wall;
            DocumentWorkspace workspace = ProjectPagesTests.ShownProjectWithWall(app, "单位2", out wall);
            GcCatalog unit = CatalogCommandsTests.Find(workspace, "单位2");
            wall.HLItems.Add(new HLItem { BH = "0403001", MC = "中砂", DW = "m3", SL = 1.2, DJ = 80 });
            try
            {
                workspace.ActiveCatalog = unit;
                cxTreeList lines = UndoRedoTests.LinesOf(workspace, wall);
                // The second line is added to the grid's selection before 批量删除 runs.
                lines.Selection.Add(lines.Nodes[1]);
                Assert.True(((BaseDocumentExpansionView)lines.Parent).InvokeAction((object)"消耗量.批量删除"));

                // Another unit is chosen; 工程.撤销 puts the line back and shows it: its unit, its item, its lines.
                workspace.ActiveCatalog = CatalogCommandsTests.Find(workspace, "单位1");
                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.Same(unit, workspace.ActiveCatalog);
                var bill = (CalculateDetailView)workspace.ActiveExpansionView;
                Assert.Same(wall, bill.tlItems.FocusedNode.Tag);
                // The grid is looked up again on the page shown after the undo instead of reusing
                // the earlier reference.
                lines = (cxTreeList)bill.Controls.Find("gridViewEngineeringConsumption", true).Single();
                Assert.Equal(new object[] { "水泥", "中砂" }, UndoRedoTests.Shown(lines));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        /// <summary>
        /// Installs a GenAndSetMementoMonitor on MementoMonitorVistor and makes a change to an item
        /// through it. The change must produce one memento, and UnDoList must restore MC while BH,
        /// which the lambda left alone, keeps its value.
        /// </summary>
        [Fact]
        public void ElementChange_RecordedThroughTheMonitor_IsUndoneToTheOldValues()
        {
            var item = new XmItem { BH = "010101001001", MC = "平整场地" };
            var monitor = new GenAndSetMementoMonitor();
            // Monitor is a static slot, so finally sets it back to null and no later code records
            // into this test's monitor.
            MementoMonitorVistor.Monitor = monitor;
            try
            {
                // The change is passed as a lambda on the item; the single memento asserted next
                // is the record of this call.
                MementoMonitorVistor.NotifyElementChangedValue(item, x => { x.MC = "挖一般土方"; });

                Assert.Single(monitor.Mementoes);
                monitor.UnDoList();

                Assert.Equal("平整场地", item.MC);
                Assert.Equal("010101001001", item.BH);
            }
            finally
            {
                MementoMonitorVistor.Monitor = null;
            }
        }
    }
}
