/*
 * Drives the program's project-file commands end to end against a shown main window. Each test
 * starts the application through ShownApp. It then makes or opens a project through the main menu
 * or the data provider, runs a command by menu click or by action name, and checks both the open
 * workspace and the file read back with DocumentUtils.Load. A command's dialogs are answered by
 * helpers or closed by WinForms timers, since a modal window would block the test. Tests that open
 * a project remove it with CloseView and delete their files in finally blocks, so the shared
 * global workspace carries no project into the next test.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Consumption.Forms;
using RaldaZa.QD2013.DataProcess;
using RaldaZa.QD2013.Model;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The project-file jobs (工程.保存, 工程.另存为, 打开工程, 新建工程, the tender-cap and audit conversions) run as the program runs them, and the project as its file keeps it.
    /// </summary>
    public class ProjectFileJobsTests
    {
        /// <summary>
        /// Set by the first ShownApp call so that the domain-unload handler below is registered
        /// once per test domain, although every test calls ShownApp.
        /// </summary>
        private static bool _unloadCleanup;

        /// <summary>
        /// Starts the application and shows its main window, returning the global workspace that
        /// menu clicks and actions then run against. AppStart.Init runs on every call, not only the
        /// first, and the result is whatever Global.AppWorkspace holds after it.
        /// </summary>
        internal static AppWorkspace ShownApp()
        {
            if (!_unloadCleanup)
            {
                _unloadCleanup = true;
                // At the test domain's unload Mono finalizes every control still alive, after the X connection the
                // finalizers need is gone (the run then hangs there): the forms still open are disposed and the
                // controls left undisposed are finalized first, while the connection stands.
                AppDomain.CurrentDomain.DomainUnload += (sender, e) =>
                {
                    // The open forms are copied with ToList first, because disposing a form takes
                    // it out of Application.OpenForms, and that collection must not change while
                    // it is being walked.
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                        form.Dispose();
                    GC.Collect();
                    // This blocks until the finalizers queued by the collection above have run, so
                    // they finish inside this handler rather than later in the unload.
                    GC.WaitForPendingFinalizers();
                };
            }
            AppStart.Init(null);
            AppWorkspace app = Global.AppWorkspace;
            // The window is shown so that the tests checking visibility and hit-testing points in
            // its client area work on a laid-out form.
            app.MainForm.Show();
            return app;
        }

        /// <summary>
        /// Takes the workspace out of the provider and closes its form, so that the next test starts
        /// without it.
        /// </summary>
        internal static void CloseView(AppWorkspace app, IDocumentWorkspace dw)
        {
            // A null workspace is accepted because tests call this from finally blocks, where
            // opening the project may have failed before the variable was assigned. In that case
            // nothing is done.
            if (dw != null)
            {
                // The cast on the next line assumes the concrete DocumentWorkspace; any other
                // IDocumentWorkspace would throw InvalidCastException there.
                app.RemoveDocumentWorkspace(dw);
                ((DocumentWorkspace)dw).CloseDocument();
            }
        }

        /// <summary>
        /// Builds a unique temp file name. For example, NewPath("kzj") gives the temp folder joined
        /// with "raldaza-kzj-", then 32 hex digits from the GUID in "N" form (no hyphens), then the
        /// document extension. Repeated runs therefore do not collide on one file.
        /// </summary>
        private static string NewPath(string name)
        {
            return Path.Combine(Path.GetTempPath(), "raldaza-" + name + "-" + Guid.NewGuid().ToString("N") + FileExtension.Document_Ex);
        }

        [Fact]
        public void OpenedProject_IsShownInItsDocumentWindowInTheMainWindow()
        {
            AppWorkspace app = ShownApp();
            IDocumentWorkspace dw = MainMenu.NewProject(app);
            try
            {
                // The project made by the menu command becomes the active document workspace of
                // the application.
                Assert.Same(dw, app.GetActiveDocumentWorkspace());
                var form = (Form)dw.WorkForm;
                Assert.Same(app.MainForm, form.MdiParent);
                Assert.True(form.Visible);
                // Its MDI client, not the dock panel, is what the main window shows where the document is.
                var middle = new System.Drawing.Point(app.MainForm.ClientSize.Width / 2, app.MainForm.ClientSize.Height / 2);
                // GetChildAtPoint returns the main window's direct child at that point, so the
                // MdiClient must be the control there, not the dock panel.
                Assert.IsType<MdiClient>(app.MainForm.GetChildAtPoint(middle));
            }
            finally
            {
                CloseView(app, dw);
            }
        }

        [Fact]
        public void TenderCapCommands_TurnTheProjectIntoItsTenderCapCopyAndBack()
        {
            AppWorkspace app = ShownApp();
            string path = NewPath("kzj");
            DocumentWorkspace dw = MainMenu.NewProject(app);
            Document document = dw.Document;
            try
            {
                // The project is first saved to path, so the file names asserted after each
                // conversion are derived from it.
                using (MainWindowTests.AnswerFileDialog(path))
                    MainMenu.Click(app, "miSave", form => { });
                // No menu item or bound button names these commands: they run as a bound item's click runs them.
                Assert.True(app.InvokeAction("工程.编制转控制价"));
                // Once converted, the document's file name is path with
                // qdfacacheex.backupExtname_normal appended. Loading that file shows the new kind
                // was written to disk, not only set in memory.
                Assert.True(document.IsKzjGc());
                Assert.Equal(path + qdfacacheex.backupExtname_normal, document.FileName);
                Assert.True(DocumentUtils.Load(document.FileName).IsKzjGc());

                // The name is changed in memory before converting back, so finding it in the file
                // loaded from path shows the conversion wrote the current document there.
                document.Name = "综合楼";
                Assert.True(app.InvokeAction("工程.控制价转编制"));
                // Converting back returns the document's file name to path itself.
                Assert.Equal(path, document.FileName);
                Assert.Equal("综合楼", DocumentUtils.Load(path).Name);

                // A project already of the asked kind is left as it is.
                Assert.True(app.InvokeAction("工程.控制价转编制"));
                Assert.Equal(path, document.FileName);
            }
            finally
            {
                // Both files are deleted because each conversion leaves one behind. File.Delete
                // does nothing for an absent file, so cleanup holds whichever assertion failed
                // first.
                CloseView(app, dw);
                File.Delete(path);
                File.Delete(path + qdfacacheex.backupExtname_normal);
            }
        }

        /// <summary>
        /// The runner tests' project, with a wall in 分项1, saved at path and opened through the menu.
        /// </summary>
        private static IDocumentWorkspace OpenedProjectWithItem(AppWorkspace app, string path)
        {
            Document document = WorkspaceRunnerTests.NewWorkspace().Document;
            // The file name is set before the save, so CheckAndSaveDocument writes the project to
            // path.
            document.FileName = path;
            document.GcInfo = new GcInfo { PrName = "教学楼" };
            var wall = new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 12 };
            wall.HLItems.Add(new HLItem { BH = "0401031", MC = "水泥", DW = "t", DJ = 450, SL = 0.31 });
            // Find is given a throwaway DocumentWorkspace wrapping the document only to locate the
            // catalog named 分项1. The wall goes into that catalog's own item list.
            CatalogCommandsTests.Find(new DocumentWorkspace { Document = document }, "分项1").XmItems.Add(wall);
            // Saved through the data provider rather than the menu. The next line then opens the
            // file as a user would, so the caller works on the project as opened from path.
            app.DataProvider.CheckAndSaveDocument(document);
            return MainMenu.OpenProject(app, path);
        }

        [Fact]
        public void ChangeEditState_OnTheProjectOpenInTheMainWindow_MakesItReadOnlyAndBack()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            string path = NewPath("edit-state");
            IDocumentWorkspace dw = null;
            bool refused = false;
            // The refusal "没有打开的工程。" would wait for an answer: it is closed and noted.
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                // Dialogs are matched by their title. ToList copies the open forms first, because
                // closing a form changes Application.OpenForms.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Text == "改变工程编辑状态").ToList())
                {
                    refused = true;
                    form.Close();
                }
            };
            try
            {
                dw = OpenedProjectWithItem(app, path);
                timer.Start();
                // The first run of the action makes the project read-only and the second undoes
                // it. The timer stays running across both, so a refusal from either run would be
                // noted.
                app.InvokeAction("工程.改变工程编辑状态");
                Assert.False(refused);
                Assert.True(dw.IsReadOnly);
                app.InvokeAction("工程.改变工程编辑状态");
                Assert.False(dw.IsReadOnly);
            }
            finally
            {
                // Disposing the timer stops it, so it cannot close a window during the cleanup
                // that follows.
                timer.Dispose();
                ProjectFileJobsTests.CloseView(app, dw);
                File.Delete(path);
            }
        }

        [Fact]
        public void SaveAs_WritesTheProjectWithItsItemsToTheChosenFile_WhichTheLedgerListsFirst()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            string path = NewPath("save-as-first"), other = NewPath("save-as");
            IDocumentWorkspace dw = null;
            try
            {
                dw = OpenedProjectWithItem(app, path);
                // The original file's bytes are taken right after opening. This lets the test
                // check that Save As leaves that file untouched, even though the project name is
                // changed in memory.
                byte[] first = File.ReadAllBytes(path);
                dw.Document.GcInfo.PrName = "综合楼";
                using (MainWindowTests.AnswerFileDialog(other))
                    MainMenu.Click(app, "miSaveAs", form => { });

                Assert.Equal(other, dw.Document.FileName);
                // The document window's title follows the new file, without its extension.
                Assert.Equal(Path.GetFileNameWithoutExtension(other), ((Form)dw.WorkForm).Text);
                Assert.Equal(first, File.ReadAllBytes(path));
                Document opened = DocumentUtils.Load(other);
                Assert.Equal("综合楼", opened.GcInfo.PrName);
                // Single also asserts that the catalog holds exactly one item after the load.
                XmItem wall = CatalogCommandsTests.Find(new DocumentWorkspace { Document = opened }, "分项1").XmItems.Single();
                Assert.Equal("实心砖墙", wall.MC);
                Assert.Equal(0.31, wall.HLItems.Single().SL);
                // The first entry of the provider's saved-documents list is keyed by the new file,
                // so the file just written heads the ledger.
                Assert.Equal(other, app.DataProvider.GetSavedDocuments().First().Key);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, dw);
                File.Delete(path);
                File.Delete(other);
            }
        }

        [Fact]
        public void ProjectSavedTwice_OpensWithTheItemsAddedBetween_TheirLinesAndFeatures_AndEachItemInItsCatalog()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            string path = NewPath("round-trip");
            IDocumentWorkspace dw = null;
            try
            {
                dw = ProjectPagesTests.RunnersProjectInTheMainWindow(app);
                GcCatalog unit = CatalogCommandsTests.Find(dw, "分项1");
                // Saved once before the items are added to the catalog the workspace holds, as a user saves on the way.
                using (MainWindowTests.AnswerFileDialog(path))
                    MainMenu.Click(app, "miSave", form => { });
                // Every field set here is checked after the load as a joined string; this wall
                // reads back as "010401003001/实心砖墙/m3/12/3*4".
                var wall = new XmItem { BH = "010401003001", MC = "实心砖墙", DW = "m3", SL = 12, JSS = "3*4" };
                wall.HLItems.Add(new HLItem { BH = "0401031", MC = "水泥", GG = "P.O42.5", DW = "t", LB = "材料", DJ = 450, SL = 0.31, IsMainMaterial = true });
                var ration = new XmItem { BH = "A3-1", MC = "砖墙", SL = 12 };
                ration.HLItems.Add(new HLItem { BH = "0403001", MC = "中砂", DW = "m3", DJ = 80, SL = 1.2 });
                // The ration is nested as a child item of the wall, with a line of its own, so the
                // file must keep item nesting as well as lines.
                wall.XmItems.Add(ration);
                wall.XmTz.XmTzItems = new GcKeyValueList<XmTzItem> { new XmTzItem { MC = "砖品种", Value = "MU10" } };
                unit.XmItems.Add(wall);
                // No file dialog is answered this time, because the project already has path as
                // its file from the first save.
                MainMenu.Click(app, "miSave");

                // The file is loaded into a fresh workspace apart from dw, with the application
                // workspace attached. The consumption form supplies PerformElementDelete. The
                // using blocks dispose both.
                using (var workspace = new DocumentWorkspace { Document = DocumentUtils.Load(path), AppWorkspace = Global.AppWorkspace })
                using (var form = new ConsumeCompositionsFrm { Workspace = workspace })
                {
                    XmItem opened = CatalogCommandsTests.Find(workspace, "分项1").XmItems.Single();
                    Assert.Equal("010401003001/实心砖墙/m3/12/3*4", string.Join("/", opened.BH, opened.MC, opened.DW, opened.SL, opened.JSS));
                    HLItem cement = opened.HLItems.Single();
                    // The double 450 joins as "450" and the bool joins as "True", which is what
                    // the expected string spells out.
                    Assert.Equal("0401031/水泥/P.O42.5/t/材料/450/0.31/True", string.Join("/", cement.BH, cement.MC, cement.GG, cement.DW, cement.LB, cement.DJ, cement.SL, cement.IsMainMaterial));
                    Assert.Equal("砖墙/中砂/1.2", string.Join("/", opened.XmItems.Single().MC, opened.XmItems.Single().HLItems.Single().MC, opened.XmItems.Single().HLItems.Single().SL));
                    Assert.Equal("砖品种:MU10", opened.XmTz.XmTzItems.Single().MC + ":" + opened.XmTz.XmTzItems.Single().Value);

                    // The lists the reader sets are their catalog's and item's: locating an item, and undoing the
                    // delete of a child item, go to its catalog.
                    GcCatalog other = CatalogCommandsTests.Find(workspace, "分项2");
                    // The active catalog is moved to 分项2 first, so a return to 分项1 shows that
                    // locating the item resolved its own catalog.
                    workspace.ActiveCatalog = other;
                    opened.DoElementLocation();
                    Assert.Equal("分项1", workspace.ActiveCatalog.Name);
                    Assert.True(form.PerformElementDelete(opened.XmItems.Single()));
                    // The active catalog is moved away again before the undo, so the undo itself
                    // must bring back 分项1.
                    workspace.ActiveCatalog = other;
                    Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                    Assert.False(opened.XmItems.Single().Deleted);
                    Assert.Equal("分项1", workspace.ActiveCatalog.Name);
                }
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, dw);
                File.Delete(path);
            }
        }

        [Fact]
        public void LineEditedInTheConsumptionView_IsAChangeTheCloseAllCommandAsksAbout_UntilTheProjectIsSaved()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            string path = NewPath("dirty");
            IDocumentWorkspace dw = null, reopened = null;
            try
            {
                dw = MainMenu.NewProject(app);
                // The line is not added to any item; what the test needs is only the edit made
                // through the view.
                var line = new HLItem { BH = "0401031", MC = "水泥", LB = "材料" };
                // Document.Add() makes a top catalog, into which one bill item is put so the
                // project has content.
                dw.Document.Add().XmItems.Add(new XmItem { BH = "010401003001" });
                using (var form = new ConsumeCompositionsFrm { Workspace = (DocumentWorkspace)dw })
                {
                    // The category is set to 主材 through the view's band helper, as an edit in its
                    // grid would be, and that edit must mark the project changed.
                    form.BandHelper.SetNodeValueExtand(new NodeValueChangeExtandEventArgs { Element = line, FieldName = "LB", Value = "主材" });
                }
                int asked;
                // Every save prompt is answered No. The result and the count of one show the
                // changed project was asked about.
                Assert.True(MainWindowTests.CloseAll(app, DialogResult.No, out asked));
                Assert.Equal(1, asked);

                using (MainWindowTests.AnswerFileDialog(path))
                    MainMenu.Click(app, "miSave", form => { });
                // After the save, closing all asks nothing. The workspace's document is then null,
                // because CloseAll has closed it.
                Assert.False(MainWindowTests.CloseAll(app, DialogResult.No, out asked));
                Assert.Equal(0, asked);
                Assert.Null(dw.Document);

                // Opened again, the saved project has no changes to save.
                reopened = MainMenu.OpenProject(app, path);
                Assert.False(MainWindowTests.CloseAll(app, DialogResult.No, out asked));
                Assert.Equal(0, asked);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, dw);
                ProjectFileJobsTests.CloseView(app, reopened);
                File.Delete(path);
            }
        }

        [Fact]
        public void SaveAs_CancelledOrToAFileThatCanNotBeWritten_LeavesTheProjectWithItsFileAndTitle()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            string path = TemplateProjectTests.NewPath("save-as-cancel");
            IDocumentWorkspace dw = null;
            // The save dialog is cancelled as a user cancels it.
            var cancel = new System.Windows.Forms.Timer { Interval = 50 };
            cancel.Tick += (sender, e) =>
            {
                // Finds the visible form of the runtime's file-dialog implementation by its type
                // name, as no public handle to it exists here.
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm" && f.Visible);
                if (form == null) return;
                // The timer is stopped before the click, so the handler does not run again while
                // the dialog is closing.
                cancel.Stop();
                // Reflection reads the private owner and cancelButton fields. This step therefore
                // depends on those private field names in the runtime's WinForms.
                object dialog = form.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                ((Button)typeof(FileDialog).GetField("cancelButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).PerformClick();
            };
            try
            {
                // The project is written directly through the data provider; the assertion only
                // requires a non-null result from it.
                Assert.NotNull(app.DataProvider.CheckAndSaveDocument(new Document(path) { GcInfo = new GcInfo { PrName = "教学楼" } }));
                dw = MainMenu.OpenProject(app, path);
                cancel.Start();
                MainMenu.Click(app, "miSaveAs", form => { });
                // After the cancel, both the file name and the window title are still those of the
                // original path.
                Assert.Equal(path, dw.Document.FileName);
                Assert.Equal(Path.GetFileNameWithoutExtension(path), ((Form)dw.WorkForm).Text);

                // A file chosen where none can be made (/proc) is not written: 工程保存失败, and the project keeps its file.
                using (MainWindowTests.AnswerFileDialog("/proc/raldaza-save-as" + FileExtension.Document_Ex))
                    MainMenu.Click(app, "miSaveAs", form => { });
                Assert.Equal(path, dw.Document.FileName);
                Assert.Equal(Path.GetFileNameWithoutExtension(path), ((Form)dw.WorkForm).Text);
            }
            finally
            {
                cancel.Dispose();
                ProjectFileJobsTests.CloseView(app, dw);
                File.Delete(path);
            }
        }

        [Fact]
        public void OpenCommand_KeepsTheListSaveFormatTheNewProjectWasSavedWith()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            string path = TemplateProjectTests.NewPath("save-format");
            IDocumentWorkspace made = null, opened = null;
            try
            {
                // 新建工程 with 其他格式 chosen in its ListTypeForm, saved by 保存.
                made = NewProjectOfTheOtherFormat(app);
                using (MainWindowTests.AnswerFileDialog(path))
                    MainMenu.Click(app, "miSave", form => { });
                // The window is closed before reopening, and made is cleared so the finally block
                // does not close it a second time.
                ProjectFileJobsTests.CloseView(app, made);
                made = null;

                opened = MainMenu.OpenProject(app, path);
                // The project opened from the file still reports a non-default save format, the
                // one chosen at creation.
                Assert.Equal(false, opened.Document.IsDefaultProjectSaveType);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, made);
                ProjectFileJobsTests.CloseView(app, opened);
                File.Delete(path);
            }
        }

        [Fact]
        public void SaveAs_ToAFolderThatRefusesAccess_FailsAndKeepsTheProjectsFile()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            string path = TemplateProjectTests.NewPath("denied");
            IDocumentWorkspace dw = null;
            try
            {
                // A project is first saved to a writable path and opened through the menu, so that
                // a file it must keep exists.
                Assert.NotNull(app.DataProvider.CheckAndSaveDocument(new Document(path) { GcInfo = new GcInfo { PrName = "教学楼" } }));
                dw = MainMenu.OpenProject(app, path);
                // /sys refuses a new file even to root (access denied, not an IO error): 工程保存失败, the file kept.
                using (MainWindowTests.AnswerFileDialog("/sys/kernel/raldaza-save-as" + FileExtension.Document_Ex))
                    MainMenu.Click(app, "miSaveAs", form => { });
                Assert.Equal(path, dw.Document.FileName);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, dw);
                File.Delete(path);
            }
        }

        [Fact]
        public void SaveCommand_WhenTheFileCannotBeWritten_LeavesTheProjectUnsaved()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            // This name will hold a plain file, not a folder, which the helper below uses to block
            // a folder that the save would need.
            string blocker = Path.Combine(Path.GetTempPath(), "raldaza-blocker-" + Guid.NewGuid().ToString("N"));
            IDocumentWorkspace dw = null;
            try
            {
                dw = ShownChangedProjectInABlockedFolder(app, blocker);
                MainMenu.Click(app, "miSave");

                // The changed flag stays set, because the write into the blocked folder failed.
                Assert.True(dw.Document.DirtyFlags.Dirty);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, dw);
                File.Delete(blocker);
            }
        }

        /// <summary>
        /// A changed project made from the menu whose file's folder can't be made: the file blocker stands where it would be.
        /// </summary>
        internal static IDocumentWorkspace ShownChangedProjectInABlockedFolder(AppWorkspace app, string blocker)
        {
            // An empty file at blocker makes Path.Combine(blocker, ...) name a file inside a file,
            // so no folder can be made for it.
            File.WriteAllText(blocker, "");
            IDocumentWorkspace dw = ProjectPagesTests.RunnersProjectInTheMainWindow(app);
            dw.Document.FileName = Path.Combine(blocker, "工程" + FileExtension.Document_Ex);
            dw.Document.GcInfo.PrName = "车间";
            // The flag is set by hand so that the Save command treats the project as changed and
            // tries to write it.
            dw.Document.DirtyFlags.Dirty = true;
            return dw;
        }

        [Fact]
        public void Ledger_OpeningAListedFileThatNoLongerReads_IsRefusedWithoutAFault()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            string path = Path.Combine(Path.GetTempPath(), "raldaza-unreadable-" + Guid.NewGuid().ToString("N") + FileExtension.Document_Ex);
            // Plain text with a project extension, so the file exists and is listed by name but
            // cannot be read as a project.
            File.WriteAllText(path, "no project");
            try
            {
                // 工程台账 opens each chosen file this way (ProjectLedgerDialog.Summary).
                Assert.False(app.OpenFileInNewWorkspace(path));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void SaveCommand_ItsAlertWindowClosesByItself_AsTheLibrarysAlertDoes()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            string path = TemplateProjectTests.NewPath("alert");
            var document = new Document(path) { GcInfo = new GcInfo { PrName = "教学楼" } };
            IDocumentWorkspace dw = null;
            try
            {
                app.DataProvider.CheckAndSaveDocument(document);
                dw = MainMenu.OpenProject(app, path);
                MainMenu.Click(app, "miSave");
                // Last picks the most recently owned form showing the success label, in case
                // earlier alerts are still alive.
                Form alert = app.OwnedForms.Last(f => f.Controls.OfType<Label>().Any(l => l.Text == "保存工程成功"));
                // The library's AutoFormDelay is 7 s while the pointer is not on the window.
                var watch = Stopwatch.StartNew();
                // The loop polls for up to 10 s, longer than the 7 s delay. DoEvents lets the
                // alert's own timer run, since the test holds the UI thread; at 20 ms a pass, that
                // is at most about 500 passes.
                while (!alert.IsDisposed && watch.ElapsedMilliseconds < 10000)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
                Assert.True(alert.IsDisposed);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, dw);
                File.Delete(path);
            }
        }

        [Fact]
        public void SmallConsumptionQuantity_SavedByTheSaveCommand_OpensUnchanged()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            string path = Path.Combine(Path.GetTempPath(), "raldaza-small-" + Guid.NewGuid().ToString("N") + FileExtension.Document_Ex);
            IDocumentWorkspace dw = null;
            try
            {
                dw = ProjectPagesTests.RunnersProjectInTheMainWindow(app);
                var item = new XmItem { BH = "A5-10", MC = "钢筋", SL = 2 };
                // A quantity as small as 0.00005 must come back exactly equal after the save and
                // load.
                item.HLItems.Add(new HLItem { BH = "0101001", MC = "铁丝", DW = "kg", DJ = 6, SL = 0.00005 });
                CatalogCommandsTests.Find(dw, "分项1").XmItems.Add(item);
                using (MainWindowTests.AnswerFileDialog(path))
                    MainMenu.Click(app, "miSave", form => { });

                HLItem opened = CatalogCommandsTests.Find(new DocumentWorkspace { Document = DocumentUtils.Load(path) }, "分项1").XmItems.Single().HLItems.Single();
                Assert.Equal(0.00005, opened.SL);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, dw);
                File.Delete(path);
            }
        }

        [Fact]
        public void OpenedProject_SavedAgainUnchanged_OpensWithTheSameBillAmounts()
        {
            AppWorkspace app = ShownApp();
            string path = NewPath("resave");
            DocumentWorkspace dw = null;
            try
            {
                dw = ProjectPagesTests.MenuProjectWith(app, ProjectPagesTests.PricedItem("010101002001", "挖一般土方", 10, 100),
                    ProjectPagesTests.PricedItem("010401003001", "实心砖墙", 5, 200));
                // The lambda reads dw when called, not when made, so after dw is reassigned below
                // it reads the reopened project.
                Func<string> amounts = () =>
                {
                    GcCatalog unit = CatalogCommandsTests.Find(dw, "单位1");
                    return string.Join(";", unit.XmItems.Cast<XmItem>().Select(i => i.DJ + "/" + i.HJ)) + ";" + unit.HJ;
                };
                string made = amounts();
                // Each item gives DJ/HJ, then the unit's total. 100 and 200 give 300, and the
                // second item's 40 is its 200 over its 5.
                Assert.Equal("10/100;40/200;300", made);

                // Saved, closed and opened; then saved unchanged (the save works the amounts out), closed and opened again.
                dw = ConsumptionJobsTests.SavedAndOpened(app, dw, path);
                Assert.Equal(made, amounts());
                dw = ConsumptionJobsTests.SavedAndOpened(app, dw, path);
                Assert.Equal(made, amounts());
            }
            finally
            {
                CloseView(app, dw);
                File.Delete(path);
            }
        }

        /// <summary>
        /// The template project under the test output's SystemData/DataCommon folder, from which
        /// the last test builds its document.
        /// </summary>
        private static readonly string Template = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SystemData", "DataCommon", "默认模式" + FileExtension.Document_Ex);

        /// <summary>
        /// 文件 > 新建工程 with 其他格式 chosen in its ListTypeForm: the project window it opens.
        /// </summary>
        private static IDocumentWorkspace NewProjectOfTheOtherFormat(AppWorkspace app)
        {
            // The handler gets the form the command shows, chooses the other format, and presses
            // that form's accept button.
            MainMenu.Click(app, "miNewProject", form =>
            {
                WorkspaceCommandsTests.Field<RadioButton>(form, "rbOther").Checked = true;
                ((IButtonControl)form.AcceptButton).PerformClick();
            });
            // The project window the command opened is the active one once the click returns.
            return app.GetActiveDocumentWorkspace();
        }

        private static string TopCaption(IDocumentWorkspace dw)
        {
            // Reads the first column of the first root node in the workspace's one catalog view.
            // Single throws unless there is exactly one such view.
            return (string)((DocumentWorkspace)dw).Controls.OfType<GcCatalogView>().Single().tlCatalogs.Nodes[0].GetValue(0);
        }

        [Fact]
        public void NewProject_SaveAndSaveAs_NameItsTopCatalogAfterTheFileAsTheWindow_AndTheFileKeepsItsSaveFormat()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            string path = NewPath("first"), other = NewPath("second");
            IDocumentWorkspace dw = null;
            try
            {
                dw = NewProjectOfTheOtherFormat(app);
                using (MainWindowTests.AnswerFileDialog(path))
                    MainMenu.Click(app, "miSave", form => { });
                Assert.Equal(Path.GetFileNameWithoutExtension(path), ((Form)dw.WorkForm).Text);
                // After a save, the top catalog is captioned with the file name without extension,
                // the same as the window title.
                Assert.Equal(Path.GetFileNameWithoutExtension(path), TopCaption(dw));
                Assert.False(DocumentUtils.Load(path).IsDefaultProjectSaveType);

                using (MainWindowTests.AnswerFileDialog(other))
                    MainMenu.Click(app, "miSaveAs", form => { });
                Assert.Equal(Path.GetFileNameWithoutExtension(other), ((Form)dw.WorkForm).Text);
                Assert.Equal(Path.GetFileNameWithoutExtension(other), TopCaption(dw));
                // The copy written by Save As keeps the non-default save format, as the first file
                // did.
                Assert.False(DocumentUtils.Load(other).IsDefaultProjectSaveType);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, dw);
                File.Delete(path);
                File.Delete(other);
            }
        }

        [Fact]
        public void TheProjectsInformation_AndItsCatalogsProperties_OpenAgainAsSetAfterASave()
        {
            // Only Init is called, without showing the main window, because this test uses no menu
            // command.
            AppStart.Init(null);
            string path = NewPath("info");
            Document document = new creator_ZybgGcmb(Template).Do();
            // The unit catalog sits two levels down, which is why it is read back as
            // Catalogs[0].Catalogs[0].
            GcCatalog unit = document.Add().Add();
            // A fresh property list holds only the rate added next, so Single after the load also
            // asserts that nothing else was added.
            unit.PropItems = new GcPropList(unit);
            unit.PropItems.AddProp("GSL", "规费费率", "3.5").IsHide = true;
            unit.PropItems.JSGFXM = ConfirmedStatus.Yes;
            unit.PropItems.XESY = 7;
            document.Gcms = new Gcms(document);
            document.Gcms.Gcgk.Add(new GcgkItem { MC = "建筑面积", Value = "1200", BZ = "m2" });
            document.编制类别 = "招标控制价";
            document.JianSheDanWei = "某建设单位";
            document.PayTaxMode = GcPayTaxMode.jy;
            try
            {
                document.FileName = path;
                // Saved through the global workspace's provider, as ShownApp is not called in this
                // test.
                Global.AppWorkspace.DataProvider.CheckAndSaveDocument(document);
                Document opened = DocumentUtils.Load(path);

                GcCatalog openedUnit = opened.Catalogs[0].Catalogs[0];
                GcProp rate = openedUnit.PropItems.Single();
                Assert.Equal(new object[] { "GSL", "规费费率", "3.5", true }, new object[] { rate.Name, rate.MC, rate.Value, rate.IsHide });
                Assert.Equal(ConfirmedStatus.Yes, openedUnit.PropItems.JSGFXM);
                Assert.Equal(7, openedUnit.PropItems.XESY);
                GcgkItem area = opened.Gcms.Gcgk.Single();
                Assert.Equal(new[] { "建筑面积", "1200", "m2" }, new[] { area.MC, area.Value, area.BZ });
                Assert.Equal("招标控制价", opened.编制类别);
                Assert.Equal("某建设单位", opened.JianSheDanWei);
                Assert.Equal(GcPayTaxMode.jy, opened.PayTaxMode);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
