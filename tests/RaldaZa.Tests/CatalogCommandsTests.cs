/*
 * Drives the catalog commands (目录.*) by name through WorkspaceActionFactory and checks the catalog
 * tree, the active catalog and the change flags they leave behind. The simpler tests use a bare
 * DocumentWorkspace built by NewWorkspace; the rest open projects in the shown main window through
 * helpers of the other test classes and close them in finally. Dialogs that a command opens are
 * answered by a WinForms Timer that polls Application.OpenForms every 50 ms; its ticks still
 * arrive while the command's modal loop runs, so the command call returns only after the timer has
 * closed its windows. Some tests swap static settings and restore them afterwards.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.Framework.Core.YJBA;
using RaldaZa.QD2013.CalculateDetail;
using RaldaZa.QD2013.DataProcess;
using RaldaZa.QD2013.Main;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.WorkSpace.工程目录;
using RaldaZa.QD2013;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The catalog commands (目录.*) and the catalog tree (工程目录) of a project, on a workspace of the program and in the main window.
    /// </summary>
    public class CatalogCommandsTests
    {
        /// <summary>
        /// A workspace of the program holding a project of one single project (单项) with two unit
        /// projects (单位1, 单位2), the first with two sub-item works (分项1, 分项2); with a path, the
        /// project's file is there.
        /// </summary>
        internal static DocumentWorkspace NewWorkspace(string path = null)
        {
            // Called before any Document is created, on every call, so each workspace is built on
            // a started program.
            AppStart.Init(null);
            // With a path the Document is created for that file, which SaveProject relies on when
            // it saves the project there.
            var document = path == null ? new Document() : new Document(path);
            AddCatalogs(document);
            return new DocumentWorkspace { Document = document };
        }

        /// <summary>
        /// Adds the single project (单项) with its unit projects (单位1 with 分项1 and 分项2, 单位2) to the project.
        /// </summary>
        internal static void AddCatalogs(Document document)
        {
            // Builds the fixed tree every name lookup in these tests depends on: 单项 under the
            // project, 单位1 and 单位2 under it, and 分项1 and 分项2 under 单位1.
            GcCatalog dxgc = document.Add();
            dxgc.Name = "单项";
            GcCatalog first = dxgc.Add();
            first.Name = "单位1";
            dxgc.Add().Name = "单位2";
            first.Add().Name = "分项1";
            first.Add().Name = "分项2";
        }

        internal static GcCatalog Find(IDocumentWorkspace workspace, string name)
        {
            GcCatalog found = null;
            // Every catalog is visited and a later match overwrites an earlier one, so when two
            // catalogs share a name (after a paste) the last one in visiting order is returned;
            // the result is null if none matches.
            workspace.Document.ForEachDescendants(c => { if (c.Name == name) found = c; });
            return found;
        }

        internal static void Run(string command, IDocumentWorkspace workspace)
        {
            // Checking CmdName makes a misspelled command fail here instead of running some other
            // action.
            IWorkspaceAction action = new WorkspaceActionFactory().NewAction(command, 0);
            Assert.Equal(command, action.CmdName);
            action.PerformAction(workspace);
        }

        [Fact]
        public void ExpandMainProject_ExpandsOnlyTheMainProject()
        {
            var workspace = NewWorkspace();
            // Everything is expanded first, so the command under test has folding to do and its
            // effect shows.
            Run("目录.展开全部", workspace);
            Run("目录.展开总工程", workspace);
            Assert.True(workspace.Document.Expanded);
            Assert.False(Find(workspace, "单项").Expanded);
            Assert.False(Find(workspace, "单位1").Expanded);
        }

        [Fact]
        public void ExpandUnitProjects_ExpandsDownToTheUnitsAndFoldsTheirSubItems()
        {
            var workspace = NewWorkspace();
            Run("目录.展开全部", workspace);
            Run("目录.展开单位工程", workspace);
            Assert.True(Find(workspace, "单项").Expanded);
            Assert.True(Find(workspace, "单位1").Expanded);
            Assert.False(Find(workspace, "分项1").Expanded);
        }

        [Fact]
        public void Delete_TakesTheActiveCatalogOutAndActivatesTheOneAbove()
        {
            var workspace = NewWorkspace();
            // Deleting 分项1 is expected to make its parent 单位1 the active catalog and mark the
            // document data as changed.
            workspace.ActiveCatalog = Find(workspace, "分项1");
            Run("目录.删除", workspace);
            Assert.Null(Find(workspace, "分项1"));
            Assert.Same(Find(workspace, "单位1"), workspace.ActiveCatalog);
            Assert.Equal(new[] { "分项2" }, Find(workspace, "单位1").Catalogs.Select(c => c.Name));
            Assert.True(workspace.Document.DirtyFlags.DocDataChanged);

            // On the main project it leaves the project as it is.
            var other = NewWorkspace();
            // With the project itself active, 目录.删除 is expected to change nothing and leave the
            // changed flag clear.
            other.ActiveCatalog = other.Document;
            Run("目录.删除", other);
            Assert.Single(other.Document.Catalogs);
            Assert.False(other.Document.DirtyFlags.DocDataChanged);
        }

        [Fact]
        public void CopyThenPaste_OnASibling_PutsACopyRightAfterIt()
        {
            var workspace = NewWorkspace();
            workspace.ActiveCatalog = Find(workspace, "单位1");
            Run("目录.复制", workspace);
            // The active catalog is set again before pasting so the paste target is the original
            // 单位1.
            workspace.ActiveCatalog = Find(workspace, "单位1");
            Run("目录.粘贴", workspace);
            var units = Find(workspace, "单项").Catalogs;
            // The copy goes directly after the catalog it was pasted on, giving 单位1, 单位1, 单位2; it
            // is a separate object that becomes active and carries copies of 分项1 and 分项2.
            Assert.Equal(new[] { "单位1", "单位1", "单位2" }, units.Select(c => c.Name));
            Assert.NotSame(units[0], units[1]);
            Assert.Same(units[1], workspace.ActiveCatalog);
            Assert.Equal(new[] { "分项1", "分项2" }, units[1].Catalogs.Select(c => c.Name));
        }

        [Fact]
        public void CutThenPaste_OnTheUnitAbove_MovesTheSubItemThere()
        {
            var workspace = NewWorkspace();
            workspace.ActiveCatalog = Find(workspace, "分项2");
            // Cutting removes 分项2 from 单位1 at once, before any paste.
            Run("目录.剪切", workspace);
            Assert.Equal(new[] { "分项1" }, Find(workspace, "单位1").Catalogs.Select(c => c.Name));
            workspace.ActiveCatalog = Find(workspace, "单位2");
            // Pasted on a unit, the cut sub-item work becomes a child of that unit, and it stays
            // in the same document.
            Run("目录.粘贴", workspace);
            Assert.Equal(new[] { "分项2" }, Find(workspace, "单位2").Catalogs.Select(c => c.Name));
            Assert.Same(workspace.Document, workspace.ActiveCatalog.Document);
        }

        [Fact]
        public void Paste_OnACatalogOfAnotherLevel_AddsNothing()
        {
            var workspace = NewWorkspace();
            workspace.ActiveCatalog = Find(workspace, "分项1");
            Run("目录.复制", workspace);
            // The copied catalog is a sub-item work and the target is the project root, a
            // different level, so the paste is expected to add nothing.
            workspace.ActiveCatalog = workspace.Document;
            Run("目录.粘贴", workspace);
            Assert.Single(workspace.Document.Catalogs);
            Assert.Equal(2, Find(workspace, "单位1").Catalogs.Count);
        }

        [Fact]
        public void ClearProjectProperties_WithoutTheLock_LeavesThePropertiesAsTheyAre()
        {
            // ShownApp gives the shown main window, and the runners' project is opened in it.
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = ProjectPagesTests.RunnersProjectInTheMainWindow(app);
            GcCatalog unit = Find(workspace, "单位1");
            unit.PropItems = new GcPropList();
            GcProp prop = unit.PropItems.AddProp("结构类型", "框架");
            workspace.ActiveCatalog = unit;
            try
            {
                // 一键清除 is clicked with no lock present, and the property value and the changed
                // flag are both expected to stay as they were.
                MainMenu.Click(app, "一键清除ToolStripMenuItem");
                Assert.Equal("框架", prop.Value);
                Assert.False(workspace.Document.DirtyFlags.DocDataChanged);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void Login_NameAndPasswordTheLockRefuses_SignsNobodyIn()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            var answered = new System.Collections.Generic.List<Form>();
            var timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    // The lock's refusal (a message box 提示) is closed; the first sign-in dialog
                    // gets a name and password, the next one is cancelled.
                    if (form.Text == "提示")
                        form.Close();
                    else if (form.Text == "登录" && !answered.Contains(form))
                    {
                        answered.Add(form);
                        form.Controls.OfType<TextBox>().First().Text = "用户";
                        form.Controls.OfType<TextBox>().Last().Text = "口令";
                        // The first dialog is confirmed with OK so the lock is asked and refuses;
                        // the second is cancelled, which ends the sign-in attempts.
                        form.DialogResult = answered.Count == 1 ? DialogResult.OK : DialogResult.Cancel;
                    }
                }
            };
            timer.Start();
            // PerformClick returns only after both dialogs have been closed by the timer.
            MainMenu.Item(app, "晨曦V码登录ToolStripMenuItem").PerformClick();
            timer.Dispose();
            Assert.Equal(2, answered.Count);
            // After the refusal no user name is stored in the session properties.
            Assert.Null(Session.dataProvider.Properties[SessionData.用户名]);
        }

        [Fact]
        public void ReadOnly_MakesTheProjectReadOnly()
        {
            var workspace = NewWorkspace();
            // The workspace is attached to the program's app workspace before the read-only
            // command runs.
            workspace.AppWorkspace = Global.AppWorkspace;
            Run("工程.只读", workspace);
            Assert.True(workspace.IsReadOnly);
        }

        [Fact]
        public void CatalogCode_ShowsTheStoredModeAndKeepsTheOneChosen()
        {
            var workspace = CatalogCommandsTests.NewWorkspace();
            // The config path and mode are static settings; they are saved here, pointed at a temp
            // file for the test, and restored in finally so other tests see the original values.
            string path = YJBALoginHelper.XmlConfigPath;
            CatalogBmFrm.CatalogBmfs mode = YJBALoginHelper.CatalogBmfs;
            YJBALoginHelper.XmlConfigPath = Path.GetTempFileName();
            // The stored mode is set to FsMix so that the dialog can be checked for showing it on
            // open.
            YJBALoginHelper.CatalogBmfs = CatalogBmFrm.CatalogBmfs.FsMix;
            bool shownMix = false;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                // Waits for the dialog to be visible, so its radio buttons reflect the loaded
                // mode.
                var form = Application.OpenForms.OfType<CatalogBmFrm>().FirstOrDefault(f => f.Visible);
                if (form == null) return;
                // Stopped before answering, so the dialog is handled only once.
                timer.Stop();
                var group = form.Controls["groupBox1"];
                // The shown choice is read before FsPure is picked, and only then is OK clicked.
                shownMix = ((RadioButton)group.Controls["radioFsMix"]).Checked;
                ((RadioButton)group.Controls["radioFsPure"]).Checked = true;
                ((Button)form.Controls["btnOk"]).PerformClick();
            };
            try
            {
                timer.Start();
                CatalogCommandsTests.Run("目录.目录编码", workspace);
                Assert.True(shownMix);
                Assert.Equal(CatalogBmFrm.CatalogBmfs.FsPure, YJBALoginHelper.CatalogBmfs);
                Assert.Contains(">2<", File.ReadAllText(YJBALoginHelper.XmlConfigPath));
            }
            finally
            {
                timer.Dispose();
                File.Delete(YJBALoginHelper.XmlConfigPath);
                YJBALoginHelper.XmlConfigPath = path;
                YJBALoginHelper.CatalogBmfs = mode;
            }
        }

        [Fact]
        public void ShrinkUnitProjects_ShowsTheUnitsFolded()
        {
            var workspace = CatalogCommandsTests.NewWorkspace();
            // Unlike 展开单位工程, folding the units leaves the project and single project open but
            // closes 单位1 and every catalog below it.
            CatalogCommandsTests.Run("目录.展开全部", workspace);
            CatalogCommandsTests.Run("目录.收缩单位工程", workspace);
            Assert.True(workspace.Document.Expanded);
            Assert.True(CatalogCommandsTests.Find(workspace, "单项").Expanded);
            Assert.False(CatalogCommandsTests.Find(workspace, "单位1").Expanded);
            Assert.False(CatalogCommandsTests.Find(workspace, "分项1").Expanded);
        }

        /// <summary>
        /// The runner tests' project made from the menu, with its catalog view.
        /// </summary>
        private static IDocumentWorkspace Shown(AppWorkspace app, out GcCatalogView view)
        {
            // The workspace shown in the main window holds exactly one GcCatalogView, and Single
            // throws if that ever changes.
            IDocumentWorkspace dw = ProjectPagesTests.RunnersProjectInTheMainWindow(app);
            view = ((DocumentWorkspace)dw).Controls.OfType<GcCatalogView>().Single();
            return dw;
        }

        [Fact]
        public void ShrinkMainProject_WithASubItemWorkActive_FoldsTheTree_AndTheMainProjectBecomesActive()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            GcCatalogView view;
            IDocumentWorkspace dw = Shown(app, out view);
            try
            {
                dw.ActiveCatalog = CatalogCommandsTests.Find(dw, "分项1");
                // Folding the whole project while a sub-item work is active is expected to fold
                // the root node and move both the active catalog and the view's focus up to the
                // project.
                WorkspaceRunnerTests.Run("目录.收缩总工程", dw);

                Assert.False(view.tlCatalogs.Nodes[0].Expanded);
                Assert.Same(dw.Document, dw.ActiveCatalog);
                Assert.Same(dw.Document, view.FocusedCatalog);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, dw);
            }
        }

        [Fact]
        public void UnitOpenedToShowTheSubItemWorkAddedInIt_StaysOpenWhenTheNextCommandRefillsTheTree()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            GcCatalogView view;
            IDocumentWorkspace dw = Shown(app, out view);
            try
            {
                GcCatalog unit = CatalogCommandsTests.Find(dw, "单位2");
                dw.ActiveCatalog = unit;
                WorkspaceRunnerTests.Run("目录.增加子目录", dw);
                // Focusing the project node makes it the active catalog, so the next command adds
                // a single project and refills the tree.
                view.tlCatalogs.FocusedNode = view.tlCatalogs.FindNodeByTag(dw.Document);
                WorkspaceRunnerTests.Run("目录.增加单项工程", dw);

                // Both the tree node and the catalog's own Expanded flag are checked, since the
                // refill rebuilds the nodes from the catalogs.
                Assert.True(view.tlCatalogs.FindNodeByTag(unit).Expanded);
                Assert.True(unit.Expanded);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, dw);
            }
        }

        private static DocumentWorkspace WorkspaceOn(Document document)
        {
            AppStart.Init(null);
            // AddNewDocumentWorkspace creates the workspace inside the app, and the document is
            // assigned afterwards; the view created with the workspace then shows this document.
            DocumentWorkspace workspace = Global.AppWorkspace.AddNewDocumentWorkspace();
            workspace.Document = document;
            return workspace;
        }

        private static Document Project()
        {
            // A smaller project than NewWorkspace builds: 教学楼 holding the units 土建 and 安装, with no
            // sub-item works.
            var document = new Document { Name = "教学楼工程" };
            GcCatalog single = document.Add();
            single.Name = "教学楼";
            single.Add().Name = "土建";
            single.Add().Name = "安装";
            return document;
        }

        private static GcCatalogView CatalogView(DocumentWorkspace workspace)
        {
            return workspace.Controls.OfType<GcCatalogView>().Single();
        }

        private static TreeListNode NodeOf(GcCatalogView view, string name)
        {
            // Finds the first node whose tagged catalog has the given name; in these trees each
            // name occurs once.
            return view.tlCatalogs.FindNode(n => view.tlCatalogs.GetTagByNode<GcCatalog>(n).Name == name);
        }

        [Fact]
        public void FocusingAUnitInTheCatalogView_MakesItActiveAndTheBillPageShowsItsItems()
        {
            Document document = Project();
            GcCatalog unit = document.Catalogs[0].Catalogs[0];
            var wall = new XmItem { BH = "010401003001", MC = "实心砖墙" };
            unit.XmItems.Add(wall);
            DocumentWorkspace workspace = WorkspaceOn(document);
            GcCatalogView view = CatalogView(workspace);

            TreeListNode root = view.tlCatalogs.Nodes.Cast<TreeListNode>().Single();
            Assert.Same(document, view.tlCatalogs.GetTagByNode<GcCatalog>(root));
            Assert.Equal("教学楼工程", root.GetValue("Name"));
            Assert.Equal(new[] { "土建", "安装" }, root.Nodes[0].Nodes.Cast<TreeListNode>().Select(n => n.GetValue("Name")));
            // Focusing a node in the view is expected to make its catalog the workspace's active
            // catalog.
            view.tlCatalogs.FocusedNode = NodeOf(view, "土建");

            Assert.Same(unit, workspace.ActiveCatalog);
            // Opening the 分部分项 tab shows the bill page for the active unit, and its first node is
            // expected to be tagged with the item added above.
            ProjectPagesTests.ClickTab<object>(workspace, "分部分项");
            CalculateDetailView bill = Assert.IsType<CalculateDetailView>(workspace.ActiveExpansionView);
            Assert.Same(wall, bill.tlItems.GetTagByNode<XmItem>(bill.tlItems.Nodes[0]));
        }

        [Fact]
        public void ExpandAll_OpensEveryNodeOfTheCatalogView()
        {
            DocumentWorkspace workspace = WorkspaceOn(Project());
            GcCatalogView view = CatalogView(workspace);

            // Runs the command through the factory directly, without the name check that Run adds.
            new WorkspaceActionFactory().NewAction("目录.展开全部", 0).PerformAction(workspace);

            Assert.True(view.tlCatalogs.Nodes[0].Expanded);
            Assert.True(NodeOf(view, "教学楼").Expanded);
        }

        [Fact]
        public void ACatalogMadeActiveElsewhere_IsFocusedAndANodeTheUserClosesStaysClosedAfterARefresh()
        {
            Document document = Project();
            document.Expanded = true;
            document.Catalogs[0].Expanded = true;
            DocumentWorkspace workspace = WorkspaceOn(document);
            GcCatalogView view = CatalogView(workspace);

            // Activating a catalog from code moves the view's focus to its node.
            workspace.ActiveCatalog = document.Catalogs[0].Catalogs[1];
            Assert.Same(NodeOf(view, "安装"), view.tlCatalogs.FocusedNode);
            view.tlCatalogs.FocusedNode = view.tlCatalogs.Nodes[0];
            // The user closes 教学楼 in the view, and that node is expected to stay closed after the
            // refresh while the root stays open.
            NodeOf(view, "教学楼").Expanded = false;
            workspace.RefreshCatalog(null);

            Assert.Same(document, workspace.ActiveCatalog);
            Assert.True(view.tlCatalogs.Nodes[0].Expanded);
            Assert.False(NodeOf(view, "教学楼").Expanded);
        }

        private static string NewPath(string name)
        {
            // A unique temp path with the project file extension, so it can be opened like a real
            // project file.
            return Path.Combine(Path.GetTempPath(), "raldaza-" + name + "-" + Guid.NewGuid().ToString("N") + FileExtension.Document_Ex);
        }

        /// <summary>
        /// The runner tests' project (单项 with 单位1: 分项1, 分项2, and 单位2) with a wall in 分项1, saved at path.
        /// </summary>
        private static void SaveProject(AppWorkspace app, string path)
        {
            // The workspace is made only to get a Document bound to this path with the standard
            // tree in it.
            Document document = CatalogCommandsTests.NewWorkspace(path).Document;
            document.GcInfo = new GcInfo { PrName = Path.GetFileNameWithoutExtension(path) };
            // A throwaway DocumentWorkspace wraps the document just so Find can be reused.
            CatalogCommandsTests.Find(new DocumentWorkspace { Document = document }, "分项1").XmItems.Add(new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 12 });
            // Saved through the app's data provider so the file can be opened from the menu
            // afterwards.
            app.DataProvider.CheckAndSaveDocument(document);
        }

        private static IDocumentWorkspace OpenedProject(AppWorkspace app, string path)
        {
            SaveProject(app, path);
            return MainMenu.OpenProject(app, path);
        }

        [Fact]
        public void AddSubdirectory_AfterASave_AddsTheUnitToTheSingleProjectTheWindowShows()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            string path = NewPath("catalog-save");
            IDocumentWorkspace dw = null;
            try
            {
                dw = OpenedProject(app, path);
                // The new single project becomes active and is remembered, so it can later be
                // compared with the catalog that receives the unit.
                WorkspaceRunnerTests.Run("目录.增加单项工程", dw);
                GcCatalog single = dw.ActiveCatalog;
                MainMenu.Click(app, "miSave");

                // Run after a save, the unit is still expected to be added under that same single
                // project object, Catalogs[1].
                WorkspaceRunnerTests.Run("目录.增加子目录", dw);

                Assert.Single(dw.Document.Catalogs[1].Catalogs);
                Assert.Same(single, dw.Document.Catalogs[1]);
                MainMenu.Click(app, "miSave");
                // Reloading the saved file confirms the added unit was written as well, not only
                // added in memory.
                Assert.Single(DocumentUtils.Load(path).Catalogs[1].Catalogs);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, dw);
                File.Delete(path);
            }
        }

        [Fact]
        public void CopyInOneWindow_PasteInTheOther_PutsTheSubItemWorkUnderTheActiveUnitOfThatProject()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            string first = NewPath("copy-from"), second = NewPath("paste-into");
            IDocumentWorkspace from = null, into = null;
            try
            {
                // Two projects with the same tree are opened from two files, each in its own
                // window.
                from = OpenedProject(app, first);
                into = OpenedProject(app, second);
                from.ActiveCatalog = CatalogCommandsTests.Find(from, "分项1");
                WorkspaceRunnerTests.Run("目录.复制", from);
                GcCatalog unit = CatalogCommandsTests.Find(into, "单位2");
                into.ActiveCatalog = unit;

                // The paste in the second window takes the copy made in the first, puts it under
                // 单位2 and makes it active.
                WorkspaceRunnerTests.Run("目录.粘贴", into);

                GcCatalog pasted = into.ActiveCatalog;
                Assert.Same(pasted, unit.Catalogs.Single());
                Assert.Same(unit, pasted.Parent);
                // The copy brings along the item of 分项1, while the source unit keeps both of its
                // sub-item works.
                Assert.Equal("实心砖墙", pasted.XmItems.Single().MC);
                Assert.Equal(2, CatalogCommandsTests.Find(from, "单位1").Catalogs.Count);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, into);
                ProjectFileJobsTests.CloseView(app, from);
                File.Delete(first);
                File.Delete(second);
            }
        }
    
        [Fact]
        public void ProjectSavedAsAnotherFile_StaysAmongTheOpenProjects_WhenItsFirstFileIsOpenedAgain()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            string first = NewPath("saved-as-from"), other = NewPath("saved-as-to");
            IDocumentWorkspace dw = null;
            try
            {
                SaveProject(app, first);
                dw = MainMenu.OpenProject(app, first);
                using (MainWindowTests.AnswerFileDialog(other))
                    MainMenu.Click(app, "miSaveAs", form => { });

                // Opening the first file again must still give a workspace.
                Assert.NotNull(MainMenu.OpenProject(app, first));

                var open = app.Cast<IDocumentWorkspace>().ToList();
                Assert.Contains(dw, open);
                // OrderBy(f => f != first) places first before other, because false sorts before
                // true, so the comparison does not depend on the order of the open workspaces.
                Assert.Equal(new[] { first, other }, open.Select(w => w.Document.FileName).OrderBy(f => f != first));
            }
            finally
            {
                // Every open workspace is closed, including the one opened again, and both files
                // are deleted.
                foreach (IDocumentWorkspace workspace in app.Cast<IDocumentWorkspace>().ToList())
                    ProjectFileJobsTests.CloseView(app, workspace);
                File.Delete(first);
                File.Delete(other);
            }
        }
    
        [Fact]
        public void CloseAll_AfterACatalogIsDeleted_AsksBeforeClosingTheChangedProject()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            string path = NewPath("close-all-changed");
            IDocumentWorkspace dw = null;
            try
            {
                dw = OpenedProject(app, path);
                dw.ActiveCatalog = CatalogCommandsTests.Find(dw, "单位2");
                // Deleting 单位2 marks the project as changed, so closing it must ask first.
                WorkspaceRunnerTests.Run("目录.删除", dw);

                int asked;
                // The question is answered No; the call is expected to return true after asking
                // once, with the workspace still among the open ones and 单位2 still gone.
                Assert.True(MainWindowTests.CloseAll(app, System.Windows.Forms.DialogResult.No, out asked));
                Assert.Equal(1, asked);
                Assert.Contains(dw, app.Cast<IDocumentWorkspace>());
                Assert.Null(CatalogCommandsTests.Find(dw, "单位2"));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, dw);
                File.Delete(path);
            }
        }

        private static DocumentWorkspace WithLines(out XmItem wall, out XmItem floor)
        {
            // The wall has three lines: one coded 水泥, one uncoded 防水卷材 and one uncoded 水泥 with the
            // same name, spec, unit and price as the first; the floor's line sits in a new catalog
            // under 单位2.
            DocumentWorkspace workspace = WorkspaceRunnerTests.NewWorkspace();
            wall = new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 12 };
            wall.HLItems.Add(new HLItem { BH = "0401031", MC = "水泥", GG = "42.5", DW = "t", DJ = 450, SL = 0.31 });
            wall.HLItems.Add(new HLItem { BH = "", MC = "防水卷材", GG = "3mm", DW = "m2", DJ = 25, SL = 1 });
            wall.HLItems.Add(new HLItem { BH = "", MC = "水泥", GG = "42.5", DW = "t", DJ = 450, SL = 0.1 });
            CatalogCommandsTests.Find(workspace, "分项1").XmItems.Add(wall);
            floor = new XmItem { BH = "011101001001", MC = "水泥砂浆楼地面", SL = 80 };
            floor.HLItems.Add(new HLItem { BH = "", MC = "地砖", GG = "600*600", DW = "m2", DJ = 60, SL = 82 });
            CatalogCommandsTests.Find(workspace, "单位2").Add().XmItems.Add(floor);
            return workspace;
        }

        [Fact]
        public void ConsumptionCode_GivesTheActiveCatalogsCodelessLinesTheCodeOfTheirEqual_OrTheNextSupplementaryCode()
        {
            XmItem wall, floor;
            DocumentWorkspace workspace = WithLines(out wall, out floor);
            workspace.ActiveCatalog = CatalogCommandsTests.Find(workspace, "单位1");

            // With 单位1 active, the third line takes 0401031 from its equal, 防水卷材 gets the next
            // supplementary code BC001, and the floor's line outside 单位1 keeps its empty code.
            Assert.True(WorkspaceRunnerTests.Run("目录.消耗量编码", workspace));

            Assert.Equal(new[] { "0401031", "BC001", "0401031" }, wall.HLItems.Cast<HLItem>().Select(line => line.BH));
            Assert.Equal("", floor.HLItems.Cast<HLItem>().Single().BH);
            Assert.True(workspace.Document.DirtyFlags.Dirty);
        }

        [Fact]
        public void CatalogReset_SetsTheRatesOfTheActiveCatalogAndThoseUnderIt_AndNoOthers()
        {
            DocumentWorkspace workspace = WorkspaceRunnerTests.NewWorkspace();
            GcCatalog unit = CatalogCommandsTests.Find(workspace, "单位1"), part = CatalogCommandsTests.Find(workspace, "分项2"), other = CatalogCommandsTests.Find(workspace, "单位2");
            foreach (GcCatalog catalog in new[] { unit, part, other })
            {
                // All three catalogs start with an empty fee table list and AllowAutoFl off, so
                // only the reset can turn it back on.
                catalog.FyTables = new FyTableList();
                catalog.AllowAutoFl = false;
            }
            workspace.ActiveCatalog = unit;

            // The reset reaches 单位1 and its descendant 分项2 but not its sibling 单位2.
            WorkspaceRunnerTests.Run("目录.重置", workspace);

            Assert.True(unit.AllowAutoFl);
            Assert.True(part.AllowAutoFl);
            Assert.False(other.AllowAutoFl);
            Assert.True(workspace.Document.DirtyFlags.Dirty);
        }

        [Fact]
        public void VariableTable_ShowsTheActiveCatalogsVariablesOneALine()
        {
            DocumentWorkspace workspace = WorkspaceRunnerTests.NewWorkspace();
            GcCatalog unit = CatalogCommandsTests.Find(workspace, "单位1");
            // Variables are separated by ';' and are expected to be shown one per line, so
            // "层高=3.6;层数=5" becomes two lines.
            unit.Var = "层高=3.6;层数=5";
            workspace.ActiveCatalog = unit;
            var shown = new List<string>();
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        // The message text is read from the box's non-public field msgbox_text
                        // through reflection, and each box is closed so the command can return.
                        shown.Add(box.Text + ": " + box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box));
                        box.Close();
                    }
                };
                timer.Start();
                WorkspaceRunnerTests.Run("目录.计算变量表", workspace);
            }
            Assert.Equal(new[] { "单位1 计算变量表: 层高=3.6\n层数=5" }, shown);
        }

        [Fact]
        public void FeatureTextToList_MakesEachNamedLineOfTheTextAFeatureNumberedInOrder_AndShowsTheList()
        {
            var workspace = NewWorkspace();
            GcCatalog unit = Find(workspace, "单位1");
            var wall = new XmItem { BH = "010401003001", MC = "实心砖墙" };
            // The text mixes \r\n and \n line ends and has a blank line, which is expected to
            // produce no feature.
            wall.XmTz.Text = "砖品种:标准砖\r\n\r\n墙体类型:实心墙\n砂浆强度等级:M5";
            wall.XmTz.UseText = true;
            Find(workspace, "分项1").XmItems.Add(wall);
            workspace.ActiveCatalog = unit;

            Run("目录.清单特征文本转列表", workspace);

            Assert.False(wall.XmTz.UseText);
            List<XmTzItem> features = wall.XmTz.XmTzItems.ToList();
            Assert.Equal(new[] { "砖品种", "墙体类型", "砂浆强度等级" }, features.Select(f => f.MC));
            Assert.Equal(new[] { "标准砖", "实心墙", "M5" }, features.Select(f => f.Ms));
            // Features are numbered from 1 in text order, each under the Root node.
            Assert.Equal(new[] { "1", "2", "3" }, features.Select(f => f.GC.Key));
            Assert.All(features, f => Assert.Equal("Root", f.ParentGC.Key));
            // The list is joined back into text with \r\n line ends, and the blank line is gone.
            Assert.Equal("砖品种:标准砖\r\n墙体类型:实心墙\r\n砂浆强度等级:M5", wall.XmTz.GetGcTzStr());
        }

        [Fact]
        public void CatalogBatch_EmptyAll_RemovesTheSubItemWorkLeftUnticked_AndKeepsTheTickedOne()
        {
            DocumentWorkspace workspace = ProjectCalculationTests.NewProjectWithItems(out GcCatalog unit);
            GcCatalog single = null;
            // The unit's parent is found by searching for the catalog whose children include it.
            workspace.Document.ForEachDescendants(c => { if (c.GetCatalogs().Cast<GcCatalog>().Contains(unit)) single = c; });
            GcCatalog other = single.Add();
            single.Name = "单项";
            other.Name = "安装";
            // Each sub-item work gets one child catalog holding an item, so removing a work shows
            // up in the name list.
            GcCatalog ticked = unit.Add(), unticked = other.Add();
            ticked.Name = "分项A";
            unticked.Name = "分项B";
            foreach (GcCatalog part in new[] { ticked, unticked })
            {
                GcCatalog inner = part.Add();
                inner.Name = part.Name + "-1";
                inner.XmItems.Add(new XmItem { BH = "010101001001", MC = "平整场地", SL = 1 });
            }
            try
            {
                RunBatch(workspace, tree =>
                {
                    // 分项B ticked and unticked again is a work with nothing ticked (state 0), which goes; 分项A stays ticked.
                    TreeNode[] works = tree.Nodes[0].Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).ToArray();
                    TreeNode workB = works.Single(n => n.Text == "分项B");
                    workB.Checked = true;
                    workB.Checked = false;
                    works.Single(n => n.Text == "分项A").Checked = true;
                }, "批量清空目录");
                var names = new List<string>();
                workspace.Document.ForEachDescendants(c => names.Add(c.Name));
                // The expected order is the depth-first visiting order: 单项, its unit 土建 with 分项A
                // and 分项A-1, then 安装, which is now empty.
                Assert.Equal("单项,土建,分项A,分项A-1,安装", string.Join(",", names));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void ResetProperties_EmptiesTheActiveCatalogsProperties_AndTheProjectCountsAsChanged()
        {
            var workspace = NewWorkspace();
            GcCatalog unit = Find(workspace, "单位1");
            unit.PropItems = new GcPropList();
            GcProp prop = unit.PropItems.AddProp("结构类型", "框架");
            workspace.ActiveCatalog = unit;
            // Resetting properties empties the values of the active catalog's properties and marks
            // the document data as changed.
            Run("目录.重置属性", workspace);
            Assert.Equal("", prop.Value);
            Assert.True(workspace.Document.DirtyFlags.DocDataChanged);
        }

        [Fact]
        public void BatchMeasureNodes_MarksTheActiveCatalogAndEveryCatalogUnderIt_AndNoOther()
        {
            var workspace = NewWorkspace();
            workspace.ActiveCatalog = Find(workspace, "单位1");
            // Measure marking applies to the active catalog and its descendants; its sibling 单位2
            // and its parent 单项 stay unmarked.
            Run("目录.批量设置措施节点", workspace);
            Assert.True(Find(workspace, "单位1").IsCsxm);
            Assert.True(Find(workspace, "分项1").IsCsxm);
            Assert.True(Find(workspace, "分项2").IsCsxm);
            Assert.False(Find(workspace, "单位2").IsCsxm);
            Assert.False(Find(workspace, "单项").IsCsxm);
        }

        [Fact]
        public void PowerAdd_AddsASubItemWorkNamed类电力_LastUnderTheUnitOfTheActiveCatalog()
        {
            var workspace = NewWorkspace();
            GcCatalog unit = Find(workspace, "单位1");
            workspace.ActiveCatalog = Find(workspace, "分项1");
            // With 分项1 active, the new Fxgc is added last under its unit 单位1 and becomes the
            // active catalog.
            Run("目录.类电力增加", workspace);
            Assert.Equal(3, unit.Catalogs.Count);
            GcCatalog added = unit.Catalogs[2];
            Assert.IsType<RaldaZa.QD2013.Model.Fxgc>(added);
            Assert.Equal("类电力", added.Name);
            Assert.Same(added, workspace.ActiveCatalog);
        }

        /// <summary>
        /// Runs 目录.批量操作 through the workspace's runner: its window's tree is handed to tick, then the button of that
        /// text is clicked and the confirmation it asks answered Yes; returns what the runner returned.
        /// </summary>
        internal static bool RunBatch(DocumentWorkspace workspace, Action<TreeView> tick, string button)
        {
            bool clicked = false, ran;
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    // On every tick, any visible message box with a Yes button is answered, which
                    // covers the confirmation the batch button asks for.
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                    Button yes = box == null ? null : box.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Yes");
                    if (yes != null)
                        yes.PerformClick();
                    BatchSetCsForm form = Application.OpenForms.OfType<BatchSetCsForm>().FirstOrDefault(f => f.Visible);
                    // The batch window is handled only once, and further ticks only answer message
                    // boxes.
                    if (form == null || clicked)
                        return;
                    clicked = true;
                    tick(form.Controls.OfType<TreeView>().Single());
                    // Clicked after the tick, so that the timer answers the confirmation the click asks.
                    form.BeginInvoke(new Action(() => form.Controls.OfType<Button>().Single(b => b.Text == button).PerformClick()));
                };
                timer.Start();
                ran = WorkspaceRunnerTests.Run("目录.批量操作", workspace);
            }
            // Fails if the batch window never appeared, which would mean the runner returned
            // without showing it.
            Assert.True(clicked);
            return ran;
        }

        [Fact]
        public void CatalogBatch_DeleteCatalogs_TakesOutTheUnselectedCatalogsAsOneStep_ThatUndoPutsBackInTheirPlaces()
        {
            DocumentWorkspace workspace = ProjectCalculationTests.NewProjectWithItems(out GcCatalog unit);
            GcCatalog single = GetParentOf(workspace, unit);
            single.Name = "单项";
            single.Add().Name = "空";
            GcCatalog other = single.Add();
            other.Name = "安装";
            ProjectCalculationTests.Item(unit, "010101001001", 1, 1);
            ProjectCalculationTests.Item(other, "030101001001", 1, 1);
            // The undo stack count is taken before the batch, so it can show that the delete adds
            // exactly one step and that undo takes it back.
            int steps = workspace.History.UndoStack.Count;
            try
            {
                // No catalog of the window is selected: those with content go, the empty one (not listed) stays.
                Assert.True(RunBatch(workspace, tree => { }, "批量删除目录"));
                Assert.Equal(new[] { "空" }, single.GetCatalogs().Cast<GcCatalog>().Select(c => c.Name));
                Assert.Equal(steps + 1, workspace.History.UndoStack.Count);

                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                // Undo puts the catalogs back in their places as the same objects, with their
                // items.
                Assert.Equal(new[] { "土建", "空", "安装" }, single.GetCatalogs().Cast<GcCatalog>().Select(c => c.Name));
                Assert.Same(unit, Find(workspace, "土建"));
                Assert.Equal("030101001001", Find(workspace, "安装").XmItems.Cast<XmItem>().Single().BH);
                Assert.Equal(steps, workspace.History.UndoStack.Count);
                // A ticked catalog stays; the unticked one goes.
                Assert.True(RunBatch(workspace, tree => tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "土建").Checked = true, "批量删除目录"));
                Assert.Equal(new[] { "土建", "空" }, single.GetCatalogs().Cast<GcCatalog>().Select(c => c.Name));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        private static GcCatalog GetParentOf(IDocumentWorkspace workspace, GcCatalog catalog)
        {
            GcCatalog parent = null;
            // Same parent lookup as in the empty-all test: the catalog whose child list contains
            // the given one.
            workspace.Document.ForEachDescendants(c => { if (c.GetCatalogs().Cast<GcCatalog>().Contains(catalog)) parent = c; });
            return parent;
        }


        /// <summary>
        /// Searches depth-first for the node whose Tag is this catalog object, compared by
        /// reference.
        /// </summary>
        private static TreeNode FindNode(TreeNodeCollection nodes, GcCatalog catalog)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Tag == catalog)
                    return node;
                TreeNode found = FindNode(node.Nodes, catalog);
                if (found != null)
                    return found;
            }
            return null;
        }


        /// <summary>
        /// The node of the batch window's tree whose data (NodeData) holds the catalog.
        /// </summary>
        private static TreeNode FindNodeOf(TreeNodeCollection nodes, GcCatalog catalog)
        {
            foreach (TreeNode node in nodes)
            {
                // The node's Tag is read through reflection, by its Catalog property, and compared
                // with the catalog by reference.
                if (node.Tag != null && node.Tag.GetType().GetProperty("Catalog").GetValue(node.Tag) == catalog)
                    return node;
                TreeNode found = FindNodeOf(node.Nodes, catalog);
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}
