/*
 * Drives the main window's menu as a user would, through MainMenu's Click, Invoke and NewProject,
 * with file dialogs answered by MainWindowTests.AnswerFileDialog. The tests check which project
 * workspace is in front and which one the menu's commands run on. They also check the names in the
 * status bar and caption, that exit-without-save leaves the saved file as it was, and that no
 * command prints an exception. Each test takes the shared app from ProjectFileJobsTests.ShownApp
 * and closes the project windows it opened in its finally block, so the next test finds none of
 * them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RaldaZa.QD2013;
using RaldaZa.QD2013.DataProcess;
using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The main window's menu as a user clicks it: the 文件 jobs, the active project among several, and the
    /// exit.
    /// </summary>
    public class MainMenuJobsTests
    {
        private static string NewPath(string name)
        {
            // The Guid in "N" form (32 hex digits, no hyphens) keeps paths from different runs or
            // tests apart, for example raldaza-exit-<32 hex digits> plus the document extension.
            return Path.Combine(Path.GetTempPath(), "raldaza-" + name + "-" + Guid.NewGuid().ToString("N") + FileExtension.Document_Ex);
        }

        private static T Field<T>(object form, string name)
        {
            // These flags find only a private instance field declared on the form's own runtime
            // type; for any other name GetField returns null and this throws.
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        private static string StatusText(AppWorkspace app)
        {
            // Single throws unless the main form has exactly one status strip; lbCom is the item
            // named so on it.
            return app.MainForm.Controls.OfType<StatusStrip>().Single().Items["lbCom"].Text;
        }

        [Fact]
        public void FileMenu_NewSaveCloseAndOpen_TheProjectInFront()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            string path = NewPath("file-menu");
            // opened is declared here so the finally block can close it; it stays null if the open
            // fails.
            DocumentWorkspace made = MainMenu.NewProject(app), opened = null;
            try
            {
                Assert.Same(made, app.ActiveDocumentWorkspace);
                Assert.Same(made, app.DataProvider.CurrentDocumentWorkspace);
                using (MainWindowTests.AnswerFileDialog(path))
                    MainMenu.Click(app, "miSave", form => { });
                Assert.True(File.Exists(path));
                // After a save, the status bar shows the file's name without its extension.
                Assert.Equal(Path.GetFileNameWithoutExtension(path), StatusText(app));

                // Message boxes would be answered Yes, but the list must be empty: closing a
                // just-saved project asks nothing.
                Assert.Empty(MainMenu.Click(app, "miClose", box: DialogResult.Yes));
                Assert.Null(made.Document);
                Assert.Empty(app.Cast<IDocumentWorkspace>());

                using (MainWindowTests.AnswerFileDialog(path))
                    MainMenu.Click(app, "miOpenProjectFile", form => { });
                // Polls up to 100 times, 20 ms apart (about 2 s), pumping messages so the opened
                // project can appear.
                for (int i = 0; i < 100 && opened == null; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                    opened = app.Cast<DocumentWorkspace>().FirstOrDefault(w => w.Document != null && w.Document.FileName == path);
                }
                Assert.NotNull(opened);
                Application.DoEvents();
                Assert.Same(opened, app.ActiveDocumentWorkspace);
                Assert.Same(opened, app.DataProvider.CurrentDocumentWorkspace);
            }
            finally
            {
                // miClose has already emptied made unless an assert failed first, so made is
                // passed only while it still holds a document.
                ProjectFileJobsTests.CloseView(app, made.Document == null ? null : made);
                ProjectFileJobsTests.CloseView(app, opened);
                File.Delete(path);
            }
        }

        [Fact]
        public void TwoProjectsOpen_TheMenusCommandsRunOnTheOneInFront_AndClosingItLeavesTheOtherWorking()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace first = MainMenu.NewProject(app), second = MainMenu.NewProject(app);
            try
            {
                // The project made last is the one in front.
                Assert.Same(second, app.ActiveDocumentWorkspace);
                object analysed = null;
                // The form tsmiWTFX opens keeps its project in the private field _workSpace; the
                // form at 251 spells its field _workspace.
                MainMenu.Click(app, "tsmiWTFX", form => { analysed = Field<object>(form, "_workSpace"); form.Close(); });
                Assert.Same(second, analysed);

                ((Form)first.WorkForm).Activate();
                // Lets the activation events run, so the active and current workspace follow the
                // activated form before the asserts.
                Application.DoEvents();
                Assert.Same(first, app.ActiveDocumentWorkspace);
                Assert.Same(first, app.DataProvider.CurrentDocumentWorkspace);
                // Invoke runs the command by its name, as clicking an item carrying it does.
                MainMenu.Invoke(app, "工程.指标分析", form => { analysed = Field<object>(form, "_workspace"); form.Close(); });
                Assert.Same(first, analysed);

                MainMenu.Click(app, "miClose", box: DialogResult.Yes);
                Assert.Null(first.Document);
                // Closing the front project brings the other one forward, both as active and as
                // the data provider's current workspace.
                Assert.Same(second, app.ActiveDocumentWorkspace);
                Assert.Same(second, app.DataProvider.CurrentDocumentWorkspace);
                analysed = null;
                MainMenu.Click(app, "tsmiWTFX", form => { analysed = Field<object>(form, "_workSpace"); form.Close(); });
                Assert.Same(second, analysed);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, first.Document == null ? null : first);
                ProjectFileJobsTests.CloseView(app, second);
            }
        }

        [Fact]
        public void NewProjects_AreNamedInTheStatusBarAndTheCaption_WhichNamesEachOnceOnly()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            string title = RaldaZa.Framework.AppManager.AppInfo.Title;
            DocumentWorkspace first = MainMenu.NewProject(app), second = null;
            try
            {
                Assert.Equal("新建工程", StatusText(app));
                Assert.Equal(title + " 新建工程", app.MainForm.Text);
                second = MainMenu.NewProject(app);
                // A second new project with the same name must leave the caption naming 新建工程 once,
                // not twice.
                Assert.Equal(title + " 新建工程", app.MainForm.Text);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, first);
                ProjectFileJobsTests.CloseView(app, second);
            }
        }

        /// <summary>
        /// 新建工程, and on its catalog tree's right-click menu 增加单项工程 and a unit project under it, which is chosen.
        /// </summary>
        private static DocumentWorkspace NewProjectWithAUnit(AppWorkspace app)
        {
            DocumentWorkspace workspace = MainMenu.NewProject(app);
            cxTreeList tree = workspace.CatalogTreeView.tlCatalogs;
            // The root node is focused so the new unit project goes under it.
            tree.FocusedNode = tree.Nodes[0];
            ProjectWindowJobsTests.MenuItem(tree.ContextMenuStrip.Items, "目录.增加单项工程").PerformClick();
            // Adds the sub-item under the unit that 增加单项工程 left focused.
            ProjectWindowJobsTests.MenuItem(tree.ContextMenuStrip.Items, "目录.增加子目录").PerformClick();
            return workspace;
        }

        /// <summary>
        /// The user clicks the project's tab among the main window's project tabs.
        /// </summary>
        private static void ClickProjectTab(AppWorkspace app, IDocumentWorkspace dw)
        {
            var form = (WeifenLuo.WinFormsUI.Docking.DockContent)dw.WorkForm;
            Control tabs = form.Pane.TabStripControl;
            // The tab's bounds come from the accessibility child at the form's index among the
            // pane's displayed contents.
            System.Drawing.Rectangle tab = tabs.AccessibilityObject.GetChild(form.Pane.DisplayingContents.IndexOf(form)).Bounds;
            // The tab's middle, e.g. X=100 and Width=80 give x=140; it is in screen coordinates,
            // hence PointToClient below.
            var middle = new System.Drawing.Point(tab.X + tab.Width / 2, tab.Y + tab.Height / 2);
            // The click counts as done only once the clicked project is the active workspace.
            RowSelectionTests.Click(tabs, tabs.PointToClient(middle), () => app.ActiveDocumentWorkspace == dw);
        }

        [Fact]
        public void ClickingAProjectsTab_WithTwoOpen_ShowsItsWindowAndPages_AndTheMenusCommandsRunOnIt()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace first = NewProjectWithAUnit(app), second = NewProjectWithAUnit(app);
            try
            {
                MdiClient client = app.MainForm.Controls.OfType<MdiClient>().Single();
                // The MDI client's middle point: the child found there must be the project's work
                // form, showing that its window is on top.
                var middle = new System.Drawing.Point(client.ClientSize.Width / 2, client.ClientSize.Height / 2);
                // first, second, first checks switching both ways, including back to a project
                // already shown before.
                foreach (DocumentWorkspace workspace in new[] { first, second, first })
                {
                    ClickProjectTab(app, workspace);
                    Assert.Same(workspace, app.ActiveDocumentWorkspace);
                    Assert.Same(workspace.WorkForm, client.GetChildAtPoint(middle));
                    var bill = ProjectPagesTests.ClickTab<RaldaZa.QD2013.CalculateDetail.CalculateDetailView>(workspace, "分部分项");
                    Assert.Same(workspace, bill.Workspace);
                    object analysed = null;
                    MainMenu.Click(app, "tsmiWTFX", form => { analysed = Field<object>(form, "_workSpace"); form.Close(); });
                    Assert.Same(workspace, analysed);
                }
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, first);
                ProjectFileJobsTests.CloseView(app, second);
            }
        }

        [Fact]
        public void ExitWithoutSaving_ClosesTheWindowCleanly_AndLeavesTheChangedProjectsFileAsItWas()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            string path = NewPath("exit");
            // The newest window is the program's GoldAppWorkspace: the main window is put back afterwards.
            AppWorkspace main = AppWorkspace.GoldAppWorkspace;
            // An in-memory SQLite connection gives this extra window a fresh empty database of its
            // own.
            var window = new AppWorkspace { DataProvider = new DataProvider(() => new System.Data.SQLite.SQLiteConnection("Data Source=:memory:")) };
            window.Start();
            window.Show();
            try
            {
                DocumentWorkspace made = MainMenu.NewProject(window);
                using (MainWindowTests.AnswerFileDialog(path))
                    MainMenu.Click(window, "miSave", form => { });
                // The saved bytes, kept to check that exiting writes nothing over them.
                byte[] saved = File.ReadAllBytes(path);
                made.Document.Name = "改过的工程";
                // Renaming and marking the document changed gives the exit unsaved work to drop.
                made.Document.DirtyFlags.DocDataChanged = true;

                var output = new StringWriter();
                TextWriter console = Console.Out;
                // Exceptions reported during the exit end up in the console text, which is
                // captured here and checked for "Exception".
                Console.SetOut(output);
                try
                {
                    MainMenu.Click(window, "miExitNoSave");
                }
                finally
                {
                    // Restored in finally so later output goes to the real console even if the
                    // click throws.
                    Console.SetOut(console);
                }
                Assert.DoesNotContain("Exception", output.ToString());
                // Exit-without-save must dispose the window itself.
                Assert.True(window.IsDisposed);
                Assert.Equal(saved, File.ReadAllBytes(path));
            }
            finally
            {
                if (!window.IsDisposed)
                    window.Dispose();
                // Puts the main window back as GoldAppWorkspace for later tests.
                AppWorkspace.GoldAppWorkspace = main;
                File.Delete(path);
            }
        }

        [Fact]
        public void EveryItemThatCarriesACommand_RunsWithoutAnException_OnAProjectMadeFromTheMenu()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            // The user libraries as the start opens them (other tests point them at libraries of their own).
            RaldaZa.QD2013.Modular.GlobalData.OpenUserLibraries(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "RaldaZa"));
            DocumentWorkspace made = MainMenu.NewProject(app);
            var items = new List<ToolStripItem>();
            // walk is declared first so the lambda can call itself on submenus.
            Action<ToolStripItemCollection> walk = null;
            walk = list =>
            {
                // Only items available and enabled are walked, as a user can reach no others.
                foreach (ToolStripItem item in list.Cast<ToolStripItem>().Where(i => i.Available && i.Enabled))
                {
                    // An item with drop-down children is a submenu and is walked; a leaf inside a
                    // menu whose Tag is a string carries a command and is collected. Top-level
                    // items without children are skipped.
                    if (item is ToolStripDropDownItem && ((ToolStripDropDownItem)item).DropDownItems.Count > 0)
                        walk(((ToolStripDropDownItem)item).DropDownItems);
                    else if (item.OwnerItem != null && item.Tag is string)
                        items.Add(item);
                }
            };
            walk(app.MainMenu.Items);
            // Those that close the project or the window have tests of their own.
            string[] closing = { "miClose", "miCloseAll", "miExitNoSave" };
            var failed = new List<string>();
            try
            {
                foreach (ToolStripItem item in items.Where(i => !closing.Contains(i.Name)))
                {
                    // A snapshot of the open forms, so any form a command leaves open can be
                    // closed afterwards.
                    List<Form> before = Application.OpenForms.Cast<Form>().ToList();
                    var output = new StringWriter();
                    TextWriter console = Console.Out;
                    Console.SetOut(output);
                    try
                    {
                        // Other modal forms are closed and message boxes answered Cancel, the
                        // defaults.
                        MainMenu.Click(app, item.Name);
                    }
                    finally
                    {
                        Console.SetOut(console);
                    }
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => !before.Contains(f)).ToList())
                        form.Close();
                    // Any project window a command opened is closed, so made stays the only
                    // project.
                    foreach (IDocumentWorkspace other in app.Cast<IDocumentWorkspace>().Where(w => w != made).ToList())
                        ProjectFileJobsTests.CloseView(app, other);
                    // The first console line naming an exception is recorded with the item's
                    // command, so one run reports every failing command.
                    string exception = output.ToString().Split('\n').FirstOrDefault(line => line.Contains("Exception"));
                    if (exception != null)
                        failed.Add(item.Tag + ": " + exception);
                }
                Assert.Empty(failed);
                // After all the commands, made must still be the project in front.
                Assert.Same(made, app.ActiveDocumentWorkspace);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, made);
            }
        }
    }
}
