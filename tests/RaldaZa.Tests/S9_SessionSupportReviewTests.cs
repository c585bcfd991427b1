using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// Session-written support code of the workspace and commands, followed through the jobs that reach it.
    /// </summary>
    public class S9_SessionSupportReviewTests
    {
        [Fact]
        public void OpenCommand_AProjectOpenedInCompatibilityMode_IsCaptionedWithItsFileName()
        {
            AppWorkspace app = CommandsTests_h1.ShownApp();
            string saved = S6_CatalogFeeTests.NewPath("compat");
            string qdp = Path.ChangeExtension(saved, ".QDP");
            IDocumentWorkspace dw = null;
            // The notice 以兼容模式打开工程文件。 is closed as a user closes it.
            var boxes = new Timer { Interval = 50 };
            boxes.Tick += (sender, e) => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible)?.Close();
            try
            {
                Assert.NotNull(app.DataProvider.CheckAndSaveDocument(new Document(saved) { GcInfo = new GcInfo { PrName = "教学楼" } }));
                File.Copy(saved, qdp);
                boxes.Start();
                using (S5_AppCommandsTests.AnswerFileDialog(qdp))
                    CommandsTests_h1.AppCommand("打开工程").PerformAction(app);
                for (int i = 0; i < 500 && dw == null; i++, System.Threading.Thread.Sleep(20))
                {
                    Application.DoEvents();
                    dw = app.Cast<IDocumentWorkspace>().FirstOrDefault(w => w.Document != null && w.Document.BackupFullPath == qdp);
                }
                Assert.Null(dw.Document.FileName);
                Assert.Equal(Path.GetFileNameWithoutExtension(qdp), ((Form)dw.WorkForm).Text);
            }
            finally
            {
                boxes.Dispose();
                CommandsTests_h1.CloseView(app, dw);
                File.Delete(saved);
                File.Delete(qdp);
            }
        }
    }
}
