using System;
using System.IO;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The first part's Framework/Core helpers as the built jobs reach them.
    /// </summary>
    public class S10_FrameworkCoreTests
    {
        [Fact]
        public void SaveAs_ToAFolderThatRefusesAccess_FailsAndKeepsTheProjectsFile()
        {
            AppWorkspace app = CommandsTests_h1.ShownApp();
            string path = S6_CatalogFeeTests.NewPath("denied");
            IDocumentWorkspace dw = null;
            try
            {
                Assert.NotNull(app.DataProvider.CheckAndSaveDocument(new Document(path) { GcInfo = new GcInfo { PrName = "教学楼" } }));
                Assert.True(app.OpenFileInNewWorkspace(path));
                dw = app.GetActiveDocumentWorkspace();
                // /sys refuses a new file even to root (access denied, not an IO error): 工程保存失败, the file kept.
                using (S5_AppCommandsTests.AnswerFileDialog("/sys/kernel/raldaza-save-as" + FileExtension.Document_Ex))
                    CommandsTests_h1.AppCommand("工程.另存为").PerformAction(app);
                Assert.Equal(path, dw.Document.FileName);
            }
            finally
            {
                CommandsTests_h1.CloseView(app, dw);
                File.Delete(path);
            }
        }
    }
}
