using System;
using System.IO;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// Framework, data and common code written by earlier sessions, followed through the jobs that go through it.
    /// </summary>
    public class S7_DataCommonTests
    {
        [Fact]
        public void SaveCommand_WhenTheFileCannotBeWritten_LeavesTheProjectUnsaved()
        {
            AppWorkspace app = CommandsTests_h1.ShownApp();
            string blocker = Path.Combine(Path.GetTempPath(), "raldaza-blocker-" + Guid.NewGuid().ToString("N"));
            IDocumentWorkspace dw = null;
            try
            {
                dw = ShownChangedProjectInABlockedFolder(app, blocker);
                CommandsTests_h1.AppCommand("工程.保存").PerformAction(app);

                Assert.True(dw.Document.DirtyFlags.Dirty);
            }
            finally
            {
                CommandsTests_h1.CloseView(app, dw);
                File.Delete(blocker);
            }
        }

        /// <summary>
        /// A changed project shown in the main window whose folder can't be made: the file blocker stands where it would be.
        /// </summary>
        internal static IDocumentWorkspace ShownChangedProjectInABlockedFolder(AppWorkspace app, string blocker)
        {
            File.WriteAllText(blocker, "");
            DocumentWorkspace built = CommandsTests_h2.NewWorkspace(Path.Combine(blocker, "工程" + FileExtension.Document_Ex));
            built.Document.GcInfo = new GcInfo { PrName = "车间" };
            IDocumentWorkspace dw = app.NewDocumentView(built.Document);
            dw.Document.DirtyFlags.Dirty = true;
            return dw;
        }

        [Fact]
        public void Ledger_OpeningAListedFileThatNoLongerReads_IsRefusedWithoutAFault()
        {
            AppWorkspace app = CommandsTests_h1.ShownApp();
            string path = Path.Combine(Path.GetTempPath(), "raldaza-unreadable-" + Guid.NewGuid().ToString("N") + FileExtension.Document_Ex);
            File.WriteAllText(path, "no project");
            try
            {
                // 工程台账 opens each chosen file this way (F1.Summary).
                Assert.False(app.OpenFileInNewWorkspace(path));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
