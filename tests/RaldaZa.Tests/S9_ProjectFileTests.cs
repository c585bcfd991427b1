using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The project-file commands (工程.另存为, 打开工程) run from the main window on projects saved and opened as
    /// the program does: what the project keeps of its file and of what was saved in it.
    /// </summary>
    public class S9_ProjectFileTests
    {
        [Fact]
        public void SaveAs_CancelledOrToAFileThatCanNotBeWritten_LeavesTheProjectWithItsFileAndTitle()
        {
            AppWorkspace app = CommandsTests_h1.ShownApp();
            string path = S6_CatalogFeeTests.NewPath("save-as-cancel");
            IDocumentWorkspace dw = null;
            // The save dialog is cancelled as a user cancels it.
            var cancel = new Timer { Interval = 50 };
            cancel.Tick += (sender, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm" && f.Visible);
                if (form == null) return;
                cancel.Stop();
                object dialog = form.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                ((Button)typeof(FileDialog).GetField("cancelButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).PerformClick();
            };
            try
            {
                Assert.NotNull(app.DataProvider.CheckAndSaveDocument(new Document(path) { GcInfo = new GcInfo { PrName = "教学楼" } }));
                Assert.True(app.OpenFileInNewWorkspace(path));
                dw = app.GetActiveDocumentWorkspace();
                cancel.Start();
                CommandsTests_h1.AppCommand("工程.另存为").PerformAction(app);
                Assert.Equal(path, dw.Document.FileName);
                Assert.Equal(Path.GetFileNameWithoutExtension(path), ((Form)dw.WorkForm).Text);

                // A file chosen where none can be made (/proc) is not written: 工程保存失败, and the project keeps its file.
                using (S5_AppCommandsTests.AnswerFileDialog("/proc/raldaza-save-as" + FileExtension.Document_Ex))
                    CommandsTests_h1.AppCommand("工程.另存为").PerformAction(app);
                Assert.Equal(path, dw.Document.FileName);
                Assert.Equal(Path.GetFileNameWithoutExtension(path), ((Form)dw.WorkForm).Text);
            }
            finally
            {
                cancel.Dispose();
                CommandsTests_h1.CloseView(app, dw);
                File.Delete(path);
            }
        }

        [Fact]
        public void OpenCommand_KeepsTheListSaveFormatTheNewProjectWasSavedWith()
        {
            AppWorkspace app = CommandsTests_h1.ShownApp();
            string path = S6_CatalogFeeTests.NewPath("save-format");
            string template = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SystemData", "DataCommon", "默认模式" + FileExtension.Document_Ex);
            IDocumentWorkspace made = null, opened = null;
            try
            {
                // 新建工程's steps with 否 chosen in its ListTypeForm, saved by 工程.保存.
                made = app.NewDocumentView(new creator_ZybgGcmb(template).Do(), false);
                using (S5_AppCommandsTests.AnswerFileDialog(path))
                    CommandsTests_h1.AppCommand("工程.保存").PerformAction(app);
                CommandsTests_h1.CloseView(app, made);
                made = null;

                using (S5_AppCommandsTests.AnswerFileDialog(path))
                    CommandsTests_h1.AppCommand("打开工程").PerformAction(app);
                for (int i = 0; i < 500 && opened == null; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                    opened = app.Cast<IDocumentWorkspace>().FirstOrDefault(w => w.Document != null && w.Document.FileName == path);
                }
                Assert.Equal(false, opened.Document.IsDefaultProjectSaveType);
            }
            finally
            {
                CommandsTests_h1.CloseView(app, made);
                CommandsTests_h1.CloseView(app, opened);
                File.Delete(path);
            }
        }
    }
}
