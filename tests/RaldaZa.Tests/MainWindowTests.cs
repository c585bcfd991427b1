/*
 * Drives the application's main window the way a user would and checks the results: opening,
 * closing and listing projects, the password and ledger dialogs, the caption, the toolbar, and the
 * close-time check window. Modal dialogs block the test thread inside the menu click. Each test
 * therefore starts a WinForms timer first, and its Tick handler finds the dialog in
 * Application.OpenForms and answers it while the dialog's own message loop runs. After a command
 * returns, a polling loop of Application.DoEvents and short sleeps gives any work still queued on
 * the message loop time to show its workspace or message box before the asserts read app's
 * workspaces.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RaldaZa.Framework.AppManager;
using RaldaZa.Framework.Core;
using RaldaZa.QD2013;
using RaldaZa.QD2013.DataProcess;
using RaldaZa.QD2013.Main;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.WorkSpace.Forms;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The start and the main window: the application commands (open, close, ledger, about), the window without a licence, and the projects it opens and closes.
    /// </summary>
    public class MainWindowTests
    {
        /// <summary>
        /// Builds a unique temporary project path from the name, a GUID without dashes and the
        /// project file extension, so tests running one after another never share or reuse a file.
        /// </summary>
        private static string NewPath(string name)
        {
            return Path.Combine(Path.GetTempPath(), "raldaza-" + name + "-" + Guid.NewGuid().ToString("N") + FileExtension.Document_Ex);
        }

        /// <summary>
        /// Answers the next file dialog (Mono's own dialog window) with the path, as a user types it.
        /// </summary>
        internal static Timer AnswerFileDialog(string path)
        {
            // The 50 ms timer is a WinForms timer, so its ticks run on the UI thread. They keep
            // firing while the file dialog's modal loop is running, and that is what lets this
            // handler reach the dialog.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                // Until the dialog is visible, each tick returns and tries again on the next one.
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm" && f.Visible);
                if (form == null) return;
                // The timer is stopped before the dialog is answered, so one call answers exactly
                // one dialog.
                timer.Stop();
                // The visible form only hosts the dialog. Its private "owner" field holds the
                // FileDialog object, whose private name box and open/save button are then reached
                // by reflection on FileDialog.
                object dialog = form.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                var fields = typeof(FileDialog);
                ((ComboBox)fields.GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).Text = path;
                ((Button)fields.GetField("openSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).PerformClick();
            };
            // The caller wraps the returned timer in a using block. When the command returns, the
            // timer is disposed, so a dialog that never appeared does not leave a timer answering
            // some later dialog.
            timer.Start();
            return timer;
        }

        /// <summary>
        /// Polls for up to 20 seconds for a workspace whose document's FileName equals path,
        /// pumping messages every 20 ms. Returns the workspace, or null if the deadline passes, so
        /// callers that dereference the result fail on a timeout.
        /// </summary>
        internal static IDocumentWorkspace WaitForWorkspace(AppWorkspace app, string path)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                IDocumentWorkspace dw = app.Cast<IDocumentWorkspace>().FirstOrDefault(w => w.Document != null && w.Document.FileName == path);
                if (dw != null) return dw;
                System.Threading.Thread.Sleep(20);
            }
            return null;
        }

        /// <summary>
        /// 文件 > 打开工程 of the file as a user: the password asked for is typed (a message box is recorded and
        /// closed); the project window it opens, or null when none opens.
        /// </summary>
        private static IDocumentWorkspace OpenTypingPassword(AppWorkspace app, string path, string password, List<string> told)
        {
            // asked counts the ticks on which the password window was seen visible. Only the first
            // of them types and clicks. The final Assert.Equal(1, asked) therefore proves that the
            // window closed after one answer and was not shown again.
            IDocumentWorkspace opened = null;
            int asked = 0;
            // The refusal comes while the password window is being answered, so a timer of its own answers it.
            using (var boxes = new Timer { Interval = 50 })
            using (var timer = new Timer { Interval = 50 })
            {
                boxes.Tick += (sender, e) =>
                {
                    // Only boxes whose DialogResult is still None are taken. Setting DialogResult
                    // closes a modal form, and until it has gone a box already answered would
                    // otherwise be recorded a second time on the next tick.
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name == "MessageBoxForm" && f.DialogResult == DialogResult.None).ToList())
                    {
                        told.Add(form.Text + ": " + form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form));
                        form.DialogResult = DialogResult.OK;
                    }
                };
                timer.Tick += (sender, e) =>
                {
                    Form form = Application.OpenForms.OfType<输入工程密码窗体>().FirstOrDefault(f => f.Visible);
                    if (form != null && asked++ == 0)
                    {
                        WorkspaceCommandsTests.Field<TextBox>(form, "tbxPassword").Text = password;
                        WorkspaceCommandsTests.Field<Button>(form, "btnOk").PerformClick();
                    }
                };
                // Both timers run before the menu click, because the click does not return until
                // the file dialog, and the password window it leads to, have been answered.
                boxes.Start();
                timer.Start();
                using (AnswerFileDialog(path))
                    MainMenu.Click(app, "miOpenProjectFile", form => { });
                // Waits up to 500 × 20 ms (about 10 s). It ends early once the project's workspace
                // appears or a message box has been recorded, since a refusal means no workspace
                // will come.
                for (int i = 0; i < 500 && opened == null && told.Count == 0; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                    opened = app.Cast<IDocumentWorkspace>().FirstOrDefault(w => w.Document != null && w.Document.FileName == path);
                }
            }
            Assert.Equal(1, asked);
            return opened;
        }

        /// <summary>
        /// Traced: a password is set and saved, then a wrong one yields null with exactly one
        /// refusal box, then the right one opens the project with no boxes.
        /// </summary>
        [Fact]
        public void OpenMenu_AProjectGivenAPassword_AsksForIt_RefusesAWrongOne_AndOpensWithItsOwn()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace made = MainMenu.NewProject(app);
            string path = NewPath("password");
            IDocumentWorkspace opened = null;
            try
            {
                // The password is typed twice, as its form asks. DialogResult.OK is passed in the
                // Click call's last argument.
                MainMenu.Click(app, "设置工程密码", form =>
                {
                    WorkspaceCommandsTests.Field<TextBox>(form, "txtPassword").Text = "abc123";
                    WorkspaceCommandsTests.Field<TextBox>(form, "txtPasswordAgain").Text = "abc123";
                    WorkspaceCommandsTests.Field<Button>(form, "btnOK").PerformClick();
                }, DialogResult.OK);
                // The new project has no file yet, so miSave shows a save dialog, which is
                // answered with the temporary path.
                using (AnswerFileDialog(path))
                    MainMenu.Click(app, "miSave", form => { });
                Assert.True(File.Exists(path));
                MainMenu.Click(app, "miClose");
                // The project is closed, so made is cleared and the finally block does not close
                // it a second time.
                made = null;

                var told = new List<string>();
                Assert.Null(OpenTypingPassword(app, path, "abc124", told));
                Assert.Equal(new[] { "提示: 密码错误或工程受保护，不能打开！" }, told);
                // After the refusal, 20 more rounds of about 20 ms pump the message loop, so a
                // workspace that opens late would still be seen by the next assert.
                for (int i = 0; i < 20; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
                Assert.DoesNotContain(app.Cast<IDocumentWorkspace>(), w => w.Document != null && w.Document.FileName == path);

                told.Clear();
                opened = OpenTypingPassword(app, path, "abc123", told);
                Assert.NotNull(opened);
                Assert.Empty(told);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, made);
                ProjectFileJobsTests.CloseView(app, opened);
                File.Delete(path);
            }
        }

        [Fact]
        public void LedgerCommand_ListsTheSavedProjectsAndOpensTheOneChosen()
        {
            // The project is saved directly through the DataProvider, with no window open, so that
            // the ledger lists it.
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            string path = NewPath("ledger");
            IDocumentWorkspace dw = null;
            var listed = new System.Collections.Generic.List<string>();
            var timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                // The ledger window is found by its caption. Once found, the timer stops so that
                // only one ledger is answered.
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "工程台账" && f.Visible);
                if (form == null) return;
                timer.Stop();
                var files = (ListView)form.Controls.Find("lvFiles", true)[0];
                foreach (ListViewItem line in files.Items) listed.Add(line.Text);
                // The row whose text is the saved path is selected. First throws if the ledger did
                // not list that path.
                files.Items.Cast<ListViewItem>().First(line => line.Text == path).Selected = true;
                ((Button)form.Controls.Find("btnOpen", true)[0]).PerformClick();
            };
            try
            {
                Assert.NotNull(app.DataProvider.CheckAndSaveDocument(new Document(path) { GcInfo = new GcInfo { PrName = "台账楼" } }));
                timer.Start();
                app.InvokeAction("工程台账");
                // InvokeAction returns only after the ledger is closed, so the list read inside
                // the tick is complete by the time listed is checked.
                timer.Dispose();
                // The latest save comes first.
                Assert.Equal(path, listed[0]);
                // The open requested from the ledger is awaited through WaitForWorkspace.
                dw = WaitForWorkspace(app, path);
                Assert.Equal("台账楼", dw.Document.GcInfo.PrName);
                // QdContext.CommKeyParam records which command started the open. Here it must be
                // the ledger.
                Assert.Equal(开启前调用也.工程台账, QdContext.CommKeyParam.开启前调用也);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, dw);
                File.Delete(path);
            }
        }

        [Fact]
        public void EstimateFeeTemplate_ChildItemsTakeTheirParentsCodeAndTotalFlag()
        {
            // The parent Xm has BH '1', IsHjx '1' and FL 2.5. The first child has no BH and says
            // IsHjx '0'. The second child has its own BH '1.2' and no IsHjx.
            var template = new RaldaZa.QD2013.WorkSpace.GsFyMb(System.Xml.Linq.XElement.Parse(
                "<概算><Xm BH='1' Name='工程费用' IsHjx='1' FL='2.5'><Xm Name='建筑工程费' IsHjx='0'/><Xm BH='1.2' Name='安装工程费'/></Xm></概算>"));
            var item = template.DalrenorGsFyItems.Single();
            Assert.Equal(2.5, item.FL);
            // Worked case: the first child has no BH, so it takes its parent's "1". The second
            // keeps its own "1.2".
            Assert.Equal(new[] { "1", "1.2" }, item.DalrenorGsFyItems.Select(child => child.BH));
            // Both children end up flagged, including the one whose own attribute was '0', so the
            // parent's total flag wins.
            Assert.All(item.DalrenorGsFyItems, child => Assert.True(child.IsHjx));
            // A child with no JSS attribute gets an empty string, not null.
            Assert.Equal("", item.DalrenorGsFyItems[0].JSS);
        }

        [Fact]
        public void OpenCommand_AProjectAlreadyOpen_IsRefusedAndNotOpenedTwice()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            string path = NewPath("twice");
            IDocumentWorkspace dw = null;
            var told = new System.Collections.Generic.List<string>();
            try
            {
                Assert.NotNull(app.DataProvider.CheckAndSaveDocument(new Document(path) { GcInfo = new GcInfo { PrName = "教学楼" } }));
                // The file is open in a workspace before the menu tries to open it a second time.
                dw = MainMenu.OpenProject(app, path);
                // The refusal's message box is read and closed.
                using (AnswerFileDialog(path))
                    told.AddRange(MainMenu.Click(app, "miOpenProjectFile", form => { }));
                // Ten rounds of message pumping let a second workspace appear if the refusal had
                // not stopped the open.
                for (int i = 0; i < 10; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
                Assert.Single(told);
                Assert.Contains("该文件已打开，不能重复打开！", told[0]);
                // Exactly one workspace holds the path after the second open.
                Assert.Single(app.Cast<IDocumentWorkspace>().Where(w => w.Document != null && w.Document.FileName == path));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, dw);
                File.Delete(path);
            }
        }

        [Fact]
        public void CloseCommand_OnAGivenWorkspace_ClosesThatOneAndLeavesTheActiveProjectOpen()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            // second is made last and so becomes the active workspace. That lets the test show
            // that closing first does not act on the active one.
            IDocumentWorkspace first = MainMenu.NewProject(app);
            IDocumentWorkspace second = MainMenu.NewProject(app);
            second.Document.GcInfo.PrName = "综合楼";
            try
            {
                Assert.Same(second, app.GetActiveDocumentWorkspace());
                // The window's close box closes its own project (the close command given that workspace).
                ((Form)first.WorkForm).Close();
                Application.DoEvents();
                // A closed workspace has its Document set to null. The tests use that to tell a
                // closed project from an open one.
                Assert.Null(first.Document);
                Assert.Equal("综合楼", second.Document.GcInfo.PrName);
                Assert.Contains(second, app.Cast<IDocumentWorkspace>());
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, first);
                ProjectFileJobsTests.CloseView(app, second);
            }
        }

        /// <summary>
        /// Clicks 文件 > 全部关闭 while the questions it asks are answered with the given answer; returns
        /// whether a changed project stays open (the command's Cancelled) and the number of questions.
        /// </summary>
        internal static bool CloseAll(AppWorkspace app, DialogResult answer, out int asked)
        {
            // The list MainMenu.Click returns holds the message boxes it answered with the given
            // answer, so its Count is the number of questions asked.
            asked = MainMenu.Click(app, "miCloseAll", box: answer).Count;
            // A project that is still dirty after the command is one the answer kept open.
            return app.Cast<IDocumentWorkspace>().Any(w => w.Document != null && w.Document.DirtyFlags.Dirty);
        }

        [Fact]
        public void CloseAllCommand_ClosesUnchangedProjectsAndKeepsAChangedOneTheUserDoesNotLetGo()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            IDocumentWorkspace unchanged = MainMenu.NewProject(app);
            IDocumentWorkspace changed = MainMenu.NewProject(app);
            changed.Document.GcInfo.PrName = "综合楼";
            // Only changed is marked dirty. unchanged should close without a question, so asked
            // counts one box per pass.
            changed.Document.DirtyFlags.Dirty = true;
            try
            {
                int asked;
                // First pass: unchanged closes without a question, and the single question, about
                // changed, answered No keeps it open.
                Assert.True(CloseAll(app, DialogResult.No, out asked));
                Assert.Equal(1, asked);
                Assert.Null(unchanged.Document);
                Assert.Equal("综合楼", changed.Document.GcInfo.PrName);
                Assert.Contains(changed, app.Cast<IDocumentWorkspace>());

                // Second pass: the same question, answered Yes, closes changed, and no workspace
                // with a document is left.
                Assert.False(CloseAll(app, DialogResult.Yes, out asked));
                Assert.Equal(1, asked);
                Assert.Null(changed.Document);
                Assert.DoesNotContain(app.Cast<IDocumentWorkspace>(), w => w.Document != null);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, unchanged);
                ProjectFileJobsTests.CloseView(app, changed);
            }
        }

        [Fact]
        public void WithoutALicence_TheWindowOffersReadOnlyOpenHidesMemberFunctionsAndSignsNoOneIn()
        {
            // AppWorkspace.InitUI and InitUserInfo, with the stand-in lock that finds no lock and refuses.
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            // The read-only open item sits under the File menu, while the member functions item is
            // top level. Available rather than Visible is checked, because Visible also depends on
            // whether the menu is shown.
            var file = (ToolStripMenuItem)app.MainMenu.Items["miFile"];
            Assert.True(file.DropDownItems["miReadOnly"].Available);
            Assert.False(app.MainMenu.Items["mmiMemberFuns"].Available);
            Assert.Equal("未登录", app.tsrMain.Items["tsBtnUserInfo"].Text);
        }

        [Fact]
        public void OpenedProject_TheWindowMakesItsWorkspace_AndNamesItInItsCaption()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            string path = NewPath("caption");
            // The document's Name, not its file name, is expected to appear after a space at the
            // end of the main window's caption.
            Assert.NotNull(app.DataProvider.CheckAndSaveDocument(new Document(path) { Name = "综合楼", GcInfo = new GcInfo() }));
            IDocumentWorkspace dw = MainMenu.OpenProject(app, path);
            try
            {
                Assert.EndsWith(" 综合楼", app.Text);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, dw);
                File.Delete(path);
            }
        }

        [Fact]
        public void SteppingBackInAnOpenedProject_TheToolbarOffersForward()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            IDocumentWorkspace dw = MainMenu.NewProject(app);
            // One catalog holds two children. Locating first and then second leaves a place to
            // step back to.
            GcCatalog single = dw.Document.Add();
            GcCatalog first = single.Add();
            GcCatalog second = single.Add();
            try
            {
                first.DoElementLocation();
                second.DoElementLocation();
                // Before any step back there is nothing to go forward to, so the forward button
                // starts disabled.
                Assert.False(app.tsrMain.Items["btnForward"].Enabled);
                WorkspaceRunnerTests.Run("工程.向后导航", dw);
                Assert.True(app.tsrMain.Items["btnForward"].Enabled);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, dw);
            }
        }

        [Fact]
        public void ProjectOpened_WithTheDeletedCharacterCheckOn_OpensWithTheCharacterTakenOutOfItsCatalogName()
        {
            // System.ini [System] IfCheckDocDelChar=1, read by SystemCfg.
            string ini = Path.GetTempFileName();
            // A temporary System.ini switches IfCheckDocDelChar on for this test only.
            File.WriteAllText(ini, "[System]\nIfCheckDocDelChar=1\n");
            FieldInfo setting = typeof(SystemCfg).GetField("_ini", BindingFlags.Instance | BindingFlags.NonPublic);
            // SystemCfg.Instance is shared by every test. Its ini is swapped through the private
            // _ini field, and the original is kept so the finally block can put it back even if an
            // assert fails.
            object shipped = setting.GetValue(SystemCfg.Instance);
            setting.SetValue(SystemCfg.Instance, new SystemIni(ini));
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            IDocumentWorkspace dw = null;
            string path = NewPath("del-char");
            try
            {
                Document document = CatalogCommandsTests.NewWorkspace(path).Document;
                document.GcInfo = new GcInfo();
                // The catalog name gets the DEL character (U+007F) inside it before the document
                // is saved, so the file holds the name with that character.
                CatalogCommandsTests.Find(new DocumentWorkspace { Document = document }, "分项1").Name = "分项\u007f1";
                Assert.NotNull(app.DataProvider.CheckAndSaveDocument(document));
                dw = MainMenu.OpenProject(app, path);
                Assert.NotNull(CatalogCommandsTests.Find(dw, "分项1"));
                // Opening removes the character and marks the document dirty, because what is
                // loaded now differs from the file.
                Assert.True(dw.Document.DirtyFlags.Dirty);
            }
            finally
            {
                setting.SetValue(SystemCfg.Instance, shipped);
                File.Delete(ini);
                ProjectFileJobsTests.CloseView(app, dw);
                File.Delete(path);
            }
        }

        [Fact]
        public void OpenCommand_AProjectOpenedInCompatibilityMode_IsCaptionedWithItsFileName()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            string saved = TemplateProjectTests.NewPath("compat");
            // The same saved file is copied under a .QDP extension, and the copy is what gets
            // opened.
            string qdp = Path.ChangeExtension(saved, ".QDP");
            IDocumentWorkspace dw = null;
            // The notice 以兼容模式打开工程文件。 is closed as a user closes it, on the loading thread that shows it (closed
            // from this thread, Mono's form list changes under that thread's ShowDialog); while that thread changes the
            // list, looking for the notice waits for the next tick.
            var boxes = new Timer { Interval = 50 };
            // closing allows only one BeginInvoke of Close to be queued, even though the box stays
            // visible for a few ticks after the request.
            bool closing = false;
            boxes.Tick += (sender, e) =>
            {
                Form box;
                try
                {
                    box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
                }
                catch (InvalidOperationException)
                {
                    return;
                }
                if (box != null && !closing)
                {
                    closing = true;
                    box.BeginInvoke(new Action(box.Close));
                }
            };
            try
            {
                Assert.NotNull(app.DataProvider.CheckAndSaveDocument(new Document(saved) { GcInfo = new GcInfo { PrName = "教学楼" } }));
                File.Copy(saved, qdp);
                boxes.Start();
                using (MainWindowTests.AnswerFileDialog(qdp))
                    MainMenu.Item(app, "miOpenProjectFile").PerformClick();
                // The sleep sits in the loop's iterator, so each of up to 500 rounds pumps
                // messages, looks for the workspace and then waits 20 ms.
                for (int i = 0; i < 500 && dw == null; i++, System.Threading.Thread.Sleep(20))
                {
                    Application.DoEvents();
                    // A project opened this way has no FileName, so its workspace is found by
                    // BackupFullPath, which holds the .QDP path.
                    dw = app.Cast<IDocumentWorkspace>().FirstOrDefault(w => w.Document != null && w.Document.BackupFullPath == qdp);
                }
                Assert.Null(dw.Document.FileName);
                // With no FileName, the project window's caption is the .QDP file's name without
                // its extension.
                Assert.Equal(Path.GetFileNameWithoutExtension(qdp), ((Form)dw.WorkForm).Text);
            }
            finally
            {
                boxes.Dispose();
                ProjectFileJobsTests.CloseView(app, dw);
                File.Delete(saved);
                File.Delete(qdp);
            }
        }

        [Fact]
        public void ProjectWindowClosedByItsCloseBox_LeavesTheOpenProjects_SoOpenProjectOpensItAgain()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            // Builds the same kind of unique temporary path that NewPath builds.
            string path = Path.Combine(Path.GetTempPath(), "raldaza-closebox-" + Guid.NewGuid().ToString("N") + FileExtension.Document_Ex);
            var told = new List<string>();
            IDocumentWorkspace again = null;
            try
            {
                Assert.NotNull(app.DataProvider.CheckAndSaveDocument(new Document(path) { GcInfo = new GcInfo { PrName = "教学楼" } }));
                IDocumentWorkspace first = MainMenu.OpenProject(app, path);

                // The window's own close box, not 工程.关闭.
                ((Form)first.WorkForm).Close();

                using (var boxes = new Timer { Interval = 50 })
                {
                    // A refusal's message box is noted and closed.
                    boxes.Tick += (sender, e) =>
                    {
                        Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
                        if (box == null) return;
                        // A box's caption is recorded. Any recorded caption means the reopen was
                        // refused.
                        told.Add(box.Text);
                        box.Close();
                    };
                    boxes.Start();
                    using (MainWindowTests.AnswerFileDialog(path))
                        MainMenu.Item(app, "miOpenProjectFile").PerformClick();
                    for (int i = 0; i < 500 && again == null; i++)
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(20);
                        again = app.Cast<IDocumentWorkspace>().FirstOrDefault(w => w.Document != null && w.Document.FileName == path);
                    }
                }
                // No box was shown, so closing through the window's own close box removed the
                // project from the open list.
                Assert.Empty(told);
                Assert.NotNull(again);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, again);
                File.Delete(path);
            }
        }

        [Fact]
        public void CloseMenu_AChangedProject_IsAskedAboutInWords()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = MainMenu.NewProject(app);
            try
            {
                // Adding a single-project catalog from the catalog tree's context menu changes the
                // project without touching its DirtyFlags directly.
                ProjectWindowJobsTests.MenuItem(workspace.CatalogTreeView.tlCatalogs.ContextMenuStrip.Items, "目录.增加单项工程").PerformClick();
                // There is no form handler. Every message box is answered No, which keeps the
                // project open.
                List<string> shown = MainMenu.Click(app, "miClose", null, DialogResult.No);

                // A recorded box reads as its caption, then ": ", then its text. The caption here
                // is the new project's DefaultName.
                Assert.Equal(new[] { workspace.Document.DefaultName + ": 工程已修改，不保存就关闭吗？" }, shown);
                Assert.Contains(workspace, app.Cast<IDocumentWorkspace>());
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void CloseAllCommand_AChangedProjectMadeFromCatalogDataThatStaysOpen_IsNamedAfterTheUsersTemplateOfItsKind()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            IDocumentWorkspace fromData = MainMenu.NewProject(app);
            // fromData is given a backup path and a back path but no FileName, the shape of a
            // project made from catalog data. own is given a FileName instead.
            fromData.Document.BackupFullPath = "目录数据.cpc";
            fromData.Document.FullPathBack = "目录数据.bak";
            IDocumentWorkspace own = MainMenu.NewProject(app);
            own.Document.FileName = "综合楼.gcwj";
            fromData.Document.DirtyFlags.Dirty = true;
            own.Document.DirtyFlags.Dirty = true;
            try
            {
                int asked;
                // Both projects are dirty and both stay open on No, so the command still renames
                // fromData.
                Assert.True(CloseAll(app, DialogResult.No, out asked));
                // Worked path: UserTemplateFolder, then the current project's 开启的模式 as a folder,
                // then "我的模板" with the project file extension.
                Assert.Equal(Path.Combine(DocumentWorkspace.UserTemplateFolder, Global.CurrentProject.开启的模式.ToString(), "我的模板" + FileExtension.Document_Ex), fromData.Document.FileName);
                Assert.Null(fromData.Document.FullPathBack);
                Assert.Equal("综合楼.gcwj", own.Document.FileName);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, fromData);
                ProjectFileJobsTests.CloseView(app, own);
            }
        }

        /// <summary>
        /// The lines the check's progress window lists (what the check found), or null while it is not shown.
        /// </summary>
        private static string[] CheckErrorsShown()
        {
            // The check's window is found by its Name, not its caption. While it is hidden the
            // method returns null, so asserting null checks that no check window is up.
            Form shown = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == "CheckProgressForm" && f.Visible);
            return shown == null ? null : ((ListBox)shown.Controls["lstErrors"]).Items.Cast<string>().ToArray();
        }

        [Fact]
        public void CloseCommand_WithItsCheck_KeepsAChangedProjectWhoseCheckItemsFail_ListsThem_AndClosesItOnceMended()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            XmItem wall;
            DocumentWorkspace unchanged = ProjectPagesTests.ShownProjectWithWall(app, "分项1", out wall);
            // unchanged is given the same zero-quantity door that fails the check in workspace, so
            // the test shows that a project which is not dirty is closed without any check.
            CatalogCommandsTests.Find(unchanged, "分项1").XmItems.Add(new XmItem { BH = "010801001001", MC = "木门", SL = 0 });
            DocumentWorkspace workspace = ProjectPagesTests.ShownProjectWithWall(app, "分项1", out wall);
            var door = new XmItem { BH = "010801001001", MC = "木门", SL = 0 };
            CatalogCommandsTests.Find(workspace, "分项1").XmItems.Add(door);
            try
            {
                ((Form)unchanged.WorkForm).Activate();
                unchanged.ActiveCatalog = CatalogCommandsTests.Find(unchanged, "分项1");
                ProjectPagesTests.ClickTab<object>(unchanged, "分部分项");
                // The setup above dirtied unchanged. It is cleared here, so the close neither asks
                // nor checks.
                unchanged.Document.DirtyFlags.Dirty = false;
                MainMenu.Click(app, "miClose");
                Assert.Null(unchanged.Document);
                Assert.Null(CheckErrorsShown());

                workspace.ActiveCatalog = CatalogCommandsTests.Find(workspace, "分项1");
                ProjectPagesTests.ClickTab<object>(workspace, "分部分项");
                workspace.Document.DirtyFlags.Dirty = true;
                // Answering Yes on a dirty project runs the check. A failing item keeps the
                // project open and lists it as "code name: problem".
                MainMenu.Click(app, "miClose", box: DialogResult.Yes);
                Assert.Contains(workspace, app.Cast<IDocumentWorkspace>());
                Assert.Equal(new[] { "010801001001 木门: 数量为零" }, CheckErrorsShown());

                // A quantity of 2 mends the door, so the same close with the same answer now goes
                // through and the window is gone.
                door.SL = 2;
                MainMenu.Click(app, "miClose", box: DialogResult.Yes);
                Assert.Null(workspace.Document);
                Assert.DoesNotContain(workspace, app.Cast<IDocumentWorkspace>());
                Assert.Null(CheckErrorsShown());
            }
            finally
            {
                // The finally block runs QPF.CheckFinished on every exit, including an assert that
                // failed while the check window was up, before closing whatever is left open.
                RaldaZa.QD2013.QdViewShare.Check.QPF.CheckFinished();
                if (unchanged.Document != null)
                    ProjectFileJobsTests.CloseView(app, unchanged);
                if (workspace.Document != null)
                    ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void CloseCommand_WithItsCheck_TheCheckWindowsCloseButton_ClosesTheProjectWithoutMendingIt()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            XmItem wall;
            DocumentWorkspace workspace = ProjectPagesTests.ShownProjectWithWall(app, "分项1", out wall);
            // An empty bill name is what the check reports. In the listed line, the code is
            // followed by " : " with nothing after it.
            wall.MC = "";
            try
            {
                workspace.ActiveCatalog = CatalogCommandsTests.Find(workspace, "分项1");
                ProjectPagesTests.ClickTab<object>(workspace, "分部分项");
                workspace.Document.DirtyFlags.Dirty = true;
                MainMenu.Click(app, "miClose", box: DialogResult.Yes);
                Assert.Equal(new[] { "010401003001 : 清单名称为空" }, CheckErrorsShown());

                Form shown = Application.OpenForms.Cast<Form>().First(f => f.Name == "CheckProgressForm");
                ((Button)shown.Controls["btnAbort"]).PerformClick();
                // The close can finish after a few more messages are handled, so up to 20 rounds
                // of 50 ms are given.
                for (int i = 0; i < 20 && workspace.Document != null; i++)
                {
                    System.Threading.Thread.Sleep(50);
                    Application.DoEvents();
                }
                Assert.Null(workspace.Document);
                Assert.DoesNotContain(workspace, app.Cast<IDocumentWorkspace>());
                Assert.Null(CheckErrorsShown());
                // The name is still empty, so aborting closed the project without mending it.
                Assert.Equal("", wall.MC);
            }
            finally
            {
                RaldaZa.QD2013.QdViewShare.Check.QPF.CheckFinished();
                if (workspace.Document != null)
                    ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void CloseMenuItem_AnsweredYes_ClosesAChangedProjectWhoseBillItemsAreNamedAndPriced_ItsRationsNoBills_AndLeavesItsFile()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            string path = NewPath("close-rations");
            DocumentWorkspace workspace;
            GcCatalog work;
            // BillPageOfNewWork returns the bill page of a new project's work catalog, together
            // with the workspace and the catalog.
            var bill = ProjectWindowJobsTests.BillPageOfNewWork(app, out workspace, out work);
            try
            {
                // TypedBill enters a bill code, name, quantity and ration code. Every bill here
                // has a name and a price, so the check has nothing to report.
                ProjectWindowJobsTests.TypedBill(bill, "010401003001", "实心砖墙", "12", "A4-1");
                using (AnswerFileDialog(path))
                    MainMenu.Click(app, "miSave", form => { });
                // The file's bytes after the first save are kept, so the test can show that
                // closing did not write the second bill.
                byte[] saved = File.ReadAllBytes(path);
                ProjectWindowJobsTests.TypedBill(bill, "010501001001", "垫层", "2", "A5-1");

                // Yes closes the changed project without saving, as the equal bytes prove.
                MainMenu.Click(app, "miClose", box: DialogResult.Yes);

                Assert.Null(CheckErrorsShown());
                Assert.Null(workspace.Document);
                Assert.Equal(saved, File.ReadAllBytes(path));
            }
            finally
            {
                RaldaZa.QD2013.QdViewShare.Check.QPF.CheckFinished();
                if (workspace.Document != null)
                    ProjectFileJobsTests.CloseView(app, workspace);
                File.Delete(path);
            }
        }

        [Fact]
        public void CloseMenuItem_AsksAboutTheActiveChangedProject_ChecksIt_AndKeepsItOpenWhileItsCheckFails()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            XmItem wall;
            DocumentWorkspace workspace = ProjectPagesTests.ShownProjectWithWall(app, "分项1", out wall);
            wall.MC = "";
            try
            {
                workspace.ActiveCatalog = CatalogCommandsTests.Find(workspace, "分项1");
                ProjectPagesTests.ClickTab<object>(workspace, "分部分项");
                workspace.Document.DirtyFlags.Dirty = true;
                // The project has to be active and show its expansion view before the close, so
                // the preconditions of the check are asserted rather than assumed.
                Assert.Same(workspace, app.GetActiveDocumentWorkspace());
                Assert.NotNull(workspace.ActiveExpansionView);
                MainMenu.Click(app, "miClose", box: DialogResult.Yes);
                Assert.Contains(workspace, app.Cast<IDocumentWorkspace>());
                Assert.Equal(new[] { "010401003001 : 清单名称为空" }, CheckErrorsShown());

                wall.MC = "实心砖墙";
                MainMenu.Click(app, "miClose", box: DialogResult.Yes);
                Assert.Null(workspace.Document);
                Assert.Null(CheckErrorsShown());
            }
            finally
            {
                RaldaZa.QD2013.QdViewShare.Check.QPF.CheckFinished();
                if (workspace.Document != null)
                    ProjectFileJobsTests.CloseView(app, workspace);
            }
        }
    }
}
