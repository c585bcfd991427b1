using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The start and the project files, re-checked where earlier sessions left something.
    /// </summary>
    public class S8_RecheckStartFilesTests
    {
        [Fact]
        public void ProjectWindowClosedByItsCloseBox_LeavesTheOpenProjects_SoOpenProjectOpensItAgain()
        {
            AppWorkspace app = CommandsTests_h1.ShownApp();
            string path = Path.Combine(Path.GetTempPath(), "raldaza-closebox-" + Guid.NewGuid().ToString("N") + FileExtension.Document_Ex);
            var told = new List<string>();
            IDocumentWorkspace again = null;
            try
            {
                Assert.NotNull(app.DataProvider.CheckAndSaveDocument(new Document(path) { GcInfo = new GcInfo { PrName = "教学楼" } }));
                Assert.True(app.OpenFileInNewWorkspace(path));
                IDocumentWorkspace first = app.GetActiveDocumentWorkspace();

                // The window's own close box, not 工程.关闭.
                ((Form)first.WorkForm).Close();

                using (var boxes = new Timer { Interval = 50 })
                {
                    // A refusal's message box is noted and closed.
                    boxes.Tick += (sender, e) =>
                    {
                        Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
                        if (box == null) return;
                        told.Add(box.Text);
                        box.Close();
                    };
                    boxes.Start();
                    using (S5_AppCommandsTests.AnswerFileDialog(path))
                        CommandsTests_h1.AppCommand("打开工程").PerformAction(app);
                    for (int i = 0; i < 500 && again == null; i++)
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(20);
                        again = app.Cast<IDocumentWorkspace>().FirstOrDefault(w => w.Document != null && w.Document.FileName == path);
                    }
                }
                Assert.Empty(told);
                Assert.NotNull(again);
            }
            finally
            {
                CommandsTests_h1.CloseView(app, again);
                File.Delete(path);
            }
        }
    }
}
