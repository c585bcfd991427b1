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
        private static IAppAction AppCommand(string name)
        {
            // The application commands are found by name as the workspace's factory finds the
            // document commands, among the program's loadable types.
            return ActionUtils.CreateActionByAssembly<IAppAction>(typeof(AppWorkspace).Assembly, name, 0);
        }

        private static AppWorkspace ShownApp()
        {
            AppStart.Init(null);
            AppWorkspace app = Global.AppWorkspace;
            app.MainForm.Show();
            return app;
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
            Assert.Same(dw, app.GetActiveDocumentWorkspace());
            var form = (Form)dw.WorkForm;
            Assert.Same(app.MainForm, form.MdiParent);
            Assert.True(form.Visible);
        }

        [Fact]
        public void SaveCommand_WritesTheActiveProjectToItsFileAndItOpensBackWithTheChange()
        {
            AppWorkspace app = ShownApp();
            string path = NewPath("save");
            var document = new Document(path) { GcInfo = new GcInfo { PrName = "教学楼" } };
            try
            {
                app.DataProvider.CheckAndSaveDocument(document);
                IDocumentWorkspace dw = app.NewDocumentView(document);
                document.GcInfo.PrName = "综合楼";
                AppCommand("工程.保存").PerformAction(app);
                Assert.Equal("综合楼", DocumentUtils.Load(path).GcInfo.PrName);
                Assert.Equal(Path.GetFileNameWithoutExtension(path), ((Form)dw.WorkForm).Text);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
