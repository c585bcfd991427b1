using System;
using System.IO;
using System.Windows.Forms;
using RaldaZa.QD2013;
using RaldaZa.QD2013.DataProcess;
using RaldaZa.QD2013.Model;
using Xunit;

namespace RaldaZa.Tests
{
    public class CommandsTests_h1
    {
        internal static IAppAction AppCommand(string name)
        {
            // The application commands are found by name as the workspace's factory finds the
            // document commands, among the program's loadable types.
            return ActionUtils.CreateActionByAssembly<IAppAction>(typeof(AppWorkspace).Assembly, name, 0);
        }

        internal static AppWorkspace ShownApp()
        {
            AppStart.Init(null);
            AppWorkspace app = Global.AppWorkspace;
            app.MainForm.Show();
            return app;
        }

        /// <summary>
        /// Takes the workspace out of the provider and closes its form, so that the next test starts
        /// without it.
        /// </summary>
        internal static void CloseView(AppWorkspace app, IDocumentWorkspace dw)
        {
            if (dw != null)
            {
                app.RemoveDocumentWorkspace(dw);
                ((DocumentWorkspace)dw).CloseDocument();
            }
        }

        private static string NewPath(string name)
        {
            return Path.Combine(Path.GetTempPath(), "raldaza-" + name + "-" + Guid.NewGuid().ToString("N") + FileExtension.Document_Ex);
        }

        [Fact]
        public void OpenedProject_IsShownInItsDocumentWindowInTheMainWindow()
        {
            AppWorkspace app = ShownApp();
            var document = new Document { GcInfo = new GcInfo { PrName = "教学楼" } };
            IDocumentWorkspace dw = app.NewDocumentView(document);
            try
            {
                Assert.Same(dw, app.GetActiveDocumentWorkspace());
                var form = (Form)dw.WorkForm;
                Assert.Same(app.MainForm, form.MdiParent);
                Assert.True(form.Visible);
                // Its MDI client, not the dock panel, is what the main window shows where the document is.
                var middle = new System.Drawing.Point(app.MainForm.ClientSize.Width / 2, app.MainForm.ClientSize.Height / 2);
                Assert.IsType<MdiClient>(app.MainForm.GetChildAtPoint(middle));
            }
            finally
            {
                CloseView(app, dw);
            }
        }

        [Fact]
        public void SaveCommand_WritesTheActiveProjectToItsFileAndItOpensBackWithTheChange()
        {
            AppWorkspace app = ShownApp();
            string path = NewPath("save");
            var document = new Document(path) { GcInfo = new GcInfo { PrName = "教学楼" } };
            IDocumentWorkspace dw = null;
            try
            {
                app.DataProvider.CheckAndSaveDocument(document);
                dw = app.NewDocumentView(document);
                document.GcInfo.PrName = "综合楼";
                AppCommand("工程.保存").PerformAction(app);
                Assert.Equal("综合楼", DocumentUtils.Load(path).GcInfo.PrName);
                Assert.Equal(Path.GetFileNameWithoutExtension(path), ((Form)dw.WorkForm).Text);
            }
            finally
            {
                CloseView(app, dw);
                File.Delete(path);
            }
        }

        [Fact]
        public void TenderCapCommands_TurnTheProjectIntoItsTenderCapCopyAndBack()
        {
            AppWorkspace app = ShownApp();
            string path = NewPath("kzj");
            var document = new Document(path) { GcInfo = new GcInfo { PrName = "教学楼" } };
            IDocumentWorkspace dw = null;
            try
            {
                app.DataProvider.CheckAndSaveDocument(document);
                dw = app.NewDocumentView(document);
                var factory = new WorkspaceActionFactory();

                ((DocumentWorkspaceAction)factory.NewAction("工程.编制转控制价", 0)).PerformAction(dw);
                Assert.True(document.IsKzjGc());
                Assert.Equal(path + qdfacacheex.backupExtname_normal, document.FileName);
                Assert.Equal("教学楼", DocumentUtils.Load(document.FileName).GcInfo.PrName);

                document.GcInfo.PrName = "综合楼";
                ((DocumentWorkspaceAction)factory.NewAction("工程.控制价转编制", 0)).PerformAction(dw);
                Assert.Equal(path, document.FileName);
                Assert.Equal("综合楼", DocumentUtils.Load(path).GcInfo.PrName);

                // A project already of the asked kind is left as it is.
                ((DocumentWorkspaceAction)factory.NewAction("工程.控制价转编制", 0)).PerformAction(dw);
                Assert.Equal(path, document.FileName);
            }
            finally
            {
                CloseView(app, dw);
                File.Delete(path);
                File.Delete(path + qdfacacheex.backupExtname_normal);
            }
        }

        [Fact]
        public void AuditCommand_TurnsABudgetEstimateIntoAnAuditAndBack()
        {
            AppWorkspace app = ShownApp();
            string path = NewPath("sh");
            var document = new Document(path) { GcInfo = new GcInfo { PrName = "教学楼" } };
            IDocumentWorkspace dw = null;
            try
            {
                app.DataProvider.CheckAndSaveDocument(document);
                dw = app.NewDocumentView(document);
                var factory = new WorkspaceActionFactory();
                document.DirtyFlags.Dirty = true;
                ((DocumentWorkspaceAction)factory.NewAction("工程.编制转审核", 0)).PerformAction(dw);
                Assert.True(document.IsCheck);
                Assert.False(document.DirtyFlags.Dirty);
                ((DocumentWorkspaceAction)factory.NewAction("工程.审核转编制", 0)).PerformAction(dw);
                Assert.False(document.IsCheck);
            }
            finally
            {
                CloseView(app, dw);
                File.Delete(path);
            }
        }
    }
}
