using System;
using System.IO;
using RaldaZa.QD2013;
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

        [Fact]
        public void OpenedProject_IsShownInItsDocumentWindowInTheMainWindow()
        {
            AppStart.Init(null);
            AppWorkspace app = Global.AppWorkspace;
            app.MainForm.Show();
            var document = new Document { GcInfo = new GcInfo { PrName = "教学楼" } };
            IDocumentWorkspace dw = app.NewDocumentView(document);
            Assert.Same(dw, app.GetActiveDocumentWorkspace());
            var form = (System.Windows.Forms.Form)dw.WorkForm;
            Assert.Same(app.MainForm, form.MdiParent);
            Assert.True(form.Visible);
        }
    }
}
